// Stand-in for the minimap asset (bl_MiniMap): only the members the game's scripts call.
using UnityEngine;

public class bl_MiniMap : MonoBehaviour
{
    public GameObject m_Target;
}

public class bl_MiniMapItem : MonoBehaviour
{
    public bool iconShown = true;

    public void HideItem()
    {
        iconShown = false;
    }

    public void ShowItem()
    {
        iconShown = true;
    }
}
