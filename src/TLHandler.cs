using UnityEngine;

public class TLHandler : MonoBehaviour
{
    public static TLHandler instance;
    public static bool isStorePartCompleted;
    public GameObject gunstorehide;
    public GameObject horseButton;
    public GameObject Horse;

    // Start is called before the first frame update
    void Start()
    {
        // Other scripts reach this through the static instance, which is only assigned once Start
        // runs.
        instance = this;
        // The horse button and the gun store object both start hidden.
        EnableDisableHorseButton(false);
        gunstorehide.SetActive(false);
    }

    /// <summary>
    /// True shows the horse button and false hides it.
    /// </summary>
    public void EnableDisableHorseButton(bool B)
    {
        if (B) { 
              horseButton.SetActive(true);
        }
        else
        {
           
             horseButton.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
