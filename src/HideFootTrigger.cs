using UnityEngine;

public class HideFootTrigger : MonoBehaviour
{
    public static float floorDistance;

    public GameObject[] footTriggers;

    // Use this for initialization
    void Start()
    {

    }

    public void enableDisableFootTriggers()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // floorDistance is static and set outside this class. Above 0.1 both triggers are off, so
        // footTriggers needs at least two entries.
        if (floorDistance > 0.1f)       // jumping
        {
            footTriggers[0].SetActive(false);
            footTriggers[1].SetActive(false);
        }
        else                            // grounded
        {
            footTriggers[0].SetActive(true);
            footTriggers[1].SetActive(true);
        }
    }
}
