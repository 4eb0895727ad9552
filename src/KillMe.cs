using UnityEngine;

public class KillMe : MonoBehaviour
{
    public float timeToKillMe;
    public bool ActiavteSQTimer;
	// Use this for initialization
	void Start ()
    {
        // Destroys this object after timeToKillMe seconds. If the flag is set, the parent must
        // carry ActivateTimer.
        Invoke("StartTimerAndDestoyMe", timeToKillMe);
	}

    void StartTimerAndDestoyMe()
    {
        if (ActiavteSQTimer) { transform.parent.gameObject.GetComponent<ActivateTimer>().startTimer(); }
        Destroy(gameObject);
    }
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
