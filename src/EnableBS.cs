using UnityEngine;

public class EnableBS : MonoBehaviour
{
    public GameObject Props;
	// Use this for initialization
	void Start () {
		
	}

    /// <summary>
    /// Shows Props, hides this object, then calls LevelHandler.instance.destroyCLR.
    /// </summary>
    public void EnableProps()
    {
        Props.SetActive(true);
        gameObject.SetActive(false);
        LevelHandler.instance.destroyCLR();
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
