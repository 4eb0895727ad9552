/*
 * Every frame, if this object is tagged Player or Vehicle, finds the object tagged "Dect" and
 * places it one unit above this object as a child, so the detector follows the tagged object
 * running this script.
 */
using UnityEngine;

public class PlayercarDetector : MonoBehaviour
{
    public GameObject Detector;

    // Start is called before the first frame update
    void Start()
    {
        
    }
    private void OnEnable()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        Detector = GameObject.FindGameObjectWithTag("Dect");
        if (gameObject.tag == "Player" || gameObject.tag=="Vehicle")
        {
            setDetector();
        }

   
    }

    public void setDetector()
    {

        // This first write is replaced by the offset position set just below.
        Detector.transform.position = transform.position;
        Vector3 tempPos = transform.position;
        Detector.transform.position = new Vector3(tempPos.x, tempPos.y + 1, tempPos.z);
        Detector.transform.parent = transform;
    }
}
