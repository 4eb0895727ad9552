using UnityEngine;

/// <summary>
/// Holds the spawn points for one enemy group; EnemyPositionMSend reads EnemyPositionsT.
/// </summary>
public class EnemyPositions : MonoBehaviour {
    public Transform[] EnemyPositionsT;
    // Use this for initialization
    void Start () {
    }

    // Update is called once per frame
    void Update () {
		
	}
}
