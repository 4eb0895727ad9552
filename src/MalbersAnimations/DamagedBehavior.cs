using UnityEngine;

namespace MalbersAnimations
{
    public class DamagedBehavior : StateMachineBehaviour
    {
        public bool DirectionalDamage = true;
        int Side;

        public override void OnStateMachineEnter(Animator animator, int stateMachinePathHash)
        {
            var AI = animator.GetComponent<Animal>();
            // Damaged is cleared even when directional damage is off.
            AI.Damaged = false;

            if (DirectionalDamage == false) return;

            Vector3 dir = AI.HitDirection;              // Get the dir of the Hit
            Vector3 front = animator.transform.forward; // is better if the Character is using RM
            // Flattening keeps the angle horizontal, so a hit from above or below does not change
            // the side.
            dir.y = 0; front.y = 0;                     //Set the Y to zero so the angle is on a 2D space only

            float angle = Vector3.Angle(front, dir);    //Get the angle between the front of the animals and the where the Damage came from

            // Uses the unflattened HitDirection. A negative dot gives a positive Side.
            bool Right = Vector3.Dot(AI.T_Right, AI.HitDirection) < 0;     //Check if the Hit Direction is on the right side or not

            if (Right)
            {
                // Angles 0-60 give 3 and 120-180 give 1, so 150 on this side gives 1. At exactly
                // 0, Side keeps the value from the previous hit.
                if (angle > 0 && angle <= 60) Side = 3;
                else if (angle > 60 && angle <= 120) Side = 2;
                else if (angle > 120 && angle <= 180) Side = 1;
            }
            else // LEFT SIDE
            {
                if (angle > 0 && angle <= 60) Side = -3;
                else if (angle > 60 && angle <= 120) Side = -2;
                else if (angle > 120 && angle <= 180) Side = -1;
            }

            animator.SetInteger(Hash.IDInt,Side);
        }
    }
}
