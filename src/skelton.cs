using UnityEngine;

public class skelton : MonoBehaviour {

	public Transform lookat;
	public int a = 1;

	// Use this for initialization
	void Awake() {
		lookat = GameObject.FindGameObjectWithTag ("Player").transform;
		transform.LookAt(lookat);
		// Destruction is scheduled 2 seconds after this call, so the object lives about 4 seconds
		// in all.
		Invoke ("ok", 2f);
	}
	public void ok(){
		Destroy (gameObject,2f);
	}

	// Update is called once per frame
	void Update () {
		a += 1;
		// a starts at 1 and is raised before the check, so movement at 12 units per second lasts
		// 38 frames.
		if (a < 40) {
			transform.Translate (Vector3.forward * 12  * Time.deltaTime);

		}
	}
}
