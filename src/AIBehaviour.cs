/*
 * Drives a NavMesh enemy through patrol, chase, shoot and death states, all held in public bool
 * flags that Update reads every frame in that order. Patroling and Chasing steer the NavMeshAgent,
 * and Chasing hands over to shooting once the player is close. CheckHealth ends the loop by
 * setting isDead. Outside callers flip the flags through CheckPlayerRange or Takedamage. Shoot
 * spawns a bullet and, after a short coroutine, raises the static PHF event, while the optional
 * rayCasting sets canShoot from line of sight to the player.
 */
using UnityEngine;
using System.Collections;

public class AIBehaviour : MonoBehaviour {

	#region MyRegion
	/// <summary>
	/// Raised at the end of LightOnShoot after every shot; because it is static, each subscriber
	/// hears shots from all instances of this class.
	/// </summary>
	public static event playerHitFunc PHF;//Shooting
	//Our General Variables
	[Header("General Variables")]
	public float currentHealth = 100;
	/// <summary>
	/// Amount subtracted from currentHealth on each Takedamage call.
	/// </summary>
	public float takeDamage;
	public bool isDead = false;

	// Our Inner References
	private UnityEngine.AI.NavMeshAgent agent;
	private Animator anim;
	public GameObject player;

	// Do you wanna have Sense about Enemy
	[Header("Enemy Sense")]
	public bool WallsSense=false;
	public GameObject Eyes;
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

	/// <summary>
	/// Looks the player up again by scene name; Start schedules this three seconds in, so a player
	/// that appears after Start still gets picked up.
	/// </summary>
	void getPlayer(){
		player = GameObject.Find ("vThirdPersonShooter Instance");
	}

	void Start(){
		Invoke ("getPlayer", 3);
		player = GameObject.Find ("vThirdPersonShooter Instance");
		agent = GetComponent<UnityEngine.AI.NavMeshAgent> ();
		anim = GetComponent<Animator> ();
		// Patrol stopping distance; CheckPlayerRange later replaces it with chaseStopDistanse.
		agent.stoppingDistance = agentStopDistance;
	}

	void Update(){

		// After death the collider and NavMeshAgent are destroyed instead, so the body no longer
		// blocks or steers.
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

			// canShoot overrides the chase animation flags set above in the same frame; when it is
			// false, walk is forced on.
			if (canShoot) {
				this.transform.LookAt (player.transform.position);
				anim.SetBool ("chase", true);
				anim.SetBool ("walk", false);
				anim.SetBool ("shoot", true);
			}
			if (!canShoot) {
				anim.SetBool ("walk", true);
				anim.SetBool ("shoot", false);
			}

			CheckHealth ();
		} else {
			Destroy (GetComponent<CapsuleCollider> ());
			Destroy (GetComponent<UnityEngine.AI.NavMeshAgent> ());
		}
		// Runs whether or not the enemy is dead, and any exception it throws is caught and
		// ignored.
		if (WallsSense==true) {
			try{
				rayCasting();
			}catch{
				
			}
		}
	}

	// Waypoints Patrolling of our Enemies
	void Patroling(){
		// With no waypoints the enemy idles and the agent gets no destination.
		if (wayPoints.Length < 1) {
			
			anim.Play ("Idle");
			return;
		}
		anim.SetBool ("walk", true);
		anim.SetBool ("chase", false);
		anim.SetBool ("shoot", false);
		// Advances to the next waypoint once within distanceToMoveNextPoint and wraps after the
		// last, so with 3 points the counter runs 0, 1, 2, 0.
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
		// Reset every call; it becomes true again only inside chaseStopDistanse, where StopChasing
		// also clears chasePlayer, so Update stops calling Chasing until something sets
		// chasePlayer again.
		canShoot = false;
		agent.speed = chaseSpeed;
		agent.SetDestination (player.transform.position);
		if (Vector3.Distance (transform.position, player.transform.position) < chaseStopDistanse) {
			StopChasing ();
			canShoot = true;
		}
	}

	// Function to make enemy's agent move to the given point
	void Move(Transform t){
		agent.Resume ();
		agent.SetDestination (t.position);
	}

	// Find distance between two positions
	float FindDistance(Vector3 a, Vector3 b){
		// Plain Euclidean distance: for example, (0,0,0) to (3,4,0) gives 5.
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
		// Puts the enemy into the chase state: patrol is switched off and the agent stops until
		// Chasing resumes it on the next frame.
		isPlayerInRange = true;
		chasePlayer = true;
		agent.stoppingDistance = chaseStopDistanse;
		StopPatroling ();
	}
	/// <summary>
	/// Same as CheckPlayerRange but leaves chasePlayer false, so the enemy stops patrolling and
	/// stands without chasing.
	/// </summary>
	public void CheckPlayerRange1(){
		print ("no");
		isPlayerInRange = true;
		chasePlayer = false;
		agent.stoppingDistance = chaseStopDistanse;
		StopPatroling ();
	}

	// Check if Enemy Died
	void CheckHealth(){
		// The isDead guard makes the death sequence run only once; any health below 1 counts, so
		// 0.5 is already fatal.
		if (currentHealth < 1 && isDead == false) {
		
			GameController.instance.playDeathSound();
			isDead = true;
			anim.SetBool ("chase", false);
			anim.SetBool ("walk", false);
			anim.SetBool ("shoot", false);
			anim.SetTrigger ("dead");
			// DestroyMesh runs 2 s later and destroys the object 4 s after that, 6 s after death
			// in total.
			Invoke ("DestroyMesh", 2);
			if (gameObject.GetComponent<enemyDeadEventScript> ()) {
				(gameObject.GetComponent<enemyDeadEventScript> ()).countDeadEnemy ();
			}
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
	/// bulletHitBloodEffect, it spawns blood even when the enemy is already dead.
	/// </summary>
	public void PunchDamage(){
		currentHealth -= 5;
		Instantiate(blood, transform.position + new Vector3 (0, Random.Range (0.5f, 1.2f), 0), Quaternion.identity);
	}

	public void Shoot(){

		// The bullet gets a new Rigidbody and an impulse of 1000 along shootPoint's forward.
		GameObject Bullet1 = Instantiate (bulletToSpawn, shootPoint.position, shootPoint.rotation);
		Rigidbody rb = Bullet1.AddComponent<Rigidbody>();
		rb.AddForce (shootPoint.forward * 1000, ForceMode.Impulse);
		StartEmitters ();
		StartCoroutine (LightOnShoot (0.01f));
	}
	/// <summary>
	/// Performs the same steps as Shoot, including the blood on the player and the PHF event.
	/// </summary>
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
	/// Blood at the player and PHF fire at the end of the flash, so each shot counts as a hit on
	/// the player whether or not the bullet lands.
	/// </summary>
	protected IEnumerator LightOnShoot(float time)
	{
		lightOnShot.enabled = true;
		yield return new WaitForSeconds(time);
		Instantiate(blood, player.transform.position + new Vector3 (0, Random.Range (0.5f, 1.2f), 0), Quaternion.identity);

		// To Screen Shake our Controller
		PHF ();
		lightOnShot.enabled = false;
	}

	/// <summary>
	/// Slerps the body toward the agent's next steering corner, using extraRotationSpeed times
	/// deltaTime as the blend fraction per frame.
	/// </summary>
	void ExtraRotation(){
		Vector3 lookDirection = agent.steeringTarget - transform.position;
		transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (lookDirection), extraRotationSpeed * Time.deltaTime);
	}
	public void rayCasting(){
		RaycastHit hit;
		// Casts a ray from Eyes toward the player; canShoot is true only when the first collider
		// hit is tagged Player, so anything in between blocks shooting. If nothing is hit,
		// canShoot keeps its last value.
		if (Physics.Raycast (Eyes.transform.position, player.transform.position - Eyes.transform.position, out hit)) {
			Debug.DrawRay (Eyes.transform.position, player.transform.position - Eyes.transform.position,Color.yellow);
			if (hit.collider.gameObject.tag == "Player") {
				canShoot = true;
			}
			else {
				canShoot = false;
			}
		}
	}

	#endregion

	/// <summary>
	/// Signature of the PHF event: it takes no arguments and returns nothing.
	/// </summary>
	public delegate void playerHitFunc();
}
