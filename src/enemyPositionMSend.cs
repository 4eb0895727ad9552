/*
 * Points the parent's EnemyPositionHandler at the child's spawn transforms and at the CurrentPath
 * waypoint index, then starts spawning.
 */
using UnityEngine;

public class EnemyPositionMSend : MonoBehaviour {
    public GameObject Parent;
    public GameObject Child;
    public int CurrentPath;
    // Use this for initialization
    void Start () {
		
	}

    public void sendMessageToSetEnemyPosition()
    {
        Parent.GetComponent<EnemyPositionHandler>().LatestPoints = Child.GetComponent<EnemyPositions>().EnemyPositionsT;
        Parent.GetComponent<EnemyPositionHandler>().currentWayPoint = CurrentPath;
        // Runs last because the spawn coroutine reads LatestPoints and currentWayPoint.
        Parent.GetComponent<EnemyPositionHandler>().instanciatePeds();
    }

    // Update is called once per frame
    void Update () {
		
	}
}
