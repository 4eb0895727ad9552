using UnityEngine;

public class rotatingScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // Spins 1000 degrees per second about the local x axis.
        transform.Rotate(Vector3.right * Time.deltaTime * 1000);
	
	}
}
