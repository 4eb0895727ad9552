using UnityEngine;

/// <summary>
/// Tells the MovingCars component on the hierarchy root to switch to this trigger's car group.
/// </summary>
public class MovingCarMesSend : MonoBehaviour
{

    public GameObject CarsToEnable;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void sendMessageToParentToEnableCars()
    {
        // Requires MovingCars on the root object, not just on a parent.
        transform.root.gameObject.GetComponent<MovingCars>().EnableCurrentCars(CarsToEnable);
    }
}
