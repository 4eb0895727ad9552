using UnityEngine;

/// <summary>
/// Also runs in the editor, so the rope follows both ends while editing.
/// </summary>
[ExecuteInEditMode]
public class SimpleRopeLineRenderPositioning : MonoBehaviour
{
    public LineRenderer LineRenderer;
    public GameObject LineRenderStartTarget;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Uses positions 0 and 1, so the LineRenderer needs at least two positions.
        LineRenderer.SetPosition(0, transform.position);
        LineRenderer.SetPosition(1, LineRenderStartTarget.transform.position);
    }
}
