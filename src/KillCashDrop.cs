using UnityEngine;

public class KillCashDrop : MonoBehaviour
{
    public GameObject CashObject;
    int cashAmount;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Plays the death sound, then spawns cash one unit along x and 0.2 up from the body.
    /// </summary>
    public void dropCash()
    {
        GameController.instance.playDeathSound();
        Instantiate(CashObject, transform.position + new Vector3(1f, 0.2f, 0f), Quaternion.identity);
        gameObject.SetLayer(0, false);           // Layer 0 to ignore Raycasting after death
    }


}
