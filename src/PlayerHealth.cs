/*
 * Links health changes to events from both AI behaviour types and from GameController, and mirrors
 * player_Health onto the fill of a UI image. It also keeps the player upright by repeatedly
 * resetting its tilt.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Player health bar on a 0-100 scale, lowered by hits reported through AI events and raised by
/// health pickups through GameController.PHeF.
/// </summary>
public class PlayerHealth : MonoBehaviour {
    public static PlayerHealth instance;

    public float player_Health;
    public GameObject healthImage;

    void OnEnable()
    {
        AIBehaviour.PHF += new AIBehaviour.playerHitFunc(DecreaseHealth);
        AIBehaviour_NoWalls.PHFNW += new AIBehaviour_NoWalls.playerHitFunc(DecreaseHealth);
        GameController.PHeF += new GameController.playerHealthFunc(IncreaseHealth);
    }
    void OnDisable()
    {
        // Removing a freshly created delegate works because delegates with the same target and
        // method compare equal, so this undoes the OnEnable subscriptions.
        AIBehaviour.PHF -= new AIBehaviour.playerHitFunc(DecreaseHealth);
        AIBehaviour_NoWalls.PHFNW -= new AIBehaviour_NoWalls.playerHitFunc(DecreaseHealth);
        GameController.PHeF -= new GameController.playerHealthFunc(IncreaseHealth);
    }


    // Use this for initialization
    void Start () {
        instance = this;
        // Starting after 1 s, the tilt is reset every 0.2 s.
        InvokeRepeating("straightPosition", 1, 0.2f);
    }

    void straightPosition()
    {

        // Keeps only the yaw; pitch and roll are forced to zero.
        transform.eulerAngles = new Vector3(0f, transform.eulerAngles.y, 0f);
    }


    // Update is called once per frame
    void Update () {
		
	}

    public void ManageHealthBar(float N)
    {
        healthImage.GetComponent<Image>().fillAmount =N/100;
    }

    public void DecreaseHealth()
    {
        // Each hit removes 5 while health is above 1, so 100 falls to 0 in 20 hits. Values that
        // are not multiples of 5 can go below zero, for example 3 becomes -2. At 1 or below, hits
        // are only logged.
        if (player_Health > 1)
        {
            player_Health -= 5;
            healthImage.GetComponent<Image>().fillAmount = player_Health / 100;
            Debug.Log(player_Health);
        }
        else
        {
            Debug.Log(player_Health);
            Debug.Log("PHL called");
        }
    }

    public void IncreaseHealth(int N)
    {
        // No upper cap is applied: 95 plus 10 gives 105, while the image fill stays at 1 because
        // fillAmount is clamped.
        player_Health += N;
        healthImage.GetComponent<Image>().fillAmount = player_Health / 100;
    }
}
