using UnityEngine;

/// <summary>
/// Hides the store teleport as soon as this object starts.
/// </summary>
public class Level5hidetp : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        GameController.instance.ShowStoreTEP(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
