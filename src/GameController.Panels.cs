using UnityEngine;

public partial class GameController
{
    /// <summary>
    /// Stops the timer, unlocks the next level and pays the reward, then shows the win panel two
    /// seconds later.
    /// </summary>
    public void showWinPanelBefore()
    {
        isTimerActive = false;
        gameWinFunction();
        StartCoroutine(showWinPanelAfter(2f));
    }

    /// <summary>
    /// Stops the timer and shows the lose panel two seconds later.
    /// </summary>
    public void showLosePanelBefore()
    {
        isTimerActive = false;
        StartCoroutine(showLosePanelAfter(2f));
    }
}
