/*
 * Shows the extraction point only after the boss is killed, the gangsters are down and the
 * document is collected, checking once a second and after each gangster kill.
 */
using UnityEngine;

public class Level4 : MonoBehaviour
{
    public bool BossKilled, GangstersKilled, DocumentCollected;

    public GameObject Extraction_Point;
    public int EnemyNumber;
    void Start()
    {
        InvokeRepeating("UpdateRemainingEnemies", 1f, 1f);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void minusEnemy()
    {
        EnemyNumber--;
        if (EnemyNumber <= 0)
        {
            GangstersKilled = true;
        }
        UpdateRemainingEnemies();
    }

    public void minusBoss()
    {
        BossKilled = true;
    }

    /// <summary>
    /// DocumentCollected is set from outside, for example by DocumentPick. Once all three flags
    /// hold, the polling stops so the point stays active.
    /// </summary>
    public void UpdateRemainingEnemies()
    {
            if (BossKilled && GangstersKilled && DocumentCollected)
            {
                Extraction_Point.SetActive(true);
                CancelInvoke("UpdateRemainingEnemies");
            }
            else
            {
                Extraction_Point.SetActive(false);
            }
    }
}
