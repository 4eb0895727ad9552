using UnityEngine;

public class rotating : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // Spins 250 degrees per second about the local x axis.
        transform.Rotate(Vector3.right * Time.deltaTime * 250);
	
	}
}
