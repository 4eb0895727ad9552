using UnityEngine;
using Invector.vShooter;
using Invector.vShooter.Melee;

public class HorseColliderScript : MonoBehaviour
{
    
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    
    /// <summary>
    /// The comparison is on the exact object name "NoEntry", so any other name shows no message.
    /// </summary>
    void OnCollisionEnter(Collision C)
    {
        if(C.gameObject.name == "NoEntry")
        {
            GameController.instance.showMessage("You can only enter when you are on foot");
        }
    }
}
