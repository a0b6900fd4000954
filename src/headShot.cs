/*
 * Turns the first bullet hit on this trigger into a headshot: it counts it, adds 50 coins, kills
 * the parent enemy and shows the headshot image.
 */
using UnityEngine;

public class headShot : MonoBehaviour
{
    public bool oneTimeShot;
    public GameObject headShotImg;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Bullet" && this.gameObject.GetComponentInParent<EnemyDamage>() && !oneTimeShot)
        {
            gameManager.instance.headshotcount += 1;
            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + 50);
            this.gameObject.GetComponentInParent<EnemyDamage>().CurrentHealth = 0;
            this.gameObject.GetComponentInParent<EnemyDamage>().dead();
            // Stops later bullets through the same trigger from scoring again.
            oneTimeShot = true;
            headShotImg.SetActive(true);

        }
    }
}
