using UnityEngine;

public class setactive : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {

    }

    void OnEnable()
    {
        // Hides this object three seconds after each time it is enabled.
        Invoke("ok", 3f);
    }

    public void ok()
    {
        gameObject.SetActive(false);
    }
    // Update is called once per frame
    void Update()
    {

    }


}
