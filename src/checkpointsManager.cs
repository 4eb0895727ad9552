using UnityEngine;

/// <summary>
/// Activates checkpoints in order, one per updateCP call.
/// </summary>
public class checkpointsManager : MonoBehaviour {
    public static checkpointsManager instance;
    public GameObject[] checkpoints;
    int N;

    // Use this for initialization
    void Start()
    {
        instance = this;
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void updateCP()
    {
        // N starts at 0; with three checkpoints, two calls activate indices 1 and 2, and the third
        // calls showWinPanelBefore.
        if(N == checkpoints.Length - 1)
        {
            GameController.instance.showWinPanelBefore();
        }
        else
        {
            N++;
            checkpoints[N].SetActive(true);
        }
    }
}
