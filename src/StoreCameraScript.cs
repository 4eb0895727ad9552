using UnityEngine;

public class StoreCameraScript : MonoBehaviour 
{
    public GameObject[] Positions;

    /// <summary>
    /// Static, so one value is shared by every store camera.
    /// </summary>
    public static int CurrentPosition;
	void Start () 
    {
        
	}

	
	// Update is called once per frame
	void Update () 
    {
		
	}

}
