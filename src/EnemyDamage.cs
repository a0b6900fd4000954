/*
 * Extends vp_DamageHandler with a static reference to the last instance awakened and a public dead
 * method that calls the base Die, but only while the game object still exists; Damage passes
 * straight to the base.
 */
using UnityEngine;

public class EnemyDamage : vp_DamageHandler
{
    public AnimatorClipInfo[] anim;
    public AnimatorClipInfo anima;
    private Animator _animator;
    public static EnemyDamage instance;
	bool DeathOnFallImpactThreshold;

  
    protected override void Awake()
    {

        base.Awake();
        instance = this;
        _animator = GetComponent<Animator>();
        


    }



    public override void Damage(vp_DamageInfo damageInfo)
    {

        base.Damage(damageInfo);


    }

    public void dead()
    {

        if (gameObject)
        {
            Die();
        }
  
    }

}
