/*
 * Destroys its own game object ten seconds after Start begins the coroutine.
 */
using UnityEngine;
using System.Collections;

public class DestroyRagDoll : MonoBehaviour {

	// Use this for initialization
	void Start () {
        StartCoroutine(destroy());
	}

    public IEnumerator destroy()
    {
        yield return new WaitForSeconds(10);
        Destroy(gameObject);
    }
}
