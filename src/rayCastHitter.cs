using UnityEngine;

/// <summary>
/// Casts a ray along this object's forward every frame; playerDetect is true while the first
/// collider it hits is the player's.
/// </summary>
public class rayCastHitter : MonoBehaviour
{
    public bool playerDetect;

    void Update()
    {
        RaycastHit hit;
        playerDetect = Physics.Raycast(transform.position, transform.forward, out hit, Mathf.Infinity) && hit.collider.tag == "Player";
    }
}
