/*
 * Holds a multiline text note on an animator state, with no logic.
 */
using UnityEngine;

namespace MalbersAnimations.Utilities
{
    public class CommentB : StateMachineBehaviour
    {
        [Multiline]
        public string text;
    }
}
