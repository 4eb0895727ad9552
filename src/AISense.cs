/*
 * Passes the player's trigger entry and exit to the root's AIBehaviour_NoWalls, fetching it again
 * each time. Both events call CheckPlayerRange, and any exception from that call is ignored.
 */
using UnityEngine;

public class AISense : MonoBehaviour {
	AIBehaviour_NoWalls aibehave;
	void Start(){
		aibehave = transform.root.GetComponent<AIBehaviour_NoWalls> ();
	}
	void OnTriggerEnter(Collider other){
		aibehave = transform.root.GetComponent<AIBehaviour_NoWalls> ();
		if (other.transform.root.tag == "Player") {
			Debug.Log ("player found");
			try{
				aibehave.CheckPlayerRange();
			}catch{
				
			}

		}
	}
	void OnTriggerExit(Collider other){
		aibehave = transform.root.GetComponent<AIBehaviour_NoWalls> ();
		if (other.transform.root.tag == "Player") {
			try{
				aibehave.CheckPlayerRange ();
			}catch{

			}
		}
	}
}
