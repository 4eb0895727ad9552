/*
 * Drives scripted events for an object by the name of what it touches. It plays the sound of an
 * object named sound, swaps itself for accidentCar at accident1, and spawns one explosion on
 * hitting blast1.
 */
using UnityEngine;

public class perfomAction : MonoBehaviour
{
    #region Variable
    public GameObject explosion, accidentCar;
    /// <summary>
    /// Starts at 1 and is set to 5 after the first blast1 hit, so only one explosion is ever
    /// spawned.
    /// </summary>
    int blastIndex = 1;
    #endregion
    #region Methods
    void Start()
    {

    }

    void Update()
    {

    }
    private void OnTriggerEnter(Collider C)
    {
        if(C.gameObject.name == "sound")
        {
            C.gameObject.GetComponent<AudioSource>().Play();
        }
        if(C.gameObject.name == "accident1")
        {
            accidentCar.SetActive(true);
            // Deactivating this object also stops its later trigger and collision events.
            gameObject.SetActive(false);
        }
    }
    private void OnCollisionEnter(Collision C)
    {
        if(C.gameObject.name == "blast1")
        {
            if (blastIndex == 1)
            {
                Instantiate(explosion, transform.position, Quaternion.identity);
            }
            blastIndex = 5;
        }
    }
    #endregion
}
