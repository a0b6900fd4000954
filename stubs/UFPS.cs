// Stand-in for UFPS (a Unity asset that is not to be had here): own code written from the calls in
// src/, with the player's inventory that receives "TryGiveUnitBank".
using System.Collections.Generic;
using UnityEngine;

public class vp_DamageHandler : MonoBehaviour
{
    public float CurrentHealth = 10;

    protected virtual void Awake()
    {
    }

    public virtual void Damage(vp_DamageInfo damageInfo)
    {
        CurrentHealth -= damageInfo.Damage;
        if (CurrentHealth <= 0)
            Die();
    }

    // Takes the object out of play.
    public virtual void Die()
    {
        gameObject.SetActive(false);
    }

    // The handler is on the collider's object or a parent.
    public static vp_DamageHandler GetDamageHandlerOfCollider(Collider col)
    {
        return col.gameObject.GetComponentInParent<vp_DamageHandler>();
    }
}

public class vp_DamageInfo
{
    public enum DamageType { Bullet }
    public enum DamageMode { DamageHandler }

    public float Damage;
    public Transform Source;
    public Transform OriginalSource;
    public DamageType Type;

    public vp_DamageInfo(float damage, Transform source, Transform originalSource, DamageType type)
    {
        Damage = damage;
        Source = source;
        OriginalSource = originalSource;
        Type = type;
    }
}

public class vp_ItemType : Object { }
public class vp_UnitBankType : vp_ItemType { }

public enum vp_TargetEventOptions { DontRequireReceiver = 1 }

public static class vp_TargetEventReturn<T1, T2, T3, R>
{
    static readonly Dictionary<(GameObject, string), System.Func<T1, T2, T3, R>> handlers = new Dictionary<(GameObject, string), System.Func<T1, T2, T3, R>>();

    public static void Register(GameObject target, string eventName, System.Func<T1, T2, T3, R> handler)
    {
        handlers[(target, eventName)] = handler;
    }

    // Calls the handler of that name on the target's object or its nearest parent that has one;
    // with none it returns default.
    public static R SendUpwards(Component target, string eventName, T1 arg1, T2 arg2, T3 arg3, vp_TargetEventOptions options)
    {
        for (Transform t = target.transform; t != null; t = t.parent)
        {
            if (handlers.TryGetValue((t.gameObject, eventName), out System.Func<T1, T2, T3, R> handler))
                return handler(arg1, arg2, arg3);
        }
        return default(R);
    }
}

// The player's inventory: keeps the units given per unit bank.
public class vp_Inventory : MonoBehaviour
{
    public Dictionary<vp_UnitBankType, int> UnitBanks = new Dictionary<vp_UnitBankType, int>();

    void Awake()
    {
        vp_TargetEventReturn<vp_UnitBankType, int, int, bool>.Register(gameObject, "TryGiveUnitBank", TryGiveUnitBank);
    }

    bool TryGiveUnitBank(vp_UnitBankType type, int amount, int id)
    {
        if (type == null)
            return false;
        UnitBanks.TryGetValue(type, out int units);
        UnitBanks[type] = units + amount;
        return true;
    }
}
