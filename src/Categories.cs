/*
 * Shows one of three terrain objects when the scene wakes, based on the category flag the menu
 * saved in PlayerPrefs.
 */
using UnityEngine;

public class Categories : MonoBehaviour
{
	public GameObject[] _terrains;

	// Use this for initialization
	void Start ()
    {
	    
	}

    void Awake()
    {
        // The flags are tested in this order and the first one equal to 1 wins. Night reuses
        // terrain 0, as forest does. With no flag set, every terrain keeps its scene state.
        if (PlayerPrefs.GetInt("forest") == 1)
        {
            _terrains[0].SetActive(true);
            _terrains[1].SetActive(false);
            _terrains[2].SetActive(false);
        }
        else if (PlayerPrefs.GetInt("desert") == 1)
        {
            _terrains[1].SetActive(true);
            _terrains[0].SetActive(false);
            _terrains[2].SetActive(false);
        }
        else if (PlayerPrefs.GetInt("snow") == 1)
        {
            _terrains[0].SetActive(false);
            _terrains[1].SetActive(false);
            _terrains[2].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("night") == 1)
        {
            _terrains[0].SetActive(true);
            _terrains[1].SetActive(false);
            _terrains[2].SetActive(false);
        }
    }

}
