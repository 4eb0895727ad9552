using UnityEngine;

/// <summary>
/// Lets an animation event or button hide the store's gun properties.
/// </summary>
public class OnDoGunAction : MonoBehaviour
{
    
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void HideProperties()
    {
        StoreManager.instance.HideGunProperties();
    }
   
}
