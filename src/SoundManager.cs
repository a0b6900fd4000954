/*
 * Keeps the global listener volume in line with the saved "vol" preference each frame and shows
 * the matching pair of on/off buttons. Another script sets soundEffects to true to start a timed
 * sequence of six clips. soundBool keeps Update from starting that sequence again until it has
 * finished.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SoundManager : MonoBehaviour
{
    public GameObject btnOn;
    public GameObject BtnOff;
    public AudioClip[] _audioClips;
    public AudioSource _audioSource;
    [HideInInspector]
    public bool soundEffects;
    [HideInInspector]
    public bool soundBool;

    public static SoundManager Instance;
    void Awake()
    {
        Instance = this;
    }
    void Start()
    {
        soundEffects = false;
        soundBool = false;
    }

    // Update is called once per frame
    void Update()
    {
        // A stored 0, which is also the value read when the key is missing, means full volume; 1
        // means muted; any other value leaves the volume as it was.
        if (PlayerPrefs.GetInt("vol") == 0)
        {


            if (btnOn)
            {
                btnOn.SetActive(true);
                BtnOff.SetActive(false);
            }


            AudioListener.volume = 1;
        }
        else if (PlayerPrefs.GetInt("vol") == 1)
        {
            AudioListener.volume = 0;
            if (btnOn)
            {
                btnOn.SetActive(false);
                BtnOff.SetActive(true);
            }
        }

        if (soundEffects && !soundBool)
        {

            StartCoroutine(_sounds());

            soundBool = true;
        }
    }
    public void soundoff()
    {
        btnOn.SetActive(true);
        BtnOff.SetActive(false);
        PlayerPrefs.SetInt("vol", 0);

    }



    public void soundOn()
    {

        btnOn.SetActive(false);
        BtnOff.SetActive(true);
        PlayerPrefs.SetInt("vol", 1);


    }

    /// <summary>
    /// Plays clips 0 through 5 five seconds apart, so the array needs at least six entries and the
    /// run lasts 25 seconds before soundBool is cleared.
    /// </summary>
    public IEnumerator _sounds()
    {
        Debug.Log("inSound");
        _audioSource.PlayOneShot(_audioClips[0]);
        yield return new WaitForSeconds(5f);
        _audioSource.PlayOneShot(_audioClips[1]);
        yield return new WaitForSeconds(5f);
        _audioSource.PlayOneShot(_audioClips[2]);
        yield return new WaitForSeconds(5f);
        _audioSource.PlayOneShot(_audioClips[3]);
        yield return new WaitForSeconds(5f);
        _audioSource.PlayOneShot(_audioClips[4]);
        yield return new WaitForSeconds(5f);
        _audioSource.PlayOneShot(_audioClips[5]);
        soundBool = false;
    }

}
