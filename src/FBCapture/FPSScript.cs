/*
 * Shows the frame time and frame rate on the attached Text each frame and switches the quality
 * level by the measured rate.
 */
using UnityEngine;
using UnityEngine.UI;

namespace FBCapture
{
    public class FPSScript : MonoBehaviour
    {

        float deltaTime = 0.0f;
        Text text;


        // Use this for initialization
        void Start()
        {
            text = GetComponent<Text>();
        }

        // Update is called once per frame
        void Update()
        {
            // Moves the smoothed frame time a tenth of the way toward the latest frame; at a
            // steady 0.016 s it reads 16.0 ms and 62.5 fps.
            deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
            float msec = deltaTime * 1000.0f;
            float fps = 1.0f / deltaTime;
            text.text = string.Format("{0:0.0} ms ({1:0.} fps)", msec, fps);

            // At exactly 20 fps neither branch runs, and the level stays as it is.
            if (fps < 20)
            {
                QualitySettings.SetQualityLevel(0);
            }
            if (fps > 20)
            {
                QualitySettings.SetQualityLevel(6);
            }
        }
    }
}
