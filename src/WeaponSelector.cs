/*
 * Handles trigger contacts. Each entered collider is passed to StoreManager as a possible gun,
 * using the name segment after the first underscore, and its first child is kept in a static field
 * for later hiding. AS-tagged colliders set GameController's saloon flag and show a hint once per
 * visit; PUCash colliders add cash. Exits hide gun properties, and SA and AS exits clear the store
 * and saloon flags.
 */
using UnityEngine;

public class WeaponSelector : MonoBehaviour
{
    public static WeaponSelector instance = null;
    public static bool isStoreActive;
    public GameObject pickButton;
    public GameObject questHandAnim;

    public static int currentSelectedGun;
    public static GameObject gunChildParticles;
    public bool isPlayerInside;

    // Use this for initialization
    void Start()
    {

        instance = this;

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter(Collider C)
    {
        isStoreActive = true;

        if (isStoreActive == true)
        {
            GunPurchasingHandler(C);

            // Colliders with no children make GetChild throw, and the empty catch then keeps the
            // previously stored particles.
            try
            {
                gunChildParticles = C.transform.GetChild(0).gameObject;
            }
            catch
            {

            }
        }

        if (C.gameObject.tag == "AS")
        {
            GameController.isSaloonActive = true;

            Debug.Log("I'm inside");

            if (!GameController.isTutorialLevelActive)
            {
                if (!GameController.isLevelLoaded)
                {
                    // isPlayerInside stops the hint from repeating on later entries until an AS
                    // exit resets it.
                    if (!isPlayerInside)
                    {
                        GameController.instance.showMessage("Now you can play side Quest from this button");
                        questHandAnim.SetActive(true);
                        isPlayerInside = true;
                    }
                }
                else
                {

                    if (!isPlayerInside)
                    {
                        GameController.instance.showMessage("Move towards counter to proceed");
                        isPlayerInside = true;
                    }
                }
               
            }
          
        }


        if (C.gameObject.tag == "PUCash")
        {
            if(C.gameObject.GetComponent<PUCashProperties>())
            {
                C.gameObject.GetComponent<PUCashProperties>().AddCashAmount();
            }
        }
    }

    private void OnTriggerExit(Collider C)
    {
       
        if(isStoreActive == true)
        {
            StoreManager.instance.HideGunProperties();
        }
        if (C.gameObject.tag == "SA")
        {
            isStoreActive = false;

        }

        if (C.gameObject.tag == "AS")
        {

            GameController.isSaloonActive = false;
          isPlayerInside = false;
        }
    }

    public void GunPurchasingHandler(Collider C)
    {
        try
        {

            // A collider named Gun_3 yields "3"; a name with no underscore makes arr[1] throw, and
            // nothing is shown.
            string[] arr = C.gameObject.name.Split('_'); // textLabel_1;

            StoreManager.instance.ShowSelectedGunProperties(arr[1]);
        }
        catch
        {
        }
    }

    /// <summary>
    /// Requires an earlier trigger entry with a collider that has a child, which sets the static
    /// gunChildParticles.
    /// </summary>
    public void destroyGCParticles()
    {
        gunChildParticles.gameObject.SetActive(false);
    }

}
