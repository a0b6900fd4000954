/*
 * Moves this object back and forth between two patrol points by turning toward the current target
 * and stepping forward each frame. Reaching the first point sends it toward the second point. It
 * can also switch to an idle clip and disable this script. When lvl2 is set, it raises a level
 * alarm, which other code can read through the static instance and alarm_active.
 */
using UnityEngine;
using System.Collections;

public class PatrolBehavior1 : MonoBehaviour
{

    public static PatrolBehavior1 instance;
    public Transform[] patrolPoints;
    public float walkSpeed = 2.0f;
    public string walkOrRunAnim = "WalkForward";
    /// <summary>
    /// Index of the patrol point being walked to; it starts at 0, so the object heads for the first
    /// point.
    /// </summary>
    private int i;
    public string idle = "Idle1";
    public bool animation;
    public bool animator;
    public bool animation1;
    public bool lvl2;
    public GameObject lvl2Alrm;
    [HideInInspector]
    public  bool alarm_active;

    // Use this for initialization
    void Awake()
    {
        instance = this;
    }
    // Use this for initialization
    void Start()
    {
        
        alarm_active = false;
    }

    // Update is called once per frame
    void Update()
    {
        if(!animation)
        {
                GetComponent<Animation>().Play(walkOrRunAnim);
        }
        if (Vector3.Distance(patrolPoints[0].transform.position, transform.position) <= 1)
        {
            i = 1;
            if(animator){
                GetComponent<Animator>().SetBool("idle", true);
                GetComponent<PatrolBehavior1>().enabled = false;
            }
            if (animation1)
            {
                GetComponent<Animation>().Play(idle);
                GetComponent<PatrolBehavior1>().enabled = false;
            }
            if(lvl2){
                lvl2Alrm.SetActive(true);
                alarm_active = true;
            }               
        }


        if (Vector3.Distance(patrolPoints[1].transform.position, transform.position) <= 2)
        {
            i = 0;
        }

        Quaternion NavPatrol = Quaternion.LookRotation((patrolPoints[i].transform.position - transform.position).normalized);
        // The lerp factor is deltaTime times 50, so at 60 frames per second it is about 0.83 and
        // the turn nearly snaps to the target each frame.
        transform.rotation = Quaternion.Lerp(transform.rotation, NavPatrol, Time.deltaTime * 50f); 
        transform.position += transform.forward * Time.deltaTime * walkSpeed;
    }
    IEnumerator delay()
    {
        yield return new WaitForSeconds(3f);
    }
}
