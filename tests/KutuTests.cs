/*
 * Drives the case-opening scene: each test seeds the BP balance in PlayerPrefs, opens the case
 * through KutuAcManager, and checks the charge, the reward and the UI before and after the scroll
 * animation reports its end. OpenWith builds the scene itself so the catalogue's odds can be
 * overwritten after loading, which pins the draw to one outcome.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class KutuTests : GameTest
{
    // The case scene with a catalogue whose weights leave one outcome.
    void OpenWith(int coin, float knifeSplit, int[] knifeWeights, int[] bpWeights)
    {
        PlayerPrefs.SetInt("coin", coin);
        // Loading directly rather than through Start lets the odds on ItemBilgi be written before
        // Engine.Frame runs the scene and the click opens the case.
        Engine.SceneBuilder = Scenes.Build;
        Engine.LoadSceneNow("kutuac");
        ItemBilgi items = Get<ItemBilgi>("ItemBilgi");
        items.KutuBicakOlasilik = knifeSplit;
        items.Kuru1Olasilik = knifeWeights;
        items.KutuBpOlasilik = bpWeights;
        Engine.Frame();
        Run("click KutuAcManager KutuAc");
    }

    [Fact]
    public void OpenCase_WinsAKnife_ShowsItWhenTheScrollEnds()
    {
        // A split of 1 sends the draw to knives, and index 6 is the only weighted knife: the
        // scroll holds 50 items, the case costs 5 of the 12 BP, and 6 is saved after the free
        // items 0,1,2.
        OpenWith(12, 1f, new[] { 0, 0, 0, 0, 0, 0, 1, 0 }, new[] { 1, 0, 0, 0 });
        Assert.Equal(50, Count("KutuItem"));
        Assert.Equal(7, PlayerPrefs.GetInt("coin"));
        Assert.Equal("0,1,2,6", PlayerPrefs.GetString("inventory"));
        Assert.False(Active("BtnKutuAc"));
        Assert.Contains("oynat", Get<Animator>("PanelKutuAnim").triggers);
        Run("click PanelKutuAnim AnimasyonBitti");
        Assert.True(Active("PanelBicakSahne"));
        Assert.Equal("Marble Fade", Text("txtIsim"));
        Assert.Equal("Karambit", Text("txtIsimBase"));
        Assert.True(Active("Karambit"));
        Assert.False(Active("M9 Bayonet"));
        Assert.Equal(new[] { "handle 6 Marble Fade", "blade 6 Marble Fade" }, Get<MeshRenderer>("Karambit").materials.Select(m => m.name));
        Assert.True(Active("BtnKutuAc"));
    }

    [Fact]
    public void OpenCase_WinsBp_CoinTextUpdatesWhenTheScrollEnds()
    {
        // A split of 0 sends the draw to the BP table, whose weighted entry pays 25: 12 - 5 + 25 =
        // 32 is saved at once, while txtCoin shows it only after the animation ends.
        OpenWith(12, 0f, new[] { 0, 0, 0, 1, 0, 0, 0, 0 }, new[] { 0, 0, 1, 0 });
        Assert.Equal(7 + 25, PlayerPrefs.GetInt("coin"));
        Assert.Equal("", PlayerPrefs.GetString("inventory"));
        Run("click PanelKutuAnim AnimasyonBitti");
        Assert.Equal("32", Text("txtCoin"));
        Assert.False(Active("PanelBicakSahne"));
    }

    [Fact]
    public void OpenCase_UnderFiveBp_TakesNothingAndGreysTheButton_CloseGoesToMenu()
    {
        // At 4 BP, below the 5 BP price, the click charges nothing and greys the button.
        PlayerPrefs.SetInt("coin", 4);
        Start("kutuac");
        Run("click KutuAcManager KutuAc");
        Assert.Equal(4, PlayerPrefs.GetInt("coin"));
        Assert.Equal(Color.gray, Get<Image>("BtnKutuAc").color);
        Assert.Equal("5 BP", Text("txtKutuAc"));
        Run("click KutuAcManager On_BtnClose");
        Assert.NotNull(Obj("Menu"));
    }
}
