/*
 * Drives an enemy through patrol, chase and attack. It moves with a CharacterController on this
 * object and keeps its parent transform 1.5 units above it, turned toward where it is heading.
 * While inactive it walks a cyclic waypoint list and becomes active once a raycast reaches the
 * player or the player comes within range. Once active it chases while farther than
 * attackDistance, then stops and plays the attack pose from then on. GotActive and GotDeactive
 * switch modes from outside, and Die marks the enemy dead and destroys it after seven seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EnemyAI : MonoBehaviour
{
       

    /// <summary>
    /// Serialized, but Start resets it to false, so a value set in the inspector does not carry
    /// into play.
    /// </summary>
    [SerializeField]
    private bool isActive = false;

    public Transform Player;
    private CharacterController controller;
    private NavMeshAgent navMeshAgent;
    public GameObject colliderss;
    public GameObject[] wayPoints;
	public int index;
	public bool patrol;
    private bool isDead = false;
    public Transform Myself;
    public string RunPose;
    public string WalkPose;
    public string Death;
    public string AttackPose;
    public bool canSeePlayer;
    /// <summary>
    /// Assigned in Start; with several enemies it refers to the last one that started.
    /// </summary>
    public static EnemyAI Instance1;

    public GameObject TargetPosition;
    public bool initialHit;

    private bool canChase = true;
    public float chaseSpeed = 2f;
    public float attackDistance = 10f;
    public float listenDistance = 20f;

    void Start()
    {
        isActive = false;
        controller = GetComponent<CharacterController>();
       

        if (Myself == null)
        {
            Myself = gameObject.transform;
        }
        Instance1 = this;
        
    }

    void Update()
    {
		float dist = GetDistance ();
		if (isActive && !isDead)
		{
			// This branch tests the public canSeePlayer field, not the CanSeePlayer raycast
			// method, which only feeds activation below.
			if (dist < listenDistance && canSeePlayer) {
                // Once the player is within attackDistance, canChase turns false and nothing here
                // sets it back. The enemy then attacks in place even if the player backs off, and
                // listenDistance rises from its default 20 to 70.
                if (dist >attackDistance && canChase)
                {
                    chase();
                }
                else
                {
                    Debug.Log("cannot chase");
                    //stop moving
                    canChase = false;
				    Vector3 targetPosition = Player.position;
                    transform.parent.LookAt(targetPosition);
                    Myself.GetComponent<Animator>().Play(AttackPose);
                    canChase = false;
                    listenDistance = 70f;
                }
             
			}		


		}
		else 
		{
			if (!isDead)
			{
                if(patrol)
				    DoPatrol();

                if (CanSeePlayer())
                {
                    GotActive();
                }

                // These two tests reduce to dist being below the larger distance; with the
                // defaults of 10 and 20, any player within 20 units activates the enemy, seen or
                // not.
                if (dist < attackDistance  || dist < listenDistance)
                    GotActive();
                                
            }
            else
			{
                // A dead enemy with initialHit set stops patrolling, turns this transform toward
                // TargetPosition and moves at 5 along its parent's forward.
                if (initialHit)
                {
                    canChase = false;
                    isActive = false;
                    patrol = false;
                    transform.LookAt(TargetPosition.transform.position);
                    controller.SimpleMove(transform.parent.forward * 5f);
                }
            }
        }

    }


    /// <summary>
    /// Steps along the parent's facing at 1, moves the parent to 1.5 above the controller, then
    /// puts this object back at its own position, because moving the parent also carries this child
    /// along.
    /// </summary>
    void DoPatrol()
	{
        Debug.Log("in patrol");
        Myself.GetComponent<Animator>().Play(WalkPose);

        controller.SimpleMove(transform.parent.forward * 1f);
        Vector3 pos = transform.position;
        pos.y += 1.5f;
        transform.parent.position = pos;
        pos.y -= 1.5f;
        transform.position = pos;
        RotateTowards(wayPoints[index].transform.position);
		
		Vector3 target = wayPoints[index].transform.position;

        // The waypoint's own height is used for the parent's position, so only horizontal distance
        // counts toward the 0.5 threshold.
        if (Vector3.Distance(target, new Vector3(transform.parent.position.x, wayPoints[index].transform.position.y, transform.parent.position.z)) < 0.5f)
        {
            // Wraps around the list: with 3 waypoints, index 2 becomes 0.
            index = (index + 1) % wayPoints.Length;
            controller.SimpleMove(transform.parent.forward * 5f);

        }
       

    }

	public void GotActive()
	{
		// Has no effect after death, so a dead enemy cannot be reactivated.
		if (!isDead)
		{
			isActive = true;
			patrol = false;
		}
	}

	public void GotDeactive()
	{
		isActive = false;
	
	}

	void Die()
	{
		GotDeactive ();
		// isDead blocks all later activation and patrol, and the whole game object is destroyed 7
		// seconds after the Death state starts.
		isDead = true;
        Myself.GetComponent<Animator>().Play(Death);
        StartCoroutine(wait());

    }

	void chase()
	{
        Debug.Log("In chase");
        Myself.GetComponent<Animator>().Play(RunPose);
        controller.SimpleMove(transform.forward * chaseSpeed);
        Vector3 pos = transform.position;
        pos.y += 1.5f;
        transform.parent.position = pos;
        pos.y -= 1.5f;
        transform.position = pos;
        // Turning the parent also turns this child, so the next SimpleMove along transform.forward
        // heads toward the player.
        transform.parent.LookAt(Player.position);
		
	}

	void GoOutOfSight()
	{
	 
	}
		
	float GetDistance()
	{
		return Vector3.Distance (Player.position, transform.position);
	}
		
	public bool CanSeePlayer()
	{
		RaycastHit hit;
        // The ray is limited to 20 units and succeeds only when the first collider it hits carries
        // the Player tag, so any obstacle in between blocks sight.
        if (Physics.Raycast(transform.position, Player.transform.position - transform.position, out hit, 20))
        {
            if (hit.collider.tag == "Player")
            {
                return true;
            }
        }
        return false;
	}

	bool MoveTowards(Vector3 position)
	{
		Vector3 direction = position - transform.parent.position;
		direction.y = 0;
		// Returns true once within 0.5 units horizontally; otherwise it turns and steps, then
		// returns false.
		if (direction.magnitude < 0.5f) {

			return true;
		}
		transform.parent.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direction), 3 * Time.deltaTime);
		transform.parent.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
		Vector3 forward = transform.parent.TransformDirection(Vector3.forward);
		// The clamped dot product scales speed. Facing the target gives full chaseSpeed, 60
		// degrees off gives half, and 90 degrees or more gives none, so the enemy turns before it
		// moves.
		float dot = Vector3.Dot(forward, direction.normalized);
		dot = Mathf.Clamp01(dot);
		direction = forward * chaseSpeed * dot;
        controller.SimpleMove(direction);


        return false;
	}

	void RotateTowards(Vector3 position)
	{
		Vector3 direction = position - transform.parent.position;
		direction.y = 0;
		// Skips near-zero directions, because LookRotation of a zero vector is undefined. Slerping
		// by Time.deltaTime covers about a sixtieth of the remaining turn per frame at 60 fps.
		if (direction.magnitude < 0.01f)
			return;
		transform.parent.rotation = Quaternion.Slerp(transform.parent.rotation, Quaternion.LookRotation(direction),Time.deltaTime);
		transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
	}
		
    void OnAnimatorMoves()
    {
        if (navMeshAgent.desiredVelocity.magnitude > 3f)
        {
        }
        else if (navMeshAgent.desiredVelocity.magnitude > .2f)
        {
        }
    }

    IEnumerator wait()
    {
        yield return new WaitForSeconds(7f);
        Destroy(gameObject);

    }


}
