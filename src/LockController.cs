/*
 * Counts down from 60 seconds and shows the time in timerText. Up swaps Target's image for its
 * first child's animated image and collider, and Normal_Move swaps them back 1.5 seconds later.
 * When time runs out, it asks GameController for the lose panel once and hides the lock canvas
 * panel a second later.
 */
using UnityEngine;
using UnityEngine.UI;

public class LockController : MonoBehaviour
{
    public Text timerText;
    private float timeLeft = 60;
    private bool isGameOver;
    public GameObject Target;
    public GameObject touchMe;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void Up()
    {
        Target.transform.GetChild(0).gameObject.GetComponent<Animator>().Play("Up");
        // The button stays disabled until Normal_Move, so Up cannot start again mid-animation.
        GetComponent<Button>().interactable = false;
        // The child's collider is on only during the 1.5 seconds before Normal_Move.
        Target.transform.GetChild(0).gameObject.GetComponent<BoxCollider>().enabled = true;
        Target.GetComponent<Image>().enabled = false;
        Target.transform.GetChild(0).gameObject.GetComponent<Image>().enabled =true;
        Target.GetComponent<Animator>().enabled = false;
        touchMe.SetActive(false);
        Invoke("Normal_Move", 1.5f);
    }

    public void Normal_Move()
    {
        Target.GetComponent<Image>().enabled = true;
        Target.transform.GetChild(0).gameObject.GetComponent<Image>().enabled = false;
        Target.GetComponent<Animator>().enabled = true;
        Target.transform.GetChild(0).gameObject.GetComponent<BoxCollider>().enabled = false;
        GetComponent<Button>().interactable = true;
        touchMe.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        if (!isGameOver)
        {
            if (timeLeft > 0)
            {
                timeLeft -= Time.deltaTime;
            }

            else
            {
                GameController.instance.showLosePanelBefore();
                Debug.Log("GameOver");
                Invoke("Lose", 1f);
                // Setting this blocks the else branch, so the lose panel and Lose run only once.
                isGameOver = true;
            }
        }
        // Runs every frame, even after game over. For example, 59.6 seconds shows as 60.
        timerText.text = "Time Left: " + Mathf.Round(timeLeft);
    }

    void Lose()
    {
        GameObject.Find("LockCanvas").transform.GetChild(0).gameObject.SetActive(false);
        Debug.Log("You Lose");
    }
    
}
