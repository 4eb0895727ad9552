using UnityEngine;

/// <summary>
/// Keeps exactly one traffic group active by switching off the previous group before enabling the
/// new one.
/// </summary>
public class MovingCars : MonoBehaviour
{
    public  GameObject CurrentCars;
    public GameObject PreviousCars;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void EnableCurrentCars(GameObject CC)
    {
        if (PreviousCars != null)
        {
            PreviousCars.gameObject.SetActive(false);
        }

        CurrentCars = CC;
        CurrentCars.gameObject.SetActive(true);
        // Remembers the new group so the next switch can disable it.
        PreviousCars = CurrentCars;
    }
}
