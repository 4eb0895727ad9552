using UnityEngine;
using Invector.vItemManager;

public class DocumentPick : MonoBehaviour
{
    public GameObject DocumentPicked;
    // Use this for initialization
    void Start()
    {
        // Marks the document collected as soon as this object starts. DocumentPicked must carry
        // Level4.
        DocumentPicked.gameObject.GetComponent<Level4>().DocumentCollected = true;
    }

    // Update is called once per frame
    void Update()
    {

    }


}
