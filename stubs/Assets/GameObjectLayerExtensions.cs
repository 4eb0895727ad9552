// Stand-in for the SetLayer extension that the store assets add to GameObject: only the member
// the game's scripts call.
using UnityEngine;

public static class GameObjectLayerExtensions
{
    /// <summary>
    /// Sets the layer on the object and, when includeChildren, on all its descendants.
    /// </summary>
    public static void SetLayer(this GameObject go, int layer, bool includeChildren)
    {
        go.layer = layer;
        if (!includeChildren)
        {
            return;
        }
        foreach (Transform child in go.transform)
        {
            child.gameObject.SetLayer(layer, true);
        }
    }
}
