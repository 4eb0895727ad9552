using UnityEngine;

public class TLOMessageSender : MonoBehaviour
{
    public int message;


    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter(Collider C)
    {
        if (C.gameObject.tag == "Player")
        {
            // Only an object named exactly "HorseCube" turns on the horse button.
            if (gameObject.name == "HorseCube")
            {
                TLHandler.instance.EnableDisableHorseButton(true);
            }

            try
            {
                // Removing this component makes the trigger act once per object, while the
                // collider itself stays.
                Destroy(gameObject.GetComponent<TLOMessageSender>());
            }
            catch
            {

            }
        }
    }


}
