using UnityEngine;
using DG.Tweening;

public class CameraInputDemo : MonoBehaviour 
{
	private SWS.splineMove myMove;							//our move component
	public string infoText = "Welcome to this customized input example";


	void Start () 
	{
		//move component
		myMove = gameObject.GetComponent<SWS.splineMove>();
		// Starting and then pausing straight away leaves the mover stopped until input arrives.
		myMove.StartMove();
		myMove.Pause(0.0f);

	}
	
	/// <summary>
	/// The up arrow resumes only when a tween exists and is paused.
	/// </summary>
	void Update () 
	{
		//tween playing normally, no need for resuming
		if (myMove.tween == null || myMove.tween.IsPlaying())
		{
			return;
		}
		
		//else resume when up-key is pressed

		
		if (Input.GetKeyDown(KeyCode.UpArrow))
			myMove.Resume();

	}
	
	/// <summary>
	/// The info box is drawn only while the tween is missing or paused.
	/// </summary>
	void OnGUI ()
	{
		//no need for GUI if tween is playing normally
		if (myMove.tween != null && myMove.tween.IsPlaying())
		{
			return;
		}
	

		//label which can show information (e.g. camera info)
		GUI.Box(new Rect(Screen.width - 150, Screen.height/2, 150, 100), string.Empty);
		// The label sits 20 px inside each side of the 150 px box on the right edge, starting from
		// mid-screen.
		Rect labelRect = new Rect(Screen.width - 130, Screen.height/2+10, 110, 90);
		GUI.Label(labelRect, infoText);
	}
	
	
	//function to display current camera informations
	public void ShowInformation (string text) 
	{
		infoText = text;
	}
}
