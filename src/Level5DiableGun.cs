/*
 * When this object is disabled, it shows the store element through GameController, turns off the
 * outer teleport point and activates the winning point.
 */
using UnityEngine;

public class Level5DiableGun : MonoBehaviour
{

    public GameObject OuterTPPoint;
    public GameObject WinningPoint;



    private void OnDisable()
    {

        GameController.instance.ShowStoreTEP(true);
        OuterTPPoint.SetActive(false);
        WinningPoint.SetActive(true);

    }

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
