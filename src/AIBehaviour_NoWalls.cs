/*
 * Runs the same patrol, chase, shoot and death flag machine as AIBehaviour, but with no
 * line-of-sight raycast, so only Chasing's distance checks set canShoot. Update checks patrol,
 * chase and shoot in turn, then health, and does nothing once dead. Death does more work here: it
 * notifies optional sibling components, plays audio, disables the collider, and removes a child
 * and the NavMeshAgent in the same frame. Each shot raises the static PHFNW event.
 */
using UnityEngine;
using System.Collections;


public class AIBehaviour_NoWalls : MonoBehaviour {
	#region MyRegion
	/// <summary>
	/// Static event raised at the end of every shot's LightOnShoot; subscribers hear shots from all
	/// instances.
	/// </summary>
	public static event playerHitFunc PHFNW;//Shooting
	//Our General Variables
	[Header("General Variables")]
	public float currentHealth = 100;
	public float takeDamage;
	public bool isDead = false;

	// Our Inner References
	private UnityEngine.AI.NavMeshAgent agent;
	private Animator anim;


	public GameObject player;

	// Enemy Sense
	[Header("Enemy Sense")]
	public bool isPlayerInRange;
	public bool InShootingPosition;

	// Mission Waypoints
	[Header("Waypoints Patrolling")]
	public bool missionPatrol;
	public bool canPatrol;
	public Transform[] wayPoints;
	public int wayPointCounter;
	public float patrolingSpeed;
	public float distanceToMoveNextPoint;
	public float agentStopDistance;

	// When Player Enters the Collider Chase him
	[Header("Chase Player After Seeing")]
	public bool chasePlayer;
	public float chaseStopDistanse;
	public float outOfRangeDistanse;
	public float chaseSpeed;
	public float extraRotationSpeed;

	// Shooting and Damaging
	[Header("Shooting Attributes")]
	public bool canShoot;
	public float damageToPlayer;
	public int reactionToPlayer;
	public Transform shootPoint;
	public GameObject bulletToSpawn;

	// Effects
	[Header("Effects")]
	public Light lightOnShot;
	[SerializeField]
	public ParticleEmitter[] emittLegacyParticle;
	public GameObject blood;

	void GetPlayer(){
		player = GameObject.Find ("vThirdPersonShooter Instance");
	}

	void Start(){
		// A second lookup two seconds in picks up a player that was not yet present when Start
		// ran.
		Invoke ("GetPlayer", 2);
		player = GameObject.Find ("vThirdPersonShooter Instance");
		agent = GetComponent<UnityEngine.AI.NavMeshAgent> ();
		anim = GetComponent<Animator> ();
		agent.stoppingDistance = agentStopDistance;
	}

	void Update(){

		if (!isDead) {

			if (canPatrol) {

				Patroling();

			}

			if (chasePlayer) {

				Chasing ();
				anim.SetBool ("shoot", false);
				anim.SetBool ("chase", true);
				anim.SetBool ("walk", false);

			}

			// No branch here clears shoot when canShoot is false; the Patroling and chase blocks
			// reset it themselves.
			if (canShoot) {
				this.transform.LookAt (player.transform.position);
				anim.SetBool ("chase", false);
				anim.SetBool ("walk", false);
				anim.SetBool ("shoot", true);
			}


			CheckHealth ();
		}
	}

	// Waypoints Patrolling of our Enemies
	void Patroling(){
		if (wayPoints.Length < 1) {
			
			anim.Play ("Idle");
			return;
		}
		anim.SetBool ("walk", true);
		anim.SetBool ("chase", false);
		anim.SetBool ("shoot", false);
		// Moves to the next waypoint once within distanceToMoveNextPoint and wraps after the last,
		// so with 3 points the counter runs 0, 1, 2, 0.
		if (FindDistance (transform.position, wayPoints [wayPointCounter].position) < distanceToMoveNextPoint) {
			wayPointCounter++;
			if (wayPointCounter >= wayPoints.Length) {
				wayPointCounter = 0;
			}
		} 

		agent.speed = patrolingSpeed;
		Move (wayPoints [wayPointCounter]);
	}

	// Function to Chase Player
	void Chasing(){
		agent.Resume();
		canShoot = false;
		agent.speed = chaseSpeed;
		agent.SetDestination (player.transform.position);
		// Three distance bands: inside chaseStopDistanse the agent stops and shooting starts,
		// below outOfRangeDistanse the chase continues, and beyond that nothing changes here. With
		// 3 and 20, for example, the enemy shoots at 2 m and chases at 10 m.
		if (FindDistance (transform.position, player.transform.position) < chaseStopDistanse) {
			StopChasing ();
			canShoot = true;
		}else if (FindDistance (transform.position, player.transform.position) < outOfRangeDistanse) {
			ResumeChasing ();
		}
	}

	// Function to make enemy's agent move to the given point
	void Move(Transform t){
		agent.Resume ();
		agent.SetDestination (t.position);
	}

	// Find distance between two positions
	float FindDistance(Vector3 a, Vector3 b){
		Vector3 diff = new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		return Mathf.Sqrt (diff.x * diff.x + diff.y * diff.y + diff.z * diff.z);
	}

	// Stop Enemies Patroling OR..
	void StopPatroling(){
		canPatrol = false;
		agent.Stop ();
	}

	// Stop Enemies Chasing OR..
	void StopChasing(){
		// Clearing chasePlayer means Update stops calling Chasing, so canShoot stays true until
		// something restarts the chase.
		agent.Stop ();
		chasePlayer = false;
	}

	// Resume Chasing or other functions if stopped
	void ResumeChasing(){
		agent.Resume ();
		canShoot = false;
		chasePlayer = true;
	}

	// FSM..
	// Check the Player Position
	public void CheckPlayerRange(){
		
		// AISense calls this both when the player enters the trigger and when it leaves, so either
		// event starts a chase and ends patrol.
		isPlayerInRange = true;
		chasePlayer = true;
		agent.stoppingDistance = chaseStopDistanse;
		StopPatroling ();
	}

	// Check if Enemy Died
	void CheckHealth(){
		// The isDead guard makes this block run only once; health below 1 counts as dead.
		if (currentHealth < 1 && isDead == false) {
			isDead = true;
			anim.SetBool ("chase", false);
			anim.SetBool ("walk", false);
			anim.SetBool ("shoot", false);
			anim.SetTrigger ("dead");
			Invoke ("DestroyMesh", 2);
			// Each notification is optional and runs only if that component exists on this object.
			if (gameObject.GetComponent<DeadEnemyMessage> ()) {
				GetComponent<DeadEnemyMessage> ().SendDeathMessageToController ();
			}
			if (gameObject.GetComponent<enemyDeadEventScript> ()) {
				(gameObject.GetComponent<enemyDeadEventScript> ()).countDeadEnemy ();
			}
			if (gameObject.GetComponent<KillCashDrop> ()) {
				GetComponent<KillCashDrop>().dropCash();
			}
			if (GetComponent<AudioSource> ()) {
				GetComponent<AudioSource> ().Play ();
			}
			if (GetComponent<CapsuleCollider> ()) {
				GetComponent<CapsuleCollider> ().enabled = false;
			}
			// Requires at least seven children, because GetChild throws for an index that is out
			// of range.
			if (transform.GetChild (6)) {
				Destroy (transform.GetChild (6).gameObject);
			}
			// The agent is removed at once, while DestroyMesh removes the whole object 6 s later.
			Destroy (gameObject.GetComponent<UnityEngine.AI.NavMeshAgent> ());
		}
	}

	// Destroy Entire mesh of Ai's
	void DestroyMesh(){
		tag = "Untagged";
		Destroy (gameObject, 4);
	}



	// Controls Damaging

	public void Takedamage(){
		// A hit pulls a patrolling or idle enemy into the chase state.
		if (chasePlayer == false) {
			chasePlayer = true;
			canPatrol = false;
		}
		currentHealth -= takeDamage;
		bulletHitBloodEffect ();
	}
	public void bulletHitBloodEffect(){
		if (isDead == false) {
			Instantiate(blood, transform.position + new Vector3 (0, Random.Range (0.5f, 1.2f), 0), Quaternion.identity);
		}
	}
	/// <summary>
	/// Fixed 5 damage that ignores takeDamage and does not start a chase; unlike
	/// bulletHitBloodEffect, it spawns blood even after death.
	/// </summary>
	public void PunchDamage(){
		currentHealth -= 5;
		Instantiate(blood, transform.position + new Vector3 (0, Random.Range (0.5f, 1.2f), 0), Quaternion.identity);
	}

	/// <summary>
	/// The bullet gets a new Rigidbody and an impulse of 1000 along shootPoint's forward.
	/// </summary>
	public void Shoot(){

		GameObject Bullet1 = Instantiate (bulletToSpawn, shootPoint.position, shootPoint.rotation);
		Rigidbody rb = Bullet1.AddComponent<Rigidbody>();
		rb.AddForce (shootPoint.forward * 1000, ForceMode.Impulse);
		StartEmitters ();
		StartCoroutine (LightOnShoot (0.01f));
	}
	public void FakeShoot(){

		GameObject Bullet1 = Instantiate (bulletToSpawn, shootPoint.position, shootPoint.rotation);
		Rigidbody rb = Bullet1.AddComponent<Rigidbody>();
		rb.AddForce (shootPoint.forward * 1000, ForceMode.Impulse);
		StartEmitters ();
		StartCoroutine (LightOnShoot(0.01f));
	}


	// Effects
	void StartEmitters(){
		if (emittLegacyParticle != null) {
			foreach (ParticleEmitter emitterL in emittLegacyParticle) {
				emitterL.Emit ();
			}
		}
	}
	/// <summary>
	/// Blood at the player and PHFNW fire at the end of the flash, so each shot counts as a hit on
	/// the player regardless of the bullet.
	/// </summary>
	protected IEnumerator LightOnShoot(float time)
	{
		lightOnShot.enabled = true;
		yield return new WaitForSeconds(time);
		Instantiate(blood, player.transform.position + new Vector3 (0, Random.Range (0.5f, 1.2f), 0), Quaternion.identity);

		// To Screen Shake our Controller
		PHFNW ();
		Debug.Log ("PHFNW");
		lightOnShot.enabled = false;
	}

	/// <summary>
	/// Slerps toward the agent's next steering corner, using extraRotationSpeed times deltaTime as
	/// the per-frame blend fraction.
	/// </summary>
	void ExtraRotation(){
		Vector3 lookDirection = agent.steeringTarget - transform.position;
		transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (lookDirection), extraRotationSpeed * Time.deltaTime);
	}

	#endregion

	/// <summary>
	/// Signature of PHFNW: it takes no arguments and returns nothing.
	/// </summary>
	public delegate void playerHitFunc();
}
