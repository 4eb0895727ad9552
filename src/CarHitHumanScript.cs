/*
 * Kills an Enemy that this car hits faster than 8 units per second and shows a warning through
 * GameController.
 */
using Invector.vCharacterController.AI;
using Invector.vCharacterController.AI.FSMBehaviour;
using UnityEngine;
using UnityEngine.AI;

public class CarHitHumanScript : MonoBehaviour
{
    #region Methods
    void Start()
    {
        
    }

    void Update()
    {
        
    }
    private void OnCollisionEnter(Collision C)
    {
        if(C.gameObject.tag == "Enemy")
        {
            // Strictly greater than: at a speed of 10 the enemy dies, but at exactly 8 nothing
            // happens.
            if(gameObject.GetComponent<Rigidbody>().velocity.magnitude > 8)
            {
                GameController.instance.showDontHitFunc();
                C.gameObject.GetComponent<v_AIController>().isDead = true;
            }
        }
    }
    #endregion
}
