/*
 * Moves a spline-driven car to physics: enables Rigidbody gravity, reparents the "Dect"-tagged
 * detector onto it, hides the placeholder tyres and shows the real ones.
 */
using UnityEngine;

public class SittingInCarS : MonoBehaviour {
    public GameObject Artificialtyres;
    public GameObject[] OriginalTyres;
    public GameObject Detector;
	void Start () 
    {
        Detector = GameObject.FindGameObjectWithTag("Dect");
	}	
	// Update is called once per frame
	void Update () 
    {
	}
    void setDetector()
    {
        // Position is set before parenting so the detector ends up at the car's origin.
        Detector.transform.position = transform.position;
        Detector.transform.parent = transform;

    }

    public void SitInCarOperations()
    {
        gameObject.GetComponent<Rigidbody>().isKinematic = false;
        gameObject.GetComponent<Rigidbody>().useGravity = true;

        setDetector();
        Artificialtyres.SetActive(false);
        Destroy(gameObject.GetComponent<SWS.splineMove>());
        foreach (GameObject T in OriginalTyres)
        {
            T.gameObject.GetComponent<MeshRenderer>().enabled = true;
        }
    }
}
