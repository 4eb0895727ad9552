using UnityEngine;

/// <summary>
/// Counts down enemies; the win panel appears on the kill made after the counter reaches zero.
/// </summary>
public class Level7 : MonoBehaviour
{

    public int TotalEnemy;

    // Start is called before the first frame update
    void Start()
    {
        
    }
    public void MinusEnemy()
    {
        // With TotalEnemy 3, kills four onward each call showWinPanelBefore.
        if (TotalEnemy > 0)
        {
            TotalEnemy--;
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
