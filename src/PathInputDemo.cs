using UnityEngine;
using DG.Tweening;

public class PathInputDemo : MonoBehaviour 
{
	public float progress;						//we will use normalized progress within tween

	private SWS.splineMove move;				//our move component
	private Animator animator;					//our animator component

	[Range(.1f,100.0f)]
	public float speedMultiplier = 10.0f;


	// Use this for initialization
	void Start () 
	{
		animator = GetComponent<Animator> ();
		move = GetComponent<SWS.splineMove>();
		move.StartMove();
		move.Pause(0.0f);
		
		progress = 0.0f;						//beginning of tween

	}
	
	// Update is called once per frame
	void Update () 
	{
		// speedMultiplier 10 gives mod 0.1, and deltaTime × 10 × 0.1 moves one second of tween
		// time per real second.
		float mod = speedMultiplier/100.0f;
		float maxDuration = move.tween.Duration();

		if (Input.GetKey("right"))				//on right key, increase normalized progress
		{
			progress += Time.deltaTime*10.0f*mod;
			// Progress is tween time in seconds, clamped to the tween duration rather than to the
			// range 0 to 1.
			progress = Mathf.Clamp(progress, 0.0f, maxDuration);
			
			move.tween.fullPosition = progress;		
		}
		
		if (Input.GetKey("left"))				//on left key, decrease normalized progress
		{
			progress -= Time.deltaTime*10.0f*mod;
			progress = Mathf.Clamp(progress,0.0f, maxDuration);
			
			move.tween.fullPosition = progress;
		}

		// The walk animation plays only while a key is held and progress is not pinned at either
		// end.
		if ((Input.GetKey("right") || Input.GetKey("left")) && progress != 0.0f && progress != maxDuration)
		{
			animator.SetFloat("Speed", move.speed);
		}
		else
		{
			    animator.SetFloat("Speed", 0.0f);
		}
	}

	//flip model via code to avoid moonwalking
	void LateUpdate ()
	{
		if (Input.GetKey("left"))
		{
			Vector3 rot = transform.localEulerAngles;

			// Adds 180° to the yaw on every frame that left is held, so the model faces the way it
			// travels.
			rot.y += 180.0f;
			transform.localEulerAngles = rot;
		}
	}
}
