using UnityEngine;

public class PUCashProperties : MonoBehaviour {

    public int CashAmount;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

    /// <summary>
    /// Adds CashAmount to gold, shows a popup, then destroys this pickup so it counts once.
    /// </summary>
    public void AddCashAmount()
    {
        StoreManager.instance.GoldManage(Cash.Add, CashAmount);

        GameController.instance.PopUpTextDisplay("Cash Picked");

        Destroy(gameObject);
    }
}
