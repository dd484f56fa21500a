using UnityEngine;
using UnityEngine.SceneManagement;


/// <summary>
/// Starts loading asyncScene, once, on the first frame where Unity reports that a level load is running.
/// </summary>
public class LoadingScreenL : MonoBehaviour {

	public string asyncScene;
	AsyncOperation asyncLoad;

	void Start () 
	{
	}
	void Update () 
	{
		if (Application.isLoadingLevel) 
		{
			Debug.Log ("Loading");
			if (asyncLoad == null)
				asyncLoad = SceneManager.LoadSceneAsync (asyncScene);
		}
	}
}
