/*
 * Keeps a state moving at the velocity it had on entry. OnStateEnter stores either the rigidbody
 * or the animator velocity, and each OnStateUpdate adds that fixed momentum times the step length
 * to the Animal's DeltaPosition.
 */
using UnityEngine;

namespace MalbersAnimations
{
    public class FlyDodgeBehaviour : StateMachineBehaviour
    {
        public bool InPlace;                        //Stays in place using the Velocity
        Vector3 momentum;                   //Momentum of the animation
        Rigidbody rb;
        Animal animal;
        float time;

        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            rb = animator.GetComponent<Rigidbody>();
            animal = animator.GetComponent<Animal>();
            momentum = InPlace ? rb.velocity : animator.velocity;
        }

        public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            // An animator updating in physics steps uses the fixed timestep, so the added distance
            // matches its update rate.
            time = animator.updateMode == AnimatorUpdateMode.AnimatePhysics? Time.fixedDeltaTime : Time.deltaTime;
            animal.DeltaPosition += momentum * time;
        }
    }
}
