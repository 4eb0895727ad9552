/*
 * Scrolls the main texture horizontally, with an offset linear in elapsed time.
 */
using UnityEngine;

public class RotateMaterial : MonoBehaviour {

    public Renderer rend;
    public float scrollSpeed = -0.5F;
	
	void Start () 
    {
        rend = GetComponent<MeshRenderer>();
    }
	
	// Update is called once per frame
	void Update () 
    {
        // At 4 seconds with -0.5, offset is -2.
        float offset = Time.time * scrollSpeed;
        rend.material.SetTextureOffset("_MainTex", new Vector2(offset, 0));
    }
}
