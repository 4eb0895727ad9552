using UnityEngine;

public class TPPointLM : MonoBehaviour
{
    public static TPPointLM instance;

    /// <summary>
    /// Indexed by showTPPoint, so N must lie inside the array or it throws.
    /// </summary>
    public GameObject[] TPPs;

    // Start is called before the first frame update
    void Start()
    {
        instance = this;

    }

    /// <summary>
    /// Hides every point in the array.
    /// </summary>
    private void hideTPPoints()
    {
        foreach (GameObject g in TPPs)
            g.SetActive(false);
    }

    private void showTPPoint(int N)
    {
        TPPs[N].SetActive(true);
    }


    // Update is called once per frame
    void Update()
    {

    }


}
