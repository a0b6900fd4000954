/*
 * Runs a weapon shop for eight items, each with buy, equip, equipped and unequip UI objects at the
 * same index in four parallel arrays. Purchases and equip choices persist in PlayerPrefs as BuyN
 * and EquipN flags plus one weapon-named key per item. Start rebuilds the buttons from those flags
 * when the shop opens. Update refreshes a cached coin total each frame, and the buy methods check
 * that cache against a fixed price. WeaponSpecs swaps the spec picture and highlight for the
 * chosen item.
 */
using UnityEngine;
using UnityEngine.UI;

public class Store : MonoBehaviour
{
    private int havecoins;
    /// <summary>
    /// Indexed 0 to 7 by item; equip, Equipped and Unequip follow the same order, so each of these
    /// arrays needs at least eight entries.
    /// </summary>
    public GameObject[] buy;
    public GameObject[] equip;
    public GameObject[] Equipped;
    public GameObject[] Unequip;
    /// <summary>
    /// Highlight objects for the spec view; WeaponSpecs touches indices 0 to 8, so this array needs
    /// at least nine entries.
    /// </summary>
    public GameObject[] selectedImgs;
    /// <summary>
    /// Copy of the saved coin count, refreshed in Update and read by the buy methods.
    /// </summary>
    private int totalCoins;
    public GameObject gunSpec;
    public Sprite[] gunSpecImages;
    public GameObject  notEnoughCoinsImg;

    void Start()
    {
        // The spec panel always opens on the first item's picture.
        gunSpec.GetComponent<Image>().sprite = gunSpecImages[0];
        // Each block maps the saved flags to buttons. Bought but not equipped shows equip; bought
        // and equipped shows Equipped and Unequip. Not bought, including both keys missing and so
        // read as 0, leaves the scene's default layout.
        if (PlayerPrefs.GetInt("Buy0") == 1 && PlayerPrefs.GetInt("Equip0") == 0)

        {

            Equipped[0].SetActive(false);
            equip[0].SetActive(true);
            buy[0].SetActive(false);
        }
        else if (PlayerPrefs.GetInt("Buy0") == 1 && PlayerPrefs.GetInt("Equip0") == 1)

        {
            Equipped[0].SetActive(true);
            equip[0].SetActive(false);
            buy[0].SetActive(false);
            Unequip[0].SetActive(true);
        }


        Debug.Log(PlayerPrefs.GetInt("Buy1"));
        Debug.Log(PlayerPrefs.GetInt("Equip1"));
        if (PlayerPrefs.GetInt("Buy1") == 1 && PlayerPrefs.GetInt("Equip1") == 0)

        {
            Equipped[1].SetActive(false);
            equip[1].SetActive(true);
            buy[1].SetActive(false);
        }
        else if (PlayerPrefs.GetInt("Buy1") == 1 && PlayerPrefs.GetInt("Equip1") == 1)
        {
            Equipped[1].SetActive(true);
            equip[1].SetActive(false);
            buy[1].SetActive(false);
            Unequip[1].SetActive(true);

        }
        // From item 2 on, the bought-but-not-equipped branch only shows equip and hides buy,
        // leaving Equipped as it is in the scene.
        if (PlayerPrefs.GetInt("Buy2") == 1 && PlayerPrefs.GetInt("Equip2") == 0)

        {
            equip[2].SetActive(true);
            buy[2].SetActive(false);
        }
        else if (PlayerPrefs.GetInt("Buy2") == 1 && PlayerPrefs.GetInt("Equip2") == 1)
        {
            Equipped[2].SetActive(true);
            equip[2].SetActive(false);
            buy[2].SetActive(false);
            Unequip[2].SetActive(true);
        }
        if (PlayerPrefs.GetInt("Buy3") == 1 && PlayerPrefs.GetInt("Equip3") == 0)

        {
            equip[3].SetActive(true);
            buy[3].SetActive(false);
        }
        else if (PlayerPrefs.GetInt("Buy3") == 1 && PlayerPrefs.GetInt("Equip3") == 1)
        {
            Equipped[3].SetActive(true);
            equip[3].SetActive(false);
            buy[3].SetActive(false);
            Unequip[3].SetActive(true);
        }

        if (PlayerPrefs.GetInt("Buy4") == 1 && PlayerPrefs.GetInt("Equip4") == 0)

        {
            equip[4].SetActive(true);
            buy[4].SetActive(false);
        }
        else if (PlayerPrefs.GetInt("Buy4") == 1 && PlayerPrefs.GetInt("Equip4") == 1)
        {
            Equipped[4].SetActive(true);
            equip[4].SetActive(false);
            buy[4].SetActive(false);
            Unequip[4].SetActive(true);
        }
        if (PlayerPrefs.GetInt("Buy5") == 1 && PlayerPrefs.GetInt("Equip5") == 0)

        {
            equip[5].SetActive(true);
            buy[5].SetActive(false);

        }
        else if (PlayerPrefs.GetInt("Buy5") == 1 && PlayerPrefs.GetInt("Equip5") == 1)
        {
            Equipped[5].SetActive(true);
            equip[5].SetActive(false);
            buy[5].SetActive(false);
            Unequip[5].SetActive(true);
        }
        if (PlayerPrefs.GetInt("Buy6") == 1 && PlayerPrefs.GetInt("Equip6") == 0)

        {
            equip[6].SetActive(true);
            buy[6].SetActive(false);
        }
        else if (PlayerPrefs.GetInt("Buy6") == 1 && PlayerPrefs.GetInt("Equip6") == 1)
        {
            Equipped[6].SetActive(true);
            equip[6].SetActive(false);
            buy[6].SetActive(false);
            Unequip[6].SetActive(true);
        }
        if (PlayerPrefs.GetInt("Buy7") == 1 && PlayerPrefs.GetInt("Equip7") == 0)

        {
            equip[7].SetActive(true);
            buy[7].SetActive(false);
        }
        else if (PlayerPrefs.GetInt("Buy7") == 1 && PlayerPrefs.GetInt("Equip7") == 1)
        {
            Equipped[7].SetActive(true);
            equip[7].SetActive(false);
            buy[7].SetActive(false);
            Unequip[7].SetActive(true);
        }


    }

    // Update is called once per frame
    void Update()
    {

        Debug.Log(PlayerPrefs.GetInt("Equip1"));
        // Reading coins every frame means a purchase's deduction shows up in the next
        // affordability check.
        totalCoins = PlayerPrefs.GetInt("coins");

    }

    /// <summary>
    /// Item 0 costs 1100. The check uses totalCoins from the last Update, while the deduction
    /// re-reads the stored value; with 1500 coins saved, buying leaves 400. Without enough coins,
    /// only the warning image is shown and nothing is saved.
    /// </summary>
    public void buy0()
    {
        if (totalCoins >= 1100)
        {

            equip[0].SetActive(true);
            buy[0].SetActive(false);
            PlayerPrefs.SetInt("Buy0", 1);
            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 1100);
        }

        else
        {
            notEnoughCoinsImg.SetActive(true);
        }

    }
    /// <summary>
    /// Same flow as buy0, for item 1 at 8500 coins.
    /// </summary>
    public void buy1()
    {
        if (totalCoins >= 8500)
        {

            equip[1].SetActive(true);
            buy[1].SetActive(false);
            PlayerPrefs.SetInt("Buy1", 1);

            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 8500);
        }
        else
        {
            notEnoughCoinsImg.SetActive(true);
        }
    }
    /// <summary>
    /// Item 2 costs 2025; a total of exactly 2025 passes the &gt;= check and leaves 0.
    /// </summary>
    public void buy2()
    {

        if (totalCoins >= 2025)
        {
            equip[2].SetActive(true);
            buy[2].SetActive(false);
            PlayerPrefs.SetInt("Buy2", 1);

            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 2025);
        }
        else
        {
            notEnoughCoinsImg.SetActive(true);
        }
    }
    /// <summary>
    /// Item 3 costs 4520 and follows the buy0 flow.
    /// </summary>
    public void buy3()
    {
        if (totalCoins >= 4520)

        {
            equip[3].SetActive(true);
            buy[3].SetActive(false);
            PlayerPrefs.SetInt("Buy3", 1);

            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 4520);
        }
        else
        {
            notEnoughCoinsImg.SetActive(true);
        }
    }
    /// <summary>
    /// Item 4 at 5500 coins, same flow as buy0.
    /// </summary>
    public void buy4()
    {


        if (totalCoins >= 5500)
        {
            equip[4].SetActive(true);
            buy[4].SetActive(false);
            PlayerPrefs.SetInt("Buy4", 1);

            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 5500);
        }
        else
        {
            notEnoughCoinsImg.SetActive(true);
        }

    }
    /// <summary>
    /// Item 5 at 7000 coins.
    /// </summary>
    public void buy5()
    {

        if (totalCoins >= 7000)
        {
            equip[5].SetActive(true);
            buy[5].SetActive(false);
            PlayerPrefs.SetInt("Buy5", 1);

            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 7000);
        }
        else
        {
            notEnoughCoinsImg.SetActive(true);
        }
    }
    /// <summary>
    /// Item 6 at 3500 coins.
    /// </summary>
    public void buy6()
    {
        if (totalCoins >= 3500)
        {
            equip[6].SetActive(true);
            buy[6].SetActive(false);
            PlayerPrefs.SetInt("Buy6", 1);

            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 3500);
        }
        else
        {
            notEnoughCoinsImg.SetActive(true);
        }

    }
    /// <summary>
    /// Item 7 at 1000 coins.
    /// </summary>
    public void buy7()
    {

        if (totalCoins >= 1000)
        {
            equip[7].SetActive(true);
            buy[7].SetActive(false);
            PlayerPrefs.SetInt("Buy7", 1);

            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 1000);
        }
        else
        {
            notEnoughCoinsImg.SetActive(true);
        }
    }
    /// <summary>
    /// Marks item 0 as equipped. It hides buy and equip, shows Equipped and Unequip, and saves
    /// Equip0, which Start uses to restore the buttons, plus a second key named UZ. Equipping does
    /// not clear any other item's flags, so several items can be equipped together.
    /// </summary>
    public void Equip0()
    {

        Unequip[0].SetActive(true);
        equip[0].SetActive(false);
        buy[0].SetActive(false);
        Equipped[0].SetActive(true);
        PlayerPrefs.SetInt("Equip0", 1);
        PlayerPrefs.SetInt("UZ", 1);



    }
    /// <summary>
    /// Same pattern as Equip0 for item 1, setting Equip1 and AGU to 1.
    /// </summary>
    public void Equip1()
    {
        Unequip[1].SetActive(true);
        equip[1].SetActive(false);
        buy[1].SetActive(false);
        Equipped[1].SetActive(true);
        PlayerPrefs.SetInt("Equip1", 1);
        PlayerPrefs.SetInt("AGU", 1);

    }
    /// <summary>
    /// Item 2; its second key is UMG.
    /// </summary>
    public void Equip2()
    {
        Unequip[2].SetActive(true);
        equip[2].SetActive(false);
        buy[2].SetActive(false);
        Equipped[2].SetActive(true);
        PlayerPrefs.SetInt("Equip2", 1);
      
        PlayerPrefs.SetInt("UMG", 1);


    }
    /// <summary>
    /// Item 3; its second key is MachineGun.
    /// </summary>
    public void Equip3()
    {
        Unequip[3].SetActive(true);
        equip[3].SetActive(false);
        buy[3].SetActive(false);
        Equipped[3].SetActive(true);
        PlayerPrefs.SetInt("Equip3", 1);
        PlayerPrefs.SetInt("MachineGun", 1);

    }
    /// <summary>
    /// Item 4; its second key is HeavySniper.
    /// </summary>
    public void Equip4()
    {
        Unequip[4].SetActive(true);
        equip[4].SetActive(false);
        buy[4].SetActive(false);
        Equipped[4].SetActive(true);
        PlayerPrefs.SetInt("Equip4", 1);
        PlayerPrefs.SetInt("HeavySniper", 1);

    }
    /// <summary>
    /// Item 5; its second key is SC.
    /// </summary>
    public void Equip5()
    {
        Unequip[5].SetActive(true);
        equip[5].SetActive(false);
        buy[5].SetActive(false);
        Equipped[5].SetActive(true);
        PlayerPrefs.SetInt("Equip5", 1);
        PlayerPrefs.SetInt("SC", 1);

    }
    /// <summary>
    /// Item 6; its second key is SVDsniper.
    /// </summary>
    public void Equip6()
    {
        Unequip[6].SetActive(true);
        equip[6].SetActive(false);
        buy[6].SetActive(false);
        Equipped[6].SetActive(true);
        PlayerPrefs.SetInt("Equip6", 1);
        PlayerPrefs.SetInt("SVDsniper", 1);

    }
    /// <summary>
    /// Item 7; its second key is Grenade.
    /// </summary>
    public void Equip7()
    {
        Unequip[7].SetActive(true);
        equip[7].SetActive(false);
        buy[7].SetActive(false);
        Equipped[7].SetActive(true);
        PlayerPrefs.SetInt("Equip7", 1);
        PlayerPrefs.SetInt("Grenade", 1);

    }

    /// <summary>
    /// Reverses Equip0: shows equip again, hides Equipped and Unequip, and writes 0 to Equip0 and
    /// UZ. Buy0 stays 1, so Start shows the equip button next time.
    /// </summary>
    public void UnEquip0()
    {

        Unequip[0].SetActive(false);
        equip[0].SetActive(true);
        buy[0].SetActive(false);
        Equipped[0].SetActive(false);
        PlayerPrefs.SetInt("Equip0", 0);
        PlayerPrefs.SetInt("UZ", 0);
    }
    /// <summary>
    /// Reverses Equip1, writing 0 to Equip1 and AGU.
    /// </summary>
    public void UnEquip1()
    {
        Unequip[1].SetActive(false);
        equip[1].SetActive(true);
        buy[1].SetActive(false);
        Equipped[1].SetActive(false);
        PlayerPrefs.SetInt("Equip1", 0);
        PlayerPrefs.SetInt("AGU", 0);

    }
    /// <summary>
    /// Reverses Equip2, writing 0 to Equip2 and UMG.
    /// </summary>
    public void UnEquip2()
    {
        Unequip[2].SetActive(false);
        equip[2].SetActive(true);
        buy[2].SetActive(false);
        Equipped[2].SetActive(false);
        PlayerPrefs.SetInt("Equip2", 0);
        PlayerPrefs.SetInt("UMG", 0);


    }
    /// <summary>
    /// Reverses Equip3, writing 0 to Equip3 and MachineGun.
    /// </summary>
    public void UnEquip3()
    {
        Unequip[3].SetActive(false);
        equip[3].SetActive(true);
        buy[3].SetActive(false);
        Equipped[3].SetActive(false);
        PlayerPrefs.SetInt("Equip3", 0);
        PlayerPrefs.SetInt("MachineGun", 0);

    }
    /// <summary>
    /// Reverses Equip4, writing 0 to Equip4 and HeavySniper.
    /// </summary>
    public void UnEquip4()
    {
        Unequip[4].SetActive(false);
        equip[4].SetActive(true);
        buy[4].SetActive(false);
        Equipped[4].SetActive(false);
        PlayerPrefs.SetInt("Equip4", 0);
        PlayerPrefs.SetInt("HeavySniper", 0);

    }
    /// <summary>
    /// Reverses Equip5, writing 0 to Equip5 and SC.
    /// </summary>
    public void UnEquip5()
    {
        Unequip[5].SetActive(false);
        equip[5].SetActive(true);
        buy[5].SetActive(false);
        Equipped[5].SetActive(false);
        PlayerPrefs.SetInt("Equip5", 0);
        PlayerPrefs.SetInt("SC", 0);

    }
    /// <summary>
    /// Reverses Equip6, writing 0 to Equip6 and SVDsniper.
    /// </summary>
    public void UnEquip6()
    {
        Unequip[6].SetActive(false);
        equip[6].SetActive(true);
        buy[6].SetActive(false);
        Equipped[6].SetActive(false);
        PlayerPrefs.SetInt("Equip6", 0);
        PlayerPrefs.SetInt("SVDsniper", 0);

    }
    /// <summary>
    /// Reverses Equip7, writing 0 to Equip7 and Grenade.
    /// </summary>
    public void UnEquip7()
    {
        Unequip[7].SetActive(false);
        equip[7].SetActive(true);
        buy[7].SetActive(false);
        Equipped[7].SetActive(false);
        PlayerPrefs.SetInt("Equip7", 0);
        PlayerPrefs.SetInt("Grenade", 0);

    }

    /// <summary>
    /// Shows the spec sprite at imageNo and leaves only that highlight active. imageNo must be a
    /// valid index in both arrays; for imageNo 3, the loop turns off highlights 0, 1, 2 and 4
    /// through 8.
    /// </summary>
    public void WeaponSpecs(int imageNo)
    {
        gunSpec.GetComponent<Image>().sprite = gunSpecImages[imageNo];
        selectedImgs[imageNo].SetActive(true);
        for (int i = 0; i <= 8; i++)
        {
            if(i != imageNo)
            selectedImgs[i].SetActive(false);
        }

    }
}
