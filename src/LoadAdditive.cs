using UnityEngine;
using UnityEngine.SceneManagement;


/// <summary>
/// Loads a named level on top of the scenes already open.
/// </summary>
public class LoadAdditive : MonoBehaviour {

	public string sceneToLoad;





	public void LoadAddOnCLick(string loadingScreenLevel){
		// Additive loading keeps the current scenes alive rather than replacing them.
		Application.LoadLevelAdditive (loadingScreenLevel);
	}

	void Update()
	{
			
		if(SceneManager.LoadSceneAsync(sceneToLoad).isDone){
			LoadAddOnCLick ("loadingScene");
		}


	}




}
