using UnityEngine;

public class CPC_DEMO_UpDown : MonoBehaviour
{
    private Vector3 startPos;
    public float height;
    public float speed;

    // Start is called before the first frame update
    void Start()
    {
        startPos = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        // Swings up to height above and below the start position, one full cycle every 2π/speed
        // seconds.
        transform.position = startPos + Vector3.up * height * Mathf.Sin(Time.time * speed);
    }
}
