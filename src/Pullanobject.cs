/*
 * Pushes this rigidbody toward attractedTo, either when J is pressed or when PullCar is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Pullanobject : MonoBehaviour
{
    #region Variable Declaration
    public static Pullanobject instance;
    public GameObject attractedTo;
    public Rigidbody rb;
    /// <summary>
    /// The force is this value times the raw offset vector, not a unit vector, so it grows with
    /// distance: 2 units away gives a force of 110 along the offset.
    /// </summary>
    public float strengthOfAttraction = 55f;

    void Start()
    {
        // Sets the shared instance so that other code can call PullCar.
        instance = this;
        rb = GetComponent<Rigidbody>();
    }

    void Update()
    {


        if (Input.GetKeyDown(KeyCode.J))
        {
            print("pull");
            Vector3 direction = attractedTo.transform.position - transform.position;
            rb.AddForce(strengthOfAttraction * direction);
        }

    }
    public void PullCar()
    {
        print("pullcar1");
        Vector3 direction = attractedTo.transform.position - transform.position;
        rb.AddForce(strengthOfAttraction * direction);
    }
    #endregion
}
