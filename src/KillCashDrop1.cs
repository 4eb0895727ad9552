using UnityEngine;

public class KillCashDrop1 : MonoBehaviour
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
    /// Same behavior as KillCashDrop: death sound, then cash spawned one unit along x and 0.2 up.
    /// </summary>
    public void dropCash()
    {
        GameController.instance.playDeathSound();
        Instantiate(CashObject, transform.position + new Vector3(1f, 0.2f, 0f), Quaternion.identity);
        gameObject.SetLayer(0, false);           // Layer 0 to ignore Raycasting after death
    }
}
