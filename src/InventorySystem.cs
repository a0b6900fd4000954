/*
 * Grants the player unit banks at scene start according to purchase flags saved in PlayerPrefs,
 * sending the TryGiveUnitBank event upward from the player's collider for each one. Each flag maps
 * to a fixed slot of m_Item, so the array must hold eight entries in that order. TryGiveTo, called
 * directly or through function, grants all eight slots without checking any flag. Every grant
 * sends the same Amount and ID.
 */
using UnityEngine;



[System.Serializable]
public class InventorySystem : MonoBehaviour
{
	public int totalWeaponsToAdd;
	[HideInInspector]
	public Collider PlayerCol;
	public int ID;
	/// <summary>
	/// The same Amount and ID go with every item granted, whichever slot it comes from.
	/// </summary>
	public int Amount;

	[System.Serializable]
	public class ItemSection
	{
		public vp_ItemType Type;
	}
	[SerializeField]
	protected ItemSection[] m_Item;
	
	void Awake()
	{
		PlayerCol = UFPS_EnemyAI.instnce.player.GetComponent<Collider>();
	}
	// Use this for initialization
	void Start()
	{
		// Each flag is checked on its own, so several purchases each send a grant. A flag that is
		// not 1, including one never saved (which reads as 0), sends nothing.
		if (PlayerPrefs.GetInt("AGU") == 1)
		{
			// The as cast gives null when the slot's type is not a unit bank type.
			// DontRequireReceiver lets the event go out even if nothing up the hierarchy handles
			// it.
			vp_TargetEventReturn<vp_UnitBankType, int, int, bool>.SendUpwards(
				PlayerCol, "TryGiveUnitBank", m_Item[1].Type as vp_UnitBankType, Amount, ID, vp_TargetEventOptions.DontRequireReceiver);
		}
		if (PlayerPrefs.GetInt("SC") == 1)
		{
		    vp_TargetEventReturn<vp_UnitBankType, int, int, bool>.SendUpwards(
				PlayerCol, "TryGiveUnitBank", m_Item[6].Type as vp_UnitBankType, Amount, ID, vp_TargetEventOptions.DontRequireReceiver);
		}
		if (PlayerPrefs.GetInt("HeavySniper") == 1)
		{
			vp_TargetEventReturn<vp_UnitBankType, int, int, bool>.SendUpwards(
				PlayerCol, "TryGiveUnitBank", m_Item[5].Type as vp_UnitBankType, Amount, ID, vp_TargetEventOptions.DontRequireReceiver);
		}
		if (PlayerPrefs.GetInt("MachineGun") == 1)
		{
			vp_TargetEventReturn<vp_UnitBankType, int, int, bool>.SendUpwards(
				PlayerCol, "TryGiveUnitBank", m_Item[4].Type as vp_UnitBankType, Amount, ID, vp_TargetEventOptions.DontRequireReceiver);
		}
		if (PlayerPrefs.GetInt("SVDsniper") == 1)
		{
			vp_TargetEventReturn<vp_UnitBankType, int, int, bool>.SendUpwards(
				PlayerCol, "TryGiveUnitBank", m_Item[7].Type as vp_UnitBankType, Amount, ID, vp_TargetEventOptions.DontRequireReceiver);
		}
		if (PlayerPrefs.GetInt("UMG") == 1)
		{
			vp_TargetEventReturn<vp_UnitBankType, int, int, bool>.SendUpwards(
				PlayerCol, "TryGiveUnitBank", m_Item[3].Type as vp_UnitBankType, Amount, ID, vp_TargetEventOptions.DontRequireReceiver);
		}
		if (PlayerPrefs.GetInt("UZ") == 1)
		{
			vp_TargetEventReturn<vp_UnitBankType, int, int, bool>.SendUpwards(
				PlayerCol, "TryGiveUnitBank", m_Item[2].Type as vp_UnitBankType, Amount, ID, vp_TargetEventOptions.DontRequireReceiver);
		}
		if (PlayerPrefs.GetInt("Grenade") == 1)
		{
			vp_TargetEventReturn<vp_UnitBankType, int, int, bool>.SendUpwards(
				PlayerCol, "TryGiveUnitBank", m_Item[0].Type as vp_UnitBankType, Amount, ID, vp_TargetEventOptions.DontRequireReceiver);
		}
	}


	// Update is called once per frame
	void Update()
	{
	}

	public void function()
	{
		// Hands the player's collider to TryGiveTo, which grants every slot.
		TryGiveTo(UFPS_EnemyAI.instnce.player.GetComponent<Collider>());
	}

	public void TryGiveTo(Collider col)
	{

		// Sends slots 0 to 7 in index order to the player collider from UFPS_EnemyAI.instnce with
		// no PlayerPrefs check, so m_Item needs all eight entries here as well.
		vp_TargetEventReturn<vp_UnitBankType, int, int, bool>.SendUpwards(
				UFPS_EnemyAI.instnce.player.GetComponent<Collider>(), "TryGiveUnitBank", m_Item[0].Type as vp_UnitBankType, Amount, ID, vp_TargetEventOptions.DontRequireReceiver);
		vp_TargetEventReturn<vp_UnitBankType, int, int, bool>.SendUpwards(
				UFPS_EnemyAI.instnce.player.GetComponent<Collider>(), "TryGiveUnitBank", m_Item[1].Type as vp_UnitBankType, Amount, ID, vp_TargetEventOptions.DontRequireReceiver);
		vp_TargetEventReturn<vp_UnitBankType, int, int, bool>.SendUpwards(
				UFPS_EnemyAI.instnce.player.GetComponent<Collider>(), "TryGiveUnitBank", m_Item[2].Type as vp_UnitBankType, Amount, ID, vp_TargetEventOptions.DontRequireReceiver);
		vp_TargetEventReturn<vp_UnitBankType, int, int, bool>.SendUpwards(
				UFPS_EnemyAI.instnce.player.GetComponent<Collider>(), "TryGiveUnitBank", m_Item[3].Type as vp_UnitBankType, Amount, ID, vp_TargetEventOptions.DontRequireReceiver);
		vp_TargetEventReturn<vp_UnitBankType, int, int, bool>.SendUpwards(
				UFPS_EnemyAI.instnce.player.GetComponent<Collider>(), "TryGiveUnitBank", m_Item[4].Type as vp_UnitBankType, Amount, ID, vp_TargetEventOptions.DontRequireReceiver);
		vp_TargetEventReturn<vp_UnitBankType, int, int, bool>.SendUpwards(
				UFPS_EnemyAI.instnce.player.GetComponent<Collider>(), "TryGiveUnitBank", m_Item[5].Type as vp_UnitBankType, Amount, ID, vp_TargetEventOptions.DontRequireReceiver);
		vp_TargetEventReturn<vp_UnitBankType, int, int, bool>.SendUpwards(
				UFPS_EnemyAI.instnce.player.GetComponent<Collider>(), "TryGiveUnitBank", m_Item[6].Type as vp_UnitBankType, Amount, ID, vp_TargetEventOptions.DontRequireReceiver);
		vp_TargetEventReturn<vp_UnitBankType, int, int, bool>.SendUpwards(
				UFPS_EnemyAI.instnce.player.GetComponent<Collider>(), "TryGiveUnitBank", m_Item[7].Type as vp_UnitBankType, Amount, ID, vp_TargetEventOptions.DontRequireReceiver);
	}
}
