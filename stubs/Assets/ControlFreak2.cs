// Stand-in for the Control Freak 2 asset (ControlFreak2): only the members the game's scripts call.
using UnityEngine;

namespace ControlFreak2
{
    public static class CF2Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return Input.GetKeyDown(key);
        }
    }
}
