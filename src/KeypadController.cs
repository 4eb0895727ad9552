using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class KeypadController : MonoBehaviour
{
    //UI Variables:
    public Text keypadDisplayText;
    public Text attemptsText;

    //Declaring pinCode Text Prefab, Everytime a Code is to be displayed it will instantiate a new clone:
    public Text pinCodeTextPrefab;

    //This is where the codes are parented to onscreen:
    public Text pinCodesDisplayText;

    public int totalAttempts;

    public int totalCodesToDisplay;

    //Declaring button Array for the Keys (0-9, Reset, Enter):
    public Button[] keypadButtons;

    //Starting values, kept so the keypad can be reset
    int temp_totalCodesToDisplay, temp_TotalAttempts;

    //To store Code Entered on the keypad:
    int keypadCode = 0;

    //Stores the chosen Code, If the keypad Code is equal to this code code is accepted:
    int correctCode;

    //Stores the Codes displayed onscreen
    int[] totalCodes;

    //These Values are used to position the Pins:
    float x, y;

    void Start()
    {
        x = -26f;
        y = 40f;

        temp_totalCodesToDisplay = totalCodesToDisplay;

        temp_TotalAttempts = totalAttempts;

        // Sized once from the starting count. Reset reuses this array, so the count must not grow
        // after Start.
        totalCodes = new int[totalCodesToDisplay];
 
        attemptsText.text = "Attempts: " + totalAttempts.ToString();

        keypadDisplayText.text = "_ _ _ _";

        // With no attempts or no codes, no codes are generated and the keypad stays locked.
        if (totalAttempts <= 0 || totalCodesToDisplay <= 0)
        {

            keypadDisplayText.text = "System Locked.";

            keypadDisplayText.color = Color.red;

            for (int i = 0; i < keypadButtons.Length; i++)
            {
                keypadButtons[i].interactable = false;
            }

        }
        else
        {
            // Random.Range with ints excludes the maximum, so codes run from 1000 to 9998 and
            // always have four digits.
            AssignCodes(UnityEngine.Random.Range(1000, 9999));
        }
    }

    /// <summary>
    /// Recursive: each call stores one code at the next index (0, 1, 2...) and places its label,
    /// and the last call picks the answer. Codes may repeat. Always returns 0.
    /// </summary>
    int AssignCodes(int code)
    {

        //We instantiate a 'Clone' Pin Code instance, parent it to the PIN CODE DISPLAY TEXT Game Object we've created ONSCREEN
        //creates a clone of the prefab and places the clone at the same position and rotation as the original prefab:
        //parent This clone to display space
        //These parenting is to take care of the displayed ui

        //At least one code
        if (totalCodesToDisplay > 0)
        {
            totalCodes[temp_totalCodesToDisplay - totalCodesToDisplay] = code; 
        }

        Debug.Log("Code: " + totalCodes[temp_totalCodesToDisplay - totalCodesToDisplay]);

        GameObject pinCode = Instantiate(pinCodeTextPrefab).gameObject;

        pinCode.transform.SetParent(pinCodesDisplayText.transform);

        // SetParent keeps the world scale by default, so the local scale is set back to 1 under
        // the display.
        pinCode.transform.localScale = Vector3.one;

        //The x=-26 and y=40 Coordinates are passed in code to maintain the offset property
        pinCode.transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(x, y);

        //Displays the code as a PIN CODE in ONSCREEN UI
        pinCode.GetComponent<Text>().text = code.ToString();

        //Moves down for the next PIN Code text onscreen 
        y -= 50;

        // Counting down moves the store index forward and ends the recursion. Pins stack 50 units
        // apart, so three codes sit at y 40, -10 and -60.
        totalCodesToDisplay--;

        if (totalCodesToDisplay <= 0) {

            // Picked only after every slot is filled, so the answer is always one of the displayed
            // codes.
            correctCode = totalCodes[UnityEngine.Random.Range(0,temp_totalCodesToDisplay)];

            Debug.Log("Correct Code: " + correctCode);

            return 0;

        }
        else
        {
            return AssignCodes(UnityEngine.Random.Range(1000, 9999));
        }

    }

    IEnumerator codeAcceptedAction() {

        // EDO runs first, and the parent is hidden 0.5 seconds later. Deactivating the parent also
        // stops coroutines on this object.
        gameObject.GetComponent<EnableObjectClient>().EDO();

        yield return new WaitForSeconds(0.5f);

        transform.parent.gameObject.SetActive(false);

    }

    //This method will be called when ever the button is pressed:
    public void PINCode (int num) {

        // Digits are appended. A leading 0 leaves the value at 0, so it does not count toward the
        // four digits.
        keypadCode = keypadCode*10+num;

        Debug.Log("Correct Code" +correctCode);

        if (keypadCode <= 9999 && keypadCode >= 0)
        {
            keypadDisplayText.text = keypadCode.ToString();
        }
      

        //Only When you enter a 4 digit code, The check for correct codes takes place:
        if (keypadCode >= 1000)
        {
            //If Keypad Code Entered matches 
            if (keypadCode == correctCode)
            {
                //If The Keypad Code is Correct we will get to this point:
                //We will then print 'Code Accepted' On the ingame Screen to show the player about Level Completion
                keypadDisplayText.text = "Code Accepted";
                keypadDisplayText.color = Color.green;

                // codeAcceptedAction calls EnableObjectClient without a check, so it only starts
                // when that component exists.
                if (gameObject.GetComponent<EnableObjectClient>())
                {
                    StartCoroutine(codeAcceptedAction());
                }

                for (int i = 0; i < keypadButtons.Length; i++)
                {
                    keypadButtons[i].interactable = false;
                }

            }
            else
            {
                //Else we will print 'Wrong Code Entered', on the screen and clear it after a second
                keypadDisplayText.text = "Wrong Code Entered";
                Debug.Log("Level Failed");
                //This indicates that the entered code might be wrong so be careful when deciphering the answers:
                keypadDisplayText.color = Color.red;
                //Decrease the total attempts:
                totalAttempts--;
                //We need to UpDate the Attempts Left Text On the screen:
                attemptsText.text = "Attempts: " + totalAttempts;

                //Validate if we have attempts left, if so remain in the same level, else we show the Lose panel

                if (totalAttempts <= 0)
                {
                    // keypadCode is not cleared on lockout, and only Reset restores input.
                    keypadDisplayText.text = "Attempts Limit Exceeded.\n System Locked.";

                    GameController.instance.showLosePanelBefore();

                    keypadDisplayText.color = Color.red;

                    for (int i = 0; i < keypadButtons.Length; i++)
                    {
                        keypadButtons[i].interactable = false;
                    }

                }
                else
                {

                    // Keys stay disabled until displayClearDelay re-enables them, so no digit can
                    // be added to the wrong entry while the message shows.
                    for (int i = 0; i < keypadButtons.Length; i++)
                    {
                        keypadButtons[i].interactable = false;
                    }
                        
                    StartCoroutine(displayClearDelay());
                }

            }
        }

    }

    /// <summary>
    /// Clears the entry after one second and re-enables every key. keypadCode must be reset here,
    /// or the next digit would build a five-digit number.
    /// </summary>
    IEnumerator displayClearDelay()
    {
        //This is done to clear the Wrong Code Enterd Display Text Onscreen before Next input
        yield return new WaitForSeconds(1f);

        //Reset the Key Code Entered Text Back to 0, In an Attempt to prevent continous 4 digit overflows
        keypadCode = 0;

        //Show The Display Code back to its normal state
        keypadDisplayText.text = "_ _ _ _";

        keypadDisplayText.color = Color.white;

        for (int i = 0; i < keypadButtons.Length; i++)
        {
            keypadButtons[i].interactable = true;
        }
    }

    public void ClearPIN()
    {
        // Clearing does not use up an attempt.
        keypadCode = 0;
        keypadDisplayText.text = "_ _ _ _";
    }

    /// <summary>
    /// Restores the starting attempts and code count, then regenerates the codes and labels the
    /// same way Start does.
    /// </summary>
    public void Reset()
    {

        totalAttempts = temp_TotalAttempts;

        totalCodesToDisplay = temp_totalCodesToDisplay;

        if (totalAttempts <= 0 || totalCodesToDisplay <= 0)
        {

            keypadDisplayText.text = "System Locked.";

            keypadDisplayText.color = Color.red;

            for (int i = 0; i < keypadButtons.Length; i++)
            {
                keypadButtons[i].interactable = false;
            }

        } else
        {
            // New pins start again from the top position.
            x = -26f;
            y = 40f;

            keypadCode = 0;

            keypadDisplayText.text = "_ _ _ _";

            keypadDisplayText.color = Color.white;
            attemptsText.text = "Attempts: " + totalAttempts.ToString();

            // Destroy is deferred to the end of the frame, so childCount stays the same while this
            // loop runs.
            for (int i = 0; i < pinCodesDisplayText.transform.childCount; i++)
            {
                //Find the Clone of the prefab and destroy them all, then reinstantiate them:
                Destroy(pinCodesDisplayText.transform.GetChild(i).gameObject);
                totalCodes[i] = 0;
            }
            AssignCodes(UnityEngine.Random.Range(1000, 9999));


            for (int i = 0; i < keypadButtons.Length; i++)
            {
                keypadButtons[i].interactable = true;
            }

        }

    }


}
