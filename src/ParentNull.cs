using UnityEngine;

/// <summary>
/// Holds a reference to RootOfVehicle set in the inspector; it has no behaviour of its own.
/// </summary>
public class ParentNull : MonoBehaviour
{
    public GameObject RootOfVehicle;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
