using UnityEngine;

public class HealthPowerUp : MonoBehaviour
{
    public int HealthToAdd;

    public bool dontDestroyMe;
	// Use this for initialization
	void Start ()
    {
        	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    /// <summary>
    /// Adds health through the controller. A pickup with dontDestroyMe set stays in the scene for
    /// reuse.
    /// </summary>
    public void AddHealth()
    {
        GameController.instance.IncreaseHealth(HealthToAdd);
        GameController.instance.PopUpTextDisplay("Health Picked");
        if (!dontDestroyMe)
        {
            Destroy(gameObject);
        }
        
    }
}
