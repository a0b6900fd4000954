/*
 * Plays its audio clip on start and, in scenes 4, 7, 9 and 10, gives the fence objects the fenc
 * material every frame.
 */
using UnityEngine;

public class CategoryConversion : MonoBehaviour
{
	public GameObject[] fence;
	public Material fenc;
	private bool oneTime;
	public AudioSource _audioSource;
	public AudioClip _audioClip;


	int i;
	// Use this for initialization
	void Start ()
	{
		i = 0;
		oneTime = true;
		if (Application.loadedLevel == 4 || Application.loadedLevel == 7 || Application.loadedLevel == 9
		    || Application.loadedLevel == 10)
        {
	        // The fences are found once, by tag, and only in those scenes; Update reuses this
	        // array.
	        fence = GameObject.FindGameObjectsWithTag("Fence");
        }
		_audioSource.clip = _audioClip;
		_audioSource.Play();
    }

    void Update()
    {
        if (Application.loadedLevel == 4 || Application.loadedLevel == 7 || Application.loadedLevel == 9
            || Application.loadedLevel == 10)
        {
            i = 0;
            // Writes entries 0 through 68 each frame, so the material is put back even if
            // something else changes it.
            while (i != 69)
            {
                fence[i].GetComponent<Renderer>().material = fenc;
                i++;
            }
        }
    }
}
