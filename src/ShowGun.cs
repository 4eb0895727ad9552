using UnityEngine;

public class showGun : MonoBehaviour {
    public GameObject gunObject;
    // Use this for initialization
    void Start () {
		
	}

    /// <summary>
    /// Activates gunObject; nothing here hides it again.
    /// </summary>
    public void show_Rifle()
    {
        gunObject.SetActive(true);
    }

    // Update is called once per frame
    void Update () {
		
	}
}
