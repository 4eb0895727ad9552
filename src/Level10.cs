/*
 * Counts down kills for a level and uses bands of the remaining count to reveal further
 * destination objects, then reports a win.
 */
using UnityEngine;

public class Level10 : MonoBehaviour
{
    public int totalEnemies;

    public GameObject[] dests;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Starting from 10: 8 shows dests[1], 6 shows dests[2], 4 shows dests[3], 2 and 1 show
    /// dests[4], and 9, 7, 5, 3 and 0 do nothing. Only -1 or lower calls showWinPanelBefore.
    /// </summary>
    public void minusEnemy()
    {
        totalEnemies--;
        Debug.Log(totalEnemies);
        if (totalEnemies < 9 && totalEnemies > 7)
        {
            dests[1].SetActive(true);

        }
        else if (totalEnemies < 7 && totalEnemies > 5)
        {
            dests[2].SetActive(true);
        }
        else if (totalEnemies < 5 && totalEnemies > 3)
        {
            dests[3].SetActive(true);
        }
        else if (totalEnemies < 3 && totalEnemies > 0)
        {
            dests[4].SetActive(true);
        }
        else if (totalEnemies < 0)
        {
            GameController.instance.showWinPanelBefore();
        }
    }
}
