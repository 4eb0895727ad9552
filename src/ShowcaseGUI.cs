/*
 * Shows a persistent scene switcher: the first instance survives scene loads and later copies
 * destroy themselves. After each load it reactivates every direct child of the object named
 * Floor_Tile, and its buttons step through eight scenes with wraparound.
 */
using UnityEngine;

public class ShowcaseGUI : MonoBehaviour 
{
	private static ShowcaseGUI instance;
	private int levels = 8;

	private void Start () 
	{
		if(instance)
		{
			Destroy(gameObject);
			return;
		}
		
		instance = this;
		DontDestroyOnLoad(gameObject);
		
		OnLevelWasLoaded(0);
	}
	
	private void OnLevelWasLoaded (int level) 
	{
		GameObject floor = GameObject.Find("Floor_Tile");
		
		if(floor)
		{
			foreach(Transform t in floor.transform)
			{
				t.gameObject.SetActive(true);
			}
		}
	}
	
	private void OnGUI()
	{		
		int sw = Screen.width;
		int w = 30;
		int h = 40;
		
		Rect prev = new Rect(sw - w*2 - 70, 10, w, h);
		
		// At scene 0 the short-circuit skips the first button, so the else branch draws it and
		// wraps to the last scene.
		if(Application.loadedLevel > 0 && GUI.Button(prev, "<"))
		{
			Application.LoadLevel(Application.loadedLevel - 1);
		}
		else if(GUI.Button(new Rect(prev), "<"))
		{
			Application.LoadLevel(levels - 1);
		}
		
		GUI.Box(new Rect(sw - w - 70, 10, 60, h), "Scene:\n"+ (Application.loadedLevel + 1) +" / "+ levels);
		
		Rect next = new Rect(sw - w - 10, 10, w, h);

		if(Application.loadedLevel < levels-1 && GUI.Button(new Rect(next), ">"))
		{
			Application.LoadLevel(Application.loadedLevel + 1);
		}
		else if(GUI.Button(new Rect(next), ">"))
		{
			Application.LoadLevel(0);
		}
	}	
}
