using UnityEngine;

/// <summary>
/// Counts down enemies and releases the second group once fewer than three remain.
/// </summary>
public class Level9 : MonoBehaviour
{
    public int totalEnemy;
    public GameObject OtherHalfEnemies;


    // Start is called before the first frame update
    void Start()
    {
        
    }
    public void MinusEnemy()
    {
        if (totalEnemy > 0)
        {
            totalEnemy--;

            // With totalEnemy 5, the second group activates when the count drops to 2, and every
            // later kill reactivates it.
            if (totalEnemy < 3)
            {
                OtherHalfEnemies.SetActive(true);
            }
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
