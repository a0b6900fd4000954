/*
 * Plays a one-shot sound on the camera and a shake animation on whichever result panel is showing,
 * and hides this object once its headshot or wave display has finished.
 */
using UnityEngine;

public class AnimationEvents : MonoBehaviour
{
    public GameObject cam;
    public AudioClip _AudioClip;
    public Animator winPanelAnim;
    public Animator LosePanelAnimator;
	public bool waveTwo;
	public bool waveThree;
	private bool waveThreeActivation;
    void Start()
    {
	}

    void Update()
    {
    }
    public void WinAnimation()
    {
        cam.GetComponent<AudioSource>().PlayOneShot(_AudioClip);

        // The win panel is checked first; if neither panel is active, only the sound plays.
        if (gameManager.instance.winpanel.activeInHierarchy)
        {
            winPanelAnim.Play("winPanelShake");
        }
        else if (gameManager.instance.losepanel.activeInHierarchy) {
            LosePanelAnimator.Play("winPanelShake");
        }
    }
	public void headShotImg()
	{
		this.gameObject.SetActive(false);
	}
	public void newWave()
	{
		this.gameObject.SetActive(false);
        // waveThreeActivation is set only by an earlier waveTwo call on this same instance, so the
        // wave-three branch needs both flags on one object.
        if (waveThree && waveThreeActivation) {
            Debug.Log("wave3");
        }
		if(waveTwo)
		{
			uimanager.instance.waveTwo.SetActive (true);
	        waveThreeActivation = true;
        }
	}

}
