/*
 * Moves an enemy with a CharacterController toward a target point. It runs while farther than one
 * unit; within one unit it switches to a firing pose, looks at the player and flashes the muzzle
 * and blood-screen objects. Its behaviour comes from an int read from PlayerPrefs under "state"
 * every frame: 0 leaves it idle and 1 makes it chase. A frame timer that wraps about every 0.8
 * seconds paces the muzzle flash. A ground check feeds the fall speed that becomes the vertical
 * part of each move.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(CharacterController))]
public class Enemy : MonoBehaviour
{

    /// <summary>
    /// Set in Start, so with several enemies it holds whichever one started last.
    /// </summary>
    public static Enemy instance;
    public float damg = 0.1f;
    public float GravityMult = 1;
    public float Slip = 10;
    public float Speed = 3;
    /// <summary>
    /// Vertical speed, negative while falling; it is written into moveDirection.y on each chasing
    /// frame.
    /// </summary>
    private float fallvelocity;
    public float chaseRange;
    public float ShootRange;
    public Transform Myself;
    public AudioClip[] footstepSound;
    public GameObject target;
	public Vector3 targetPosition;
    public int timethink;
    bool Runpose;
    [HideInInspector]
    public int state;
    private CharacterController characterController;
	public GameObject PatrolScriptDisable;
	RaycastHit hit;
	private float dist;
    public GameObject player;
    public GameObject muzzle;
    public GameObject BloodScreen;
    public float delay1;
    /// <summary>
    /// Counts up to the first value at or past 0.8 seconds, then resets to 0 on the next frame.
    /// This repeating cycle is what muzzleActive measures against.
    /// </summary>
    private float daltaTime;
    private float delay;

    bool stop = true;
    public string RunPose = "Run";
    public string RunFirePose = string.Empty;
    public string IdlePose = string.Empty;
    public float DistanceToGround = 0.1f;
    public bool canSeePlayer;
    Vector3 moveDirection;
    private bool isGrounded;

    void Start()
    {
        canSeePlayer = false;
        delay = 0.06f;
        state = 0;
		instance = this;

        if (Myself == null)
        {
            Myself = gameObject.transform;
        }
        characterController = GetComponent<CharacterController>();
        // PlayQueued starts IdlePose only after any animation already playing has ended.
        Myself.GetComponent<Animation>().PlayQueued(IdlePose);
    }

    void Update()
    {
        if (daltaTime < 0.8f)
        {
            daltaTime += Time.deltaTime;
        }
        else
        {
            daltaTime = 0;
        }
        Runpose = true;

		targetPosition = target.transform.position;
        dist = Vector3.Distance(transform.position, player.transform.position);

		// The field is overwritten from PlayerPrefs every frame, so enemy behaviour changes
		// through the saved "state" key, not by setting this field.
		state = PlayerPrefs.GetInt("state");

        switch (state)
        {
            case 0:

                break;
            case 1:
                
                      
                        Vector3 tPosition = (targetPosition - transform.position).normalized;
                        // The Lerp factor Time.deltaTime * Slip smooths turning: with Slip 10 at
                        // 60 fps, each frame covers about a sixth of the way to the new direction.
                        moveDirection = Vector3.Lerp(moveDirection, tPosition, Time.deltaTime * Slip);
                        // Both branches include exactly 1 unit and this one is tested first, so
                        // the enemy keeps running until it is strictly closer than 1.
                        if (Vector3.Distance(targetPosition, transform.position) >= 1f)
                        {
                            transform.LookAt(targetPosition);
                            Myself.GetComponent<Animation>().Play(RunPose, PlayMode.StopAll);
                           

                        }
                        else if (Vector3.Distance(targetPosition, transform.position) <= 1f)
                        {
                            transform.LookAt(player.transform.position);
                            Myself.GetComponent<Animation>().Play(RunFirePose, PlayMode.StopAll);

                            muzzleActive();


                            if (canSeePlayer)
                            {

                                Debug.Log("playerSighted");

                            }

                            
                        }

                        // Gravity only enters movement in state 1; in state 0 the enemy does not
                        // move at all, even when it is in the air.
                        moveDirection.y = fallvelocity;
                        characterController.Move(moveDirection * Speed * Time.deltaTime);
                    
                
                break;
        }
        
        // Off the ground fallvelocity grows by 90 * GravityMult per second; on it, it is cleared.
        isGrounded = GroundChecking();
        if (!isGrounded)
        {
            fallvelocity -= 90 * GravityMult * Time.deltaTime;
        }
        else
        {
            fallvelocity = 0;
        }
    }
    public bool GroundChecking()
    {

        // Without a Collider the check returns false, so the fall speed keeps growing.
        if (GetComponent<Collider>())
        {
            if (characterController.isGrounded)
            {

                return true;
            }
            RaycastHit hit;
            // Casts straight down from the collider's centre, reaching DistanceToGround plus 0.1,
            // and counts ground in that reach even when the controller's flag is false.
            if (Physics.Raycast(GetComponent<Collider>().bounds.center, -Vector3.up, out hit, DistanceToGround + 0.1f))
            {

                return true;
            }

        }
        return false;
    }

    private void muzzleActive()
    {
        // With the 0.8-second cycle, the muzzle shows for the first 0.06 seconds, about 4 frames
        // at 60 fps. This method only ever switches BloodScreen on.
        if (daltaTime < delay)
        {
            muzzle.SetActive(true);
            BloodScreen.SetActive(true);
        }
        else
            muzzle.SetActive(false);

    }
    /// <summary>
    /// Waits delay1 seconds, then stops RunPose and cross-fades to RunFirePose over 0.3 seconds.
    /// </summary>
    IEnumerator waitLatency(float delay1)
    {

        yield return new WaitForSeconds(delay1);

        Myself.GetComponent<Animation>().Stop(RunPose);
        Myself.GetComponent<Animation>().CrossFade(RunFirePose, 0.3f);
    }
}
