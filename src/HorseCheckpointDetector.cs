using UnityEngine;

public class HorseCheckpointDetector : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Hides the checkpoint it enters, so the same trigger cannot count twice, then advances the
    /// sequence.
    /// </summary>
    private void OnTriggerEnter(Collider C)
    {
        if(C.gameObject.tag == "CP")
        {
            C.gameObject.SetActive(false);
            checkpointsManager.instance.updateCP();
        }
    }
}
