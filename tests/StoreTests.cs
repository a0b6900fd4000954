using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StoreTests
{
    static GameObject[] Objs(int count, bool active)
    {
        return Enumerable.Range(0, count).Select(i => { GameObject go = new GameObject("slot" + i); go.SetActive(active); return go; }).ToArray();
    }

    [Fact]
    public void Buy0NeedsItsFullPrice()
    {
        PlayerPrefs.DeleteAll();
        Store s = new GameObject("storePanel").AddComponent<Store>();
        s.buy = Objs(8, true);
        s.equip = Objs(8, false);
        s.Equipped = Objs(8, false);
        s.Unequip = Objs(8, false);
        s.selectedImgs = Objs(9, false);
        s.gunSpec = new GameObject("gunSpec");
        s.gunSpec.AddComponent<Image>();
        s.gunSpecImages = new[] { new Sprite() };
        s.notEnoughCoinsImg = Objs(1, false)[0];
        PlayerPrefs.SetInt("coins", 1099);
        Engine.Frame();
        s.buy0();
        Assert.True(s.notEnoughCoinsImg.activeSelf);
        PlayerPrefs.SetInt("coins", 1500);
        Engine.Frame();
        s.buy0();
        Assert.Equal(1, PlayerPrefs.GetInt("Buy0"));
        Assert.Equal(400, PlayerPrefs.GetInt("coins"));
        Assert.True(s.equip[0].activeSelf && !s.buy[0].activeSelf);
    }
}
