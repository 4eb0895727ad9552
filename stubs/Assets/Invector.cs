// Stand-in for the Invector Third Person Controller assets (shooter, AI, camera, item manager):
// only the members the game's scripts call.
using System.Collections.Generic;
using UnityEngine;

namespace Invector.vCharacterController.AI
{
    public class v_AIController : MonoBehaviour
    {
        public bool isDead;
        public vWaypointArea pathArea;
    }

    public class vWaypointArea : MonoBehaviour
    {
    }
}

namespace Invector.vCharacterController.AI.FSMBehaviour
{
    // The scripts only name this namespace in usings; a namespace needs a type to reach them.
    internal static class NamespaceMarker
    {
    }
}

namespace Invector.vShooter.Melee
{
    // Only named in usings.
    internal static class NamespaceMarker
    {
    }
}

namespace Invector.vShooter
{
    public class vShooterManager : MonoBehaviour
    {
        public bool alwaysAiming;
        public GameObject AimCan;
        public int i;
    }

    public class vShooterMeleeInput : MonoBehaviour
    {
        public bool autoFire;

        public void AutoFireStart(bool value)
        {
            autoFire = value;
        }
    }
}

namespace Invector.vCamera
{
    public class vThirdPersonCamera : MonoBehaviour
    {
        public bool lockCamera;
    }
}

namespace Invector.vItemManager
{
    public class vItemManager : MonoBehaviour
    {
        public List<GameObject> items = new List<GameObject>();

        /// <summary>
        /// Drops every held item: unparented, placed here and shown. The list is then empty.
        /// </summary>
        public void DropDropDrop()
        {
            foreach (GameObject item in items)
            {
                if (!item)
                {
                    continue;
                }
                item.transform.parent = null;
                item.transform.position = transform.position;
                item.SetActive(true);
            }
            items.Clear();
        }
    }
}
