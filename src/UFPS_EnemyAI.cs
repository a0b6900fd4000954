/*
 * Drives an enemy guard through three states, chosen each frame from the shared "state" preference
 * and the patrol flag. Idle plays an idle clip, and patrol walks between two points. Shoot moves
 * to one of two cover points, faces the player and alternates between the covers on timers.
 * OnShootStart fires only when a child rayCastHitter reports the player; it then applies one point
 * of bullet damage through the player's damage handler, flashes the muzzle object and plays the
 * shot clip.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UFPS_EnemyAI : MonoBehaviour
{
	public enum AiStates
	{
		idle,
		patrol,
		shoot
	}
	public bool patrol;
	public AiStates state;
	public GameObject[] patrolPoints;
	public GameObject[] EnemyCoverPoint;
	public float walkSpeed;
	/// <summary>
	/// i indexes patrolPoints and j indexes EnemyCoverPoint; both start at 0.
	/// </summary>
	int i;
	int j;
	int damg;
	public vp_DamageInfo.DamageMode DamageMode = vp_DamageInfo.DamageMode.DamageHandler;
	Animator _animator;
	public string walkAnim;
	public string RunAnim;
	public string ShootAnim;
	public string IdleAnim;
	public string CrwlAnim;
	public bool WalkBool;
	public bool RunBool;
	public GameObject player;
    RaycastHit hit;
	bool damagWait;
	public GameObject muzzle;
	/// <summary>
	/// Set again after arriving at cover, so the next move toward cover picks a run or crawl clip
	/// once rather than every frame.
	/// </summary>
	bool RunOrCrwl = true;

	protected Collider m_TargetCollider;

	// reference to target's transform
	protected Transform m_TargetTransform;

	// reference to target's damage handler
	protected static vp_DamageHandler m_TargetDHandler;
	[HideInInspector]
	public AudioSource _audioSource;
	public AudioClip _audioClip;

	public static UFPS_EnemyAI instnce = null;

    private void Awake()
    {
		instnce = this;
    }
    void Start()
	{

		_audioSource = GetComponent<AudioSource>();

		// Clearing the key makes GetInt return 0, so guards start in patrol or idle until other
		// code stores 1.
		PlayerPrefs.DeleteKey("state");
        m_TargetCollider = player.GetComponent<Collider>();
        m_TargetTransform = player.transform;
		damagWait = false;
		i = 0;
        j = 0;
        damg = 0;
		_animator = gameObject.GetComponent<Animator>();
		RunOrCrwl = true;
	}

	// Update is called once per frame

	void Update()
	{
		Debug.Log(PlayerPrefs.GetInt("state"));
		// A value of 1 forces shoot, and 0 picks patrol or idle by the patrol flag; any other
		// value keeps the current state.
		if (PlayerPrefs.GetInt("state") == 1)
		{
			state = AiStates.shoot;
		}

		if (patrol && PlayerPrefs.GetInt("state") == 0)
		{
			state = AiStates.patrol;
		}
		else if (!patrol && PlayerPrefs.GetInt("state") == 0)
		{
			state = AiStates.idle;
		}

		switch (state)
		{
			case AiStates.idle:
				_animator.Play(IdleAnim);
				break;
			case AiStates.patrol:
				if (WalkBool)
				{
					_animator.Play(walkAnim);
				}
				else if (RunBool)
				{
					_animator.Play(RunAnim);
				}
				// Reaching point 1 sets the target back to 0 and reaching point 0 sets it to 1, so
				// the guard walks a loop between the two.
				if (Vector3.Distance(patrolPoints[1].transform.position, transform.position) <= 1)
				{
					i = 0;
				}
				if (Vector3.Distance(patrolPoints[0].transform.position, transform.position) <= 1)
				{
					i = 1;
				}
				Quaternion NavPatrol = Quaternion.LookRotation((patrolPoints[i].transform.position - transform.position).normalized);
				transform.rotation = Quaternion.Lerp(transform.rotation, NavPatrol, Time.deltaTime * 50f);
				transform.position += transform.forward * Time.deltaTime * walkSpeed;
				break;
			case AiStates.shoot:

				// While farther than 1 unit from the chosen cover, the guard turns toward it and
				// steps forward at walkSpeed.
				if (Vector3.Distance(EnemyCoverPoint[j].transform.position, transform.position) >= 1)
				{

					if (RunOrCrwl)
					{
						crawlOrRunTOPoint();
						RunOrCrwl = false;
					}
					Quaternion NavAngle = Quaternion.LookRotation((EnemyCoverPoint[j].transform.position - transform.position).normalized);
					transform.rotation = Quaternion.Lerp(transform.rotation, NavAngle, Time.deltaTime * 50f);
					transform.position += transform.forward * Time.deltaTime * walkSpeed;
				}

				if (Vector3.Distance(EnemyCoverPoint[j].transform.position, transform.position) <= 1)
				{
					_animator.Play(ShootAnim);
					Quaternion ShootAngle = Quaternion.LookRotation((player.transform.position - transform.position).normalized);
					transform.rotation = Quaternion.Lerp(transform.rotation, ShootAngle, Time.deltaTime * 50f);
					RunOrCrwl = true;
					// At cover 0, j switches to cover 1 after 10 s; at cover 1, back to cover 0
					// after 7 s. Only one switch is queued at a time while the guard stays there.
					if (Vector3.Distance(EnemyCoverPoint[0].transform.position, transform.position) <= 1 && !IsInvoking("wait1"))
					{
						Invoke("wait1", 10f);
					}
					if (Vector3.Distance(EnemyCoverPoint[1].transform.position, transform.position) <= 1 && !IsInvoking("wait"))
					{
						Invoke("wait", 7f);
					}
				}

				break;
		}
	}

	public void crawlOrRunTOPoint()
	{
		// Integer Range excludes the upper bound, so this returns 1 or 2 and each clip is picked
		// about half the time.
		int crwl = UnityEngine.Random.Range(1, 3);
		if (crwl == 2)
		{
			_animator.Play(CrwlAnim);
		}
		else
			_animator.Play(RunAnim);
	}
	void wait()
	{
		j = 0;
	}
	void wait1()
	{
		j = 1;
	}



	public void OnShootStart()
	{


		if (gameObject.GetComponentInChildren<rayCastHitter>().playerDetect)
		{
			TryDamage();
			muzzle.SetActive(true);
			Invoke("muzlOff", 0.01f);
			for (int i = 0; i < 4; i++)
			{
				// Four PlayOneShot calls in the same frame play the clip four times over each
				// other.
				_audioSource.PlayOneShot(_audioClip);
			}
		}
	}
	private void damagDelay()
	{

		damagWait = true;




	}
	public void TryDamage()
	{
		// store the target damage handler
		m_TargetDHandler = vp_DamageHandler.GetDamageHandlerOfCollider(m_TargetCollider);

		// try to damage the target
		m_TargetDHandler.Damage(new vp_DamageInfo(1f, transform, transform, vp_DamageInfo.DamageType.Bullet));
   }
   private void muzlOff()
{
	muzzle.SetActive(false);
}
    IEnumerator damagewait()
	{
		yield return new WaitForSeconds(0.5f);
		TryDamage();
		StopAllCoroutines();
	}

}
