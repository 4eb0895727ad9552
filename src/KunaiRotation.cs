/*
 * Spins its object each frame at per-axis rates scaled by frame time.
 */
using UnityEngine;
public class KunaiRotation: MonoBehaviour
{
    public float xSpeed, ySpeed, zSpeed;

    void Start()
    {

    }

    void Update()
    {
        this.transform.Rotate(xSpeed * Time.deltaTime, ySpeed * Time.deltaTime, zSpeed * Time.deltaTime);
    }
}
