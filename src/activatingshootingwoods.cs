using UnityEngine;

/// <summary>
/// Activates one entry of woods each second, starting one second after Start.
/// </summary>
public class activatingshootingwoods : MonoBehaviour {
    public GameObject[] woods;
    int N;

    // Use this for initialization
    void Start()
    {
        InvokeRepeating("showmw", 1, 1);
    }
    private void showmw()
    {
        // Once N reaches woods.Length the repeating call keeps firing and does nothing.
        if (N < woods.Length)
        {
            woods[N].SetActive(true);
            N++;
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
}
