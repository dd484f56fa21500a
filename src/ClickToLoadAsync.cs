/*
 * Shows a loading canvas and loads a level by name in the background, updating a slider and a
 * percentage text once per frame until the load finishes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class ClickToLoadAsync : MonoBehaviour 
{
	
	
	public Slider loadingBar;
	public GameObject loadingCanvas;
	public Text progressText;
	AsyncOperation async;
	
	void Start()
	{
		loadingCanvas.SetActive(false);
		
	}
	
	void Update()
	{
		
	}
	
	
	public void ClickAsync(string level) 
	{	loadingCanvas.SetActive(true);
		StartCoroutine(LoadLevelWithBar(level));
	}
	
	IEnumerator LoadLevelWithBar ( string level) 
	{
		async = Application.LoadLevelAsync (level);
		
		
		while (!async.isDone) 
		{
			loadingBar.value = async.progress;
			// Progress runs from 0 to 1, so 0.5 is shown as "50%".
			progressText.text = (async.progress * 100f).ToString("F0") + "%";
			yield return null;
		}
	}
}
