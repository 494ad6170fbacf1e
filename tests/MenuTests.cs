/*
 * Covers the main menu and the panels it opens: the saved-data check on start, the sound toggles,
 * stats, ranks, reset, mode and map choice, options, shop, inventory, Facebook login and sharing,
 * scene changes and the idle camera sway. Tests seed PlayerPrefs before Start when the menu must
 * read them on load, and after Start when they check a later reload. Waits advance game time so
 * delayed loads and timed refreshes happen before the asserts.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void MenuStart_KeepsNewerData_RestoresToggles_ShowsRankCoinsAndMaps()
    {
        // Version 100 is not below the wipe threshold, so the seeded data survives the start.
        PlayerPrefs.SetInt("version", 100);
        PlayerPrefs.SetInt("toplam_puan", 2600);
        PlayerPrefs.SetInt("coin", 42);
        PlayerPrefs.SetString("b_music", "False");
        Start();
        Assert.Equal("Silver II", Text("txtRank"));
        Assert.Equal("rank 2", Get<Image>("imgRank").sprite.name);
        Assert.Equal("42", Text("txtCoin"));
        Assert.False(Get<AudioSource>("Main Camera").isPlaying);
        // Music off shows its button at alpha 0.25; effects, still on, stay at 0.5.
        Assert.Equal(0.25f, Get<Image>("music").color.a);
        Assert.Equal(0.5f, Get<Image>("fx").color.a);
        // The coin text is refreshed on a timer, so a balance written after start appears within a
        // second.
        PlayerPrefs.SetInt("coin", 50);
        Run("wait 1");
        Assert.Equal("50", Text("txtCoin"));
        Run("click Menu OnCasualClicked");
        // Two map names are listed in casual mode; MapItem#2 below is map 3 because map 2 has no
        // picture.
        Assert.Equal(new[] { "Forest", "Temple" }, Texts("Isim"));
    }

    [Fact]
    public void VersionCheck_WipesBelow100AndStamps110_KeepsFrom100()
    {
        // Below version 100 the saved data is wiped, so coins read 0, the version is stamped 110
        // and music plays by its default.
        PlayerPrefs.SetInt("version", 99);
        PlayerPrefs.SetInt("coin", 42);
        Start();
        Assert.Equal("0", Text("txtCoin"));
        Assert.Equal(110, PlayerPrefs.GetInt("version"));
        Assert.True(Get<AudioSource>("Main Camera").isPlaying);
    }

    [Fact]
    public void MusicAndEffectsButtons_FlipSaveAndStopMusic()
    {
        Start();
        // Each click flips one setting, saves it as the string True or False, and sets the
        // button's alpha.
        Run("click Menu OnMusicClicked", "click Menu OnFxClicked");
        Assert.Equal(0.25f, Get<Image>("music").color.a);
        Assert.Equal("False", PlayerPrefs.GetString("b_music"));
        Assert.Equal("False", PlayerPrefs.GetString("b_fx"));
        Assert.False(Get<AudioSource>("Main Camera").isPlaying);
        Run("click Menu OnMusicClicked");
        Assert.Equal(0.5f, Get<Image>("music").color.a);
        Assert.Equal("True", PlayerPrefs.GetString("b_music"));
        Assert.True(Get<AudioSource>("Main Camera").isPlaying);
    }

    [Fact]
    public void StatsPanel_ReloadsOnOpen()
    {
        Start();
        // The totals are written after start, so the panel must reload on open: 90 seconds shows
        // as 01:30, 450 / 3 games gives 150.00 and 450 / 90 seconds gives 5.00.
        PlayerPrefs.SetInt("toplam_puan", 450);
        PlayerPrefs.SetInt("toplam_oyun", 3);
        PlayerPrefs.SetInt("toplam_sure", 90);
        Run("click Menu OnStatsClicked");
        Assert.True(Active("PanelStats"));
        Assert.Equal(new[] { "450", "3", "01:30", "150.00", "5.00" },
            new[] { "txtTotalScore", "txtGames", "txtPlayTime", "txtAvgScore", "txtScoreTime" }.Select(Text));
        Run("click Menu OnStatsClose");
        Assert.False(Active("PanelStats"));
    }

    [Fact]
    public void RanksPanel_OpensAndCloses()
    {
        Start();
        // The same button opens and closes the panel.
        Run("click Menu OnRanksClicked");
        Assert.True(Active("PanelRanks"));
        Run("click Menu OnRanksClicked");
        Assert.False(Active("PanelRanks"));
    }

    [Fact]
    public void Reset_WipesSavedData()
    {
        PlayerPrefs.SetInt("version", 110);
        PlayerPrefs.SetInt("toplam_puan", 450);
        Start();
        // Reset clears the saved keys, so the stats reopen at 0 and the version key reads 0.
        Run("click Menu OnResetClicked", "click Menu OnStatsClicked");
        Assert.Equal("0", Text("txtTotalScore"));
        Assert.Equal(0, PlayerPrefs.GetInt("version"));
    }

    [Fact]
    public void SurfButton_ShowsLoadingThenLoadsGameInSurf()
    {
        Start();
        // Surf shows the loading panel first, then switches the mode and places the player at the
        // surf start.
        Run("click Menu OnSurfModeClicked");
        Assert.True(Active("PanelLoading"));
        Assert.Equal("Surf mode is loading, please wait.", Text("txtLoading"));
        Run("wait 0.1");
        Assert.Equal(OyunMode.Surf, GameState.OyunMode);
        Near(new Vector3(40, 11, 0), Position("Player"));
    }

    [Fact]
    public void CasualMap_ReachesItsStartPoint_EasyWidensBoxes()
    {
        Start();
        // The 0 passed to On_MapClicked picks the easy level, whose boxes get an X scale of 5.
        Run("click Menu OnCasualClicked", "click MapItem#2 On_MapClicked 0", "wait 0.2");
        // the second button is map 3: map 2 has no picture
        Near(new Vector3(-80, 1, 30), Position("Player"));
        Assert.Equal(new Vector3(5, 1, 20), Obj("H1Kutu1").transform.localScale);
        Assert.Equal(new Vector3(5, 1, 10), Obj("H1Kutu3").transform.localScale);
        Assert.True(Active("btnEasy"));
        Assert.False(Active("btnPro"));
    }

    [Fact]
    public void Options_GraphicsShadowsAntiAliasingSensitivity_Saved()
    {
        Start();
        Run("click Options GrafikAyarla Fantastic");
        Assert.Equal("Graphics settings changing, please wait.", Text("txtLoading"));
        // Two shadow toggles under Fantastic leave the label On; after switching to Fast it reads
        // Off, so the label follows the quality level, and one more toggle saves 1.
        Run("wait 0.1", "click Options On_GolgeClicked", "click Options On_GolgeClicked");
        Assert.Equal("Shadows On", Text("txtShadow"));
        Run("click Options GrafikAyarla Fast", "wait 0.1");
        Assert.False(Active("PanelLoading"));
        Assert.Equal(1, PlayerPrefs.GetInt("UnityGraphicsQuality"));
        // Only the chosen quality button is tinted with renkAktif; the others return to white.
        Assert.Equal(Get<OptionsManager>("Options").renkAktif, Get<Image>("ButtonFast").color);
        Assert.Equal(Color.white, Get<Image>("ButtonFantastic").color);
        Assert.Equal("Shadows Off", Text("txtShadow"));
        Run("click Options On_GolgeClicked");
        Assert.Equal(1, PlayerPrefs.GetInt("opt_golge"));
        // The anti-aliasing value is saved, and the button named after it, here 4, is tinted.
        Run("click Options On_OptionsAADegistir 4");
        Assert.Equal(4, PlayerPrefs.GetInt("opt_aa"));
        Assert.Equal(Get<OptionsManager>("Options").renkAktif, Get<Image>("4").color);
        // The slider value is read when On_SensivitySlider runs and shown with two decimals; reset
        // returns it to 1.00.
        Run("slide sldSensivity 2.5", "click Options On_SensivitySlider");
        Assert.Equal(2.5f, PlayerPrefs.GetFloat("opt_sens"));
        Assert.Equal("2.50", Text("txtSensivity"));
        Run("click Options On_SensivityResetClicked");
        Assert.Equal("1.00", Text("txtSensivity"));
    }

    [Fact]
    public void Shop_BuysWhatTheCoinsReach_RefusesTheRest()
    {
        PlayerPrefs.SetInt("version", 110);
        PlayerPrefs.SetInt("coin", 120);
        Start();
        // With 120 coins, items priced above the balance, such as the 250 one, get grey buttons.
        Run("click Shop On_PanelAcClicked");
        Assert.Equal(5, Count("ShopItem"));
        Assert.Equal(new[] { "100", "50", "250", "400", "150" }, Texts("txt_fiyat"));
        Assert.Equal(Color.gray, Get<Image>("btn_satinal#3").color);
        Assert.Equal(Color.white, Get<Image>("btn_satinal#1").color);
        // The first item costs 100, leaving 20, and its id 3 is appended after the free 0,1,2; a
        // second click on the owned item changes neither coins nor inventory.
        Run("click ShopItem#1 On_SatinalTiklandi");
        Assert.Equal(20, PlayerPrefs.GetInt("coin"));
        Assert.Equal("20", Text("txtShopCoin"));
        Assert.Equal("0,1,2,3", PlayerPrefs.GetString("inventory"));
        Run("click ShopItem#1 On_SatinalTiklandi");
        Assert.Equal(20, PlayerPrefs.GetInt("coin"));
        Assert.Equal("0,1,2,3", PlayerPrefs.GetString("inventory"));
        // The buttons are updated on the listed items alone, not on those the rebuilds destroyed.
        logs.Clear();
        // Each button update logs a line starting with b: , so the count of such lines must equal
        // the listed items.
        Run("click Shop ButonlariGuncelle");
        Assert.Equal(Count("ShopItem"), logs.Count(l => l.StartsWith("b: ")));
        Run("click Shop On_InventoryClicked");
        Assert.True(Active("PanelInventory"));
        Assert.False(Active("PanelShop"));
    }

    [Fact]
    public void Inventory_SelectsActiveKnife_SellsTwiceFromOnePanel()
    {
        PlayerPrefs.SetInt("version", 110);
        PlayerPrefs.SetString("inventory", "0,1,2,3,5");
        Start();
        Run("click Shop On_InventoryClicked");
        Assert.Equal("items: 5", Text("txtTotalItem"));
        // The fourth item is knife 3: selecting it saves it as active and tints it with
        // SeciliColor.
        Run("click InventoryItem#4 On_InventoryItemClicked");
        Assert.Equal(3, PlayerPrefs.GetInt("aktifbicak"));
        Assert.Equal(Get<InventoryItem>("InventoryItem#4").SeciliColor, Get<Image>("InventoryItem#4").color);
        // A sale pays half the price: knife 3, priced 100, gives 50.
        Run("click InventoryItem#4 ItemSat");
        Assert.Equal("0,1,2,5", PlayerPrefs.GetString("inventory"));
        Assert.Equal(50, PlayerPrefs.GetInt("coin"));
        // The list is rebuilt after a sale, so the same fourth slot now holds knife 5, priced 250,
        // which adds 125.
        Run("click InventoryItem#4 ItemSat");
        Assert.Equal("0,1,2", PlayerPrefs.GetString("inventory"));
        Assert.Equal(175, PlayerPrefs.GetInt("coin"));
        Assert.Equal("items: 3", Text("txtTotalItem"));
        Run("click Shop On_PanelInventoryKapatClicked");
        Assert.False(Active("PanelInventory"));
    }

    [Fact]
    public void FacebookLoginAndLogout_NameAndButton()
    {
        Start();
        // After the wait the login shows the account name, here the user name of the system, and
        // the logout sprite.
        Run("click FacebookManager On_BtnFacebookTiklandi", "wait 1");
        Assert.Equal(System.Environment.UserName, Text("txtIsim"));
        Assert.Equal("facebook logout", Get<Image>("btnFacebook").sprite.name);
        // The profile picture as a download on the network would have kept it.
        GameState.avatarSprite = Sprite.Create(null, new Rect(0, 0, 1, 1), Vector2.zero);
        Run("click FacebookManager On_BtnFacebookTiklandi", "wait 0.3");
        Assert.Equal("Player", Text("txtIsim"));
        Assert.Equal("facebook login", Get<Image>("btnFacebook").sprite.name);
        // The signed-out name stays after the menu is loaded again, and the next login does not
        // show the old picture.
        Run("load kutuac", "load mainmenu");
        Assert.Equal("Player", Text("txtIsim"));
        Run("click FacebookManager On_BtnFacebookTiklandi");
        Assert.Equal("avatar default", Get<Image>("avatar").sprite.name);
    }

    [Fact]
    public void ShareScreenshotToFacebook_UploadsAndSharesThePhotoAsALink()
    {
        Start();
        // Sharing waits behind the loading panel while the screenshot is saved; the file starts
        // with 0x89, the first byte of the PNG signature, and the shared link carries its file
        // URI.
        Run("click FacebookManager On_BtnFacebookTiklandi", "wait 1", "click FacebookManager ShareScreenshotFacebook", "wait 0.1");
        Assert.True(Active("PanelLoading"));
        Assert.Equal("Uploading screenshot, please wait.", Text("txtLoading"));
        Run("wait 1.5");
        Assert.False(Active("PanelLoading"));
        string photo = Path.Combine(Application.persistentDataPath, "fb_photo_1.png");
        Assert.Equal(0x89, File.ReadAllBytes(photo)[0]);
        Assert.Contains(logs, l => l.StartsWith("FB ShareLink") && l.Contains(new System.Uri(photo).AbsoluteUri));
    }

    [Fact]
    public void ExitShareAndLoadScene()
    {
        Start();
        // OnShareClicked logs shared; LoadScene opens the case scene, whose close button returns
        // to the menu, where exit sets the engine's quit flag.
        Run("click Menu OnShareClicked", "click Menu LoadScene kutuac");
        Assert.Contains("shared", logs);
        Assert.NotNull(Obj("KutuAcManager"));
        Run("click KutuAcManager On_BtnClose", "click Menu OnExitClicked");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void MenuCamera_SwaysOneWayThenBack()
    {
        Start();
        // The camera yaw reaches about 10 degrees in 10 seconds and returns to 0 in the next 10;
        // Euler angles wrap, so a value above 180 is read as negative.
        Run("wait 9.98");
        Assert.InRange(Obj("Main Camera").transform.eulerAngles.y, 9.9f, 10f);
        Run("wait 10");
        float y = Obj("Main Camera").transform.eulerAngles.y;
        Assert.InRange(y > 180 ? y - 360 : y, -0.1f, 0.1f);
    }
}
