using UnityEngine;

/// <summary>
/// Detaches this object from its parent at Start, so it stops following the parent's movement.
/// </summary>
public class NullParent : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        transform.parent = null;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
