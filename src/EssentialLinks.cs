using UnityEngine;

public class EssentialLinks : MonoBehaviour
{
    public static EssentialLinks instance;

    void Start()
    {
        instance = this;
    }
    /// <summary>
    /// Opens the store page for this app, built from the app's identifier, on the App Store or on
    /// Android.
    /// </summary>
    public void Rate_Us(AccountType AT)
    {
        if(AT == AccountType.appStore)
        {
            Application.OpenURL("" + Application.identifier);
        }
        else if(AT == AccountType.Android)
        {
            Application.OpenURL("market://details?id=" + Application.identifier);
        }
        
    }

    /// <summary>
    /// Opens the store listing of the named account's games.
    /// </summary>
    public void More_Games(AccountNames AN, AccountType AT)
    {
        if(AT == AccountType.appStore)
        {
            Application.OpenURL("" + AN);
        }
        else if(AT == AccountType.Android)
        {
            Application.OpenURL("market://search?q=pub:" + AN);
        }
    }
}
