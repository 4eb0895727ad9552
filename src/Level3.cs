using UnityEngine;

public class Level3 : MonoBehaviour
{
    public int totalEnemies;
    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// The win comes on the call after the count reaches zero, which is call totalEnemies+1.
    /// </summary>
    public void minusEnemy()
    {
        if (totalEnemies > 0)
        {
            totalEnemies--;
        }
        else
        {
            GameController.instance.showWinPanelBefore();
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
