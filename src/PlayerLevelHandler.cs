/*
 * Reacts to whatever the player's trigger collider enters, dispatching on the other object's name,
 * tag or components: message triggers, destination advances, a paid cutscene, health pickups,
 * mission start, teleports, and win or lose zones. The checks are independent ifs, so one collider
 * can fire several of them. Teleporting has two phases: entry starts a screen fade, and a
 * coroutine moves the player 0.7 s later, while a separate 2 s timer re-arms the trigger. The
 * static lastPosition links an outbound teleport to the later return.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerLevelHandler : MonoBehaviour
{
    /// <summary>
    /// Exit point saved by an outbound "Gun" teleport and used by a "GunW" teleport to return, so
    /// it must be set by an outbound trip before any return.
    /// </summary>
    public static Transform lastPosition;
    /// <summary>
    /// Blocks repeated teleports while one is in progress.
    /// </summary>
    bool IsEnabledTeleporting;

    void Start()
    {
        IsEnabledTeleporting = true;
    }
    // Update is called once per frame

    void Update()
    {
        // Prints the saved level index every frame.
        print(PlayerPrefs.GetInt(PP.levelLockPrefs));
    }

    private void OnTriggerEnter(Collider C)
    {

        if (C.gameObject.name == "TLF")
        {
            C.gameObject.SetActive(false);
            GameController.instance.showMessage("Level Completed Successfully");
        }

        if (C.gameObject.GetComponent<MessageSenderClient>())
        {
            Debug.Log("Send message on collision");
            C.gameObject.GetComponent<MessageSenderClient>().SendMessageOnCollision();
        }


        if (C.gameObject.tag == "Des" && C.GetComponent<UpdateDestination>())
        {
            C.GetComponent<UpdateDestination>().UpdateDestinationFunc();
            string M = C.GetComponent<UpdateDestination>().showMessage;
            if (M != string.Empty)
            {
                GameController.instance.showMessage(M);
            }

        }

        if (C.gameObject.name == "Dri345")
        {
            // Costs 10 gold, for example 25 becomes 15. With less than 10, nothing is charged and
            // a message is shown instead.
            if (PlayerPrefs.GetInt(PP.GoldPrefs) >= 10)
            {
                PlayerPrefs.SetInt(PP.GoldPrefs, PlayerPrefs.GetInt(PP.GoldPrefs) - 10);

                // The ObjectEnablerDisabler sits on the trigger's parent, not on the trigger
                // itself.
                C.transform.parent.GetComponent<ObjectEnablerDisabler>().EnableCutScene();
            }
            else
            {
                GameController.instance.showMessage("Not Enough Cash");
            }
        }

        if (C.gameObject.name == "HEALTH321" && C.gameObject.GetComponent<HealthPowerUp>())
        {
            C.gameObject.GetComponent<HealthPowerUp>().AddHealth();
            GameController.instance.playHealthPickUpSound();
        }


        // The level to start is read from PlayerPrefs at the moment of entry, after any
        // destination update on the same trigger.
        if (C.gameObject.tag == "LevInit")
        {
            if (C.GetComponent<UpdateDestination>())
            {
                C.GetComponent<UpdateDestination>().UpdateDestinationFunc();

                string M = C.GetComponent<UpdateDestination>().showMessage;
                if (M != string.Empty)
                {

                    GameController.instance.showMessage(M);
                }
            }
            int X = PlayerPrefs.GetInt(PP.levelLockPrefs);
            print(X);
            MissionStarter.instance.startMission(X);
        }


        if (C.gameObject.tag == "TP")
        {
            if (IsEnabledTeleporting)
            {

                bool Permission = false;

                // Teleporting is allowed only while the player has no parent transform.
                if (transform.parent == null)
                {
                    Permission = true;
                }

                if (Permission)
                {
                    IsEnabledTeleporting = false;
                    GameController.instance.ShowFadeInOutPanel();
                    StartCoroutine(delayInPositioning(C));
                }
            }
            // Started on every TP entry, even a refused one, so the flag becomes true 2 s after
            // each entry.
            StartCoroutine(EnableTeleportingSystem());

        }

        if (C.gameObject.tag == "lf")
        {

            GameController.instance.showLosePanelBefore();
        }

        if (C.gameObject.tag == "LW")
        {

            GameController.instance.showWinPanelBefore();
        }
    }

    IEnumerator EnableTeleportingSystem()
    {
        yield return new WaitForSeconds(2);
        IsEnabledTeleporting = true;
    }

    IEnumerator delayInPositioning(Collider C)
    {
        // The 0.7 s wait comes after the fade panel is shown, so the jump happens after the fade
        // has started.
        yield return new WaitForSeconds(0.7f);



        // The player is placed at the trigger's TeleportSystemSc destination, and the trigger's
        // "EP" child is remembered for the way back.
        if (C.gameObject.name == "Gun")
        {
            lastPosition = C.gameObject.transform.Find("EP");

            Transform DP = C.gameObject.GetComponent<TeleportSystemSc>().destinationPoint;


            transform.position = DP.transform.position;
            transform.rotation = DP.transform.rotation;

        }
        else if (C.gameObject.name == "GunW")
        {
            transform.position = lastPosition.transform.position;
            transform.rotation = lastPosition.transform.rotation;
        }






    }


}
