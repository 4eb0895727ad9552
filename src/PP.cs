/*
 * Holds static key strings for PlayerPrefs entries. For example, cutsceneController reads
 * SoundPrefs to decide whether audio is muted.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PP : MonoBehaviour
{
    #region Variable Declaration

    public static string SoundPrefs = "soprefs";
    public static string GoldPrefs = "caPrefs";
    public static string DiamondsPrefs = "diPrefs";
    public static string DressPrefs = "drePrefs";
    public static string HorsesPrefs = "hoprefs";
    public static string gunsPrefs = "guprefs";
    public static string levelLockPrefs = "leloPrefs";
    public static string DressCodePrefs = "drecoprefs";
    public static string QuestLockPrefs = "qeloprefs";

    #endregion
}
