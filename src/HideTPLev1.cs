using UnityEngine;

public class HideTPLev1 : MonoBehaviour
{

    public bool hide;
    public bool Show;
    // Use this for initialization
    void Start()
    {
        // If both flags are set, the hide runs first and then the show, so the points end up
        // shown.
        if (hide)
        {
            GameController.instance.hideTPPoints(false);
        }
        if (Show)
        {
            GameController.instance.hideTPPoints(true);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
