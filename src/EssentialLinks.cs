using UnityEngine;

public class EssentialLinks : MonoBehaviour
{
    public static EssentialLinks instance;

    void Start()
    {
        instance = this;
    }
    /// <summary>
    /// Opens a link only for AccountType.appStore, built from the app's identifier.
    /// </summary>
    public void Rate_Us(AccountType AT)
    {
        if(AT == AccountType.appStore)
        {
            Application.OpenURL("" + Application.identifier);
        }
        
    }

    public void More_Games(AccountNames AN, AccountType AT)
    {
    }
}
