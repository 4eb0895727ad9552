using UnityEngine;

public class Level2 : MonoBehaviour
{
    public int totalEnemies;

    public GameObject EnableDestination;
    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// The count stops at zero, and the next call enables the destination. A start of 3 enables it
    /// on the fourth call.
    /// </summary>
    public void minusEnemy()
    {
        if (totalEnemies > 0)
        {
            totalEnemies--;
        }
        else
        {
            EnableDestination.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
