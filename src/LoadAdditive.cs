/*
 * On the first Update, starts loading sceneToLoad; once that finishes, adds the "loadingScene"
 * level on top and disables itself.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class LoadAdditive : MonoBehaviour {

	public string sceneToLoad;
	AsyncOperation sceneLoad;





	public void LoadAddOnCLick(string loadingScreenLevel){
		Application.LoadLevelAdditive (loadingScreenLevel);
	}

	void Update()
	{
			
		if (sceneLoad == null)
			sceneLoad = SceneManager.LoadSceneAsync(sceneToLoad);
		if(sceneLoad.isDone){
			LoadAddOnCLick ("loadingScene");
			enabled = false;
		}


	}




}
