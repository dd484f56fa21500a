using UnityEngine;
using UnityEngine.SceneManagement;


/// <summary>
/// Starts loading asyncScene on any frame where Unity reports that a level load is running.
/// </summary>
public class LoadingScreenL : MonoBehaviour {

	public string asyncScene;

	void Start () 
	{
	}
	void Update () 
	{
		if (Application.isLoadingLevel) 
		{
			Debug.Log ("Loading");
			SceneManager.LoadSceneAsync (asyncScene);
		}
	}
}
