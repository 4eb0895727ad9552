using UnityEngine;
using UnityEngine.SceneManagement;

public class CutSceneHandler : MonoBehaviour
{
    public static CutSceneHandler instance;

    public string[] objectives;
    public int currentIndex=0;
    public TextTyper showtextTyping;
   
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        changeText();
    }

    // Update is called once per frame
    public void Update()
    {


    }
    /// <summary>
    /// Shows the next objective and advances currentIndex. Calls after the last objective only log,
    /// and the index keeps growing.
    /// </summary>
    public void changeText()
    {



        if (currentIndex < objectives.Length)
        {

            showtextTyping.SetTypeWriterText(objectives[currentIndex]);


        }
        else
        {
            Debug.Log("load level ");

        }

        currentIndex++;




    }
    public void InitializingTextTyping(string text)
    {
        showtextTyping.SetTypeWriterText(text);
    }

    /// <summary>
    /// Moves on to the next objective.
    /// </summary>
    public void InitializingUpdatingScene()
    {
        changeText();
    }
    public void skip()
    {
        SceneManager.LoadSceneAsync("gameplay");
    }
}
