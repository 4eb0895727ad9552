/*
 * Runs a timed hack sequence. The player's Animator is frozen shortly after start, and a button
 * press turns it back on and shows the rays. A progress bar then fills while timers hide the
 * button, reveal the hacked text and finally destroy the CS object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Level6HB : MonoBehaviour
{
    public GameObject player;
    public GameObject RaysProcess;
    public bool startProgressBar;
    public Image progressBarImage;
    public GameObject CS;
    public GameObject HackedButton;
    public GameObject ProgressBar;
    public GameObject HackedText;

    // Start is called before the first frame update
    void Start()
    {
        // The 0.2 s delay lets the Animator run briefly before it is switched off.
        StartCoroutine(stopPlayerMovement());
    }
    IEnumerator stopPlayerMovement()
    {
        yield return new WaitForSeconds(0.2f);
        player.GetComponent<Animator>().enabled = false;
    }
    // Update is called once per frame
    void Update()
    {
        if (startProgressBar)
        {
            if (progressBarImage.fillAmount < 1)
            {
                // At 0.3 per second, an empty bar fills in about 3.3 s.
                progressBarImage.fillAmount += 0.3f * Time.deltaTime;
            }
            else
            {
                // CS is destroyed 2 s after the bar first reads full.
                StartCoroutine(DCS());
            }
        }
    }
    public void onHackButtonPress()
    {
        RaysProcess.SetActive(true);
        player.GetComponent<Animator>().enabled = true;
        StartCoroutine(SPB());
    }
    IEnumerator SPB()
    {
        // The bar starts 2 s after the press, and Hacked hides it 3 s after that, so the text
        // appears 5 s after the press.
        yield return new WaitForSeconds(2f);
        startProgressBar = true;
        HackedButton.SetActive(false);
        StartCoroutine(Hacked());
    }
    IEnumerator Hacked()
    {
        yield return new WaitForSeconds(3f);
        HackedText.SetActive(true);
        ProgressBar.SetActive(false);
    }
    IEnumerator DCS()
    {
        yield return new WaitForSeconds(2f);
        Destroy(CS);
    }
}
