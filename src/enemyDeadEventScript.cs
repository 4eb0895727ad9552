/*
 * Forwards an enemy death to the level script attached to Level4Object. It checks Level3, Level4,
 * Level7, Level9, Level10 and Level2 in that order and calls the first match's decrement; if none
 * is attached, the death is not counted.
 */
using UnityEngine;

public class enemyDeadEventScript : MonoBehaviour
{
    public GameObject Level4Object;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void countDeadEnemy()
    {
        // If a level object carries more than one of these scripts, only the first one in this
        // order is decremented.
        if (Level4Object.GetComponent<Level3>())
        {
            Level4Object.GetComponent<Level3>().minusEnemy();
        }
        else if(Level4Object.gameObject.GetComponent<Level4>())
        {
            Level4Object.gameObject.GetComponent<Level4>().minusEnemy();
        }
        else if(Level4Object.gameObject.GetComponent<Level7>())
        {
            Level4Object.gameObject.GetComponent<Level7>().MinusEnemy();
        }
        else if (Level4Object.gameObject.GetComponent<Level9>())
        {
            Level4Object.gameObject.GetComponent<Level9>().MinusEnemy();
        }
        else if (Level4Object.GetComponent<Level10>())
        {
            Level4Object.GetComponent<Level10>().minusEnemy();
        }
        else if (Level4Object.GetComponent<Level2>())
        {
            Level4Object.GetComponent<Level2>().minusEnemy();
        }
    }
}
