// Stand-in for the Malbers Animations asset (MalbersAnimations): only the members the game's
// scripts call.
using UnityEngine;

namespace MalbersAnimations
{
    public class Animal : MonoBehaviour
    {
        public Vector3 DeltaPosition;
        public bool Damaged;
        public Vector3 HitDirection;

        public Vector3 T_Right => transform.right;
    }

    public static class Hash
    {
        public static readonly int IDInt = Animator.StringToHash("IDInt");
    }
}

namespace MalbersAnimations.Weapons
{
    // The scripts only name this namespace in usings; a namespace needs a type to reach them.
    internal static class NamespaceMarker
    {
    }
}
