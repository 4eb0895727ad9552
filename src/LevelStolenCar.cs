using UnityEngine;

/// <summary>
/// Wins the level when the stolen car reaches an object tagged "Des".
/// </summary>
public class LevelStolenCar : MonoBehaviour
{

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
       if(C.gameObject.tag=="Des")
        {
            // The target is deactivated and its minimap icon hidden before the win panel so it
            // cannot trigger twice.
            C.gameObject.SetActive(false);
            C.gameObject.GetComponent<bl_MiniMapItem>().HideItem();
            GameController.instance.showWinPanelBefore();
        }
    }
}
