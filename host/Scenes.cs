// The game's scenes, built in code with the objects that the scripts find by name and the fields
// that Unity's inspector would set. Art is a blank placeholder: a sprite, material or texture with
// just a name.
using System;
using System.Linq;
using Facebook.Unity.Example;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;

public static class Scenes
{
    /// <summary>
    /// An unknown name returns false. Each -tests2 scene builds the plain scene first and then adds
    /// its test objects. This is why MainMenu and Game return their central script, and why the
    /// lookups by name in MainMenuTests and GameTests find what the plain scene made.
    /// </summary>
    public static bool Build(string name)
    {
        switch (name)
        {
            case "mainmenu": MainMenu(); return true;
            case "mainmenu-tests2": MainMenuTests(MainMenu()); return true;
            case "game": Game(); return true;
            case "game-tests2": GameTests(Game()); return true;
            case "kutuac": KutuAc(); return true;
        }
        return false;
    }

    // ---- helpers ----

    static GameObject Obj(string name, Transform parent = null, bool ui = true)
    {
        // Objects on the canvas keep the default ui true. World objects (cameras, player, boxes,
        // markers, knife models) pass false.
        GameObject go = new GameObject(name, ui);
        // worldPositionStays is false, so the child keeps its local values. Box and Marker set
        // position after this, as a world position.
        if (parent != null) go.transform.SetParent(parent, false);
        return go;
    }
    /// <summary>
    /// Each call makes a new object, so every component added this way sits alone on an object of
    /// the given name.
    /// </summary>
    static T Add<T>(string name, Transform parent = null) where T : Component { return Obj(name, parent).AddComponent<T>(); }
    static Text Txt(string name, Transform parent, string text = "")
    {
        Text t = Add<Text>(name, parent);
        t.text = text;
        return t;
    }
    static GameObject Prefab(string name)
    {
        GameObject go = Obj(name);
        // This flag is set only on the templates handed to scripts as items: MapItem, ShopItem,
        // InventoryItem, the BicakResim knife and KutuItem.
        go.prefab = true;
        return go;
    }
    static Sprite Spr(string name) { return new Sprite(name); }
    /// <summary>
    /// Names run from "name 0" to "name n-1", so Sprites("rank", 19) gives "rank 0" through "rank
    /// 18".
    /// </summary>
    static Sprite[] Sprites(string name, int n) { return Enumerable.Range(0, n).Select(i => Spr(name + " " + i)).ToArray(); }
    static Material Mat(string name) { return new Material(name); }
    static MeshRenderer Renderer(GameObject go)
    {
        MeshRenderer r = go.AddComponent<MeshRenderer>();
        // Every knife model gets two slots, with the handle material at index 0 and the blade
        // material at index 1.
        r.materials = new[] { Mat("handle"), Mat("blade") };
        return r;
    }
    static GameObject[] KnifeModels(ItemBilgi items, Transform parent)
    {
        // There is one model per name in IsimlerBaseTekil, in that order, each made a world child
        // of the given parent. With the catalogue below, that is three models: M9 Bayonet,
        // Karambit and Watch.
        return items.IsimlerBaseTekil.Select(m => { GameObject go = Obj(m, parent, false); Renderer(go); return go; }).ToArray();
    }
    static GameObject Box(string name, Vector3 center, Vector3 size, Transform parent = null)
    {
        GameObject go = Obj(name, parent, false);
        go.transform.position = center;
        // The size goes into localScale, and the collider keeps its own defaults. For example,
        // Platform with centre z 6 and depth 16 spans z -2 to 14, and its top sits at y 0.
        go.transform.localScale = size;
        go.AddComponent<BoxCollider>();
        return go;
    }
    static GameObject ScoreBox(string name, Vector3 center, Vector3 size, Transform parent = null)
    {
        GameObject go = Box(name, center, size, parent);
        // Every score box gets the same SkorCarpani of 10.
        go.AddComponent<ScoreCollision>().SkorCarpani = 10;
        return go;
    }
    static Transform Marker(string name, Transform parent, Vector3 position)
    {
        GameObject go = Obj(name, parent, false);
        go.transform.position = position;
        // Markers get a MeshRenderer with no materials assigned.
        go.AddComponent<MeshRenderer>();
        return go.transform;
    }

    // The knife catalogue: one piece of data that each scene uses.
    static ItemBilgi Catalogue()
    {
        // All seven per-item arrays below have eight entries, where index i describes the same
        // knife: IsimlerBase, Isimler, Fiyatlar, Materials, MaterialsSap, Resimler and
        // Kuru1Olasilik. For example, index 5 is M9 Bayonet, Tiger Tooth, price 250, weight 10.
        // Entries 0 to 2 have price 0 and weight 0. The Kuru1Olasilik weights sum to 100.
        ItemBilgi b = Add<ItemBilgi>("ItemBilgi");
        b.IsimlerBaseTekil = new[] { "M9 Bayonet", "Karambit", "Watch" };
        b.IsimlerBase = new[] { "M9 Bayonet", "Karambit", "Watch", "M9 Bayonet", "Karambit", "M9 Bayonet", "Karambit", "Watch" };
        b.Isimler = new[] { "Vanilla", "Vanilla", "Classic", "Fade", "Doppler", "Tiger Tooth", "Marble Fade", "Gold" };
        b.Fiyatlar = new[] { 0, 0, 0, 100, 50, 250, 400, 150 };
        // The index is part of each name, so the two Vanilla entries still get distinct materials,
        // "blade 0 Vanilla" and "blade 1 Vanilla".
        b.Materials = b.Isimler.Select((n, i) => Mat("blade " + i + " " + n)).ToArray();
        b.MaterialsSap = b.Isimler.Select((n, i) => Mat("handle " + i + " " + n)).ToArray();
        b.Resimler = b.Isimler.Select((n, i) => Spr("knife " + i + " " + n)).ToArray();
        b.Kuru1Olasilik = new[] { 0, 0, 0, 30, 30, 10, 5, 25 };
        // The three Kutu arrays are parallel with four entries each. For example, 25 goes with
        // weight 15 and sprite "bp 2". The weights sum to 100.
        b.KutuBpler = new[] { 5, 10, 25, 100 };
        b.KutuBpOlasilik = new[] { 50, 30, 15, 5 };
        b.KutuBpResimler = Sprites("bp", 4);
        b.KutuRareResim = Spr("rare");
        b.KutuBicakOlasilik = 0.3f;
        return b;
    }

    static LoadingManager Loading(Transform canvas)
    {
        // The manager sits at the root, while its panel and text sit under the canvas passed in.
        LoadingManager l = Add<LoadingManager>("LoadingManager");
        l.PanelLoading = Obj("PanelLoading", canvas);
        l.txtLoading = Txt("txtLoading", l.PanelLoading.transform);
        return l;
    }

    // ---- mainmenu ----

    static MainMenuScript MainMenu()
    {
        GameObject cam = Obj("Main Camera", null, false);
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        cam.AddComponent<AudioSource>();
        cam.AddComponent<RotateMenuCamera>();

        Transform canvas = Add<Canvas>("Canvas").transform;
        RankResimGosterici rank = Add<Image>("imgRank", canvas).gameObject.AddComponent<RankResimGosterici>();
        // There are 19 rank sprites, the same count the game scene gives its score board.
        rank.replaceImages = Sprites("rank", 19);
        Txt("txtRank", canvas);
        Text txtCoin = Txt("txtCoin", canvas);
        Add<Image>("music", canvas);
        Add<Image>("fx", canvas);
        GameObject stats = Obj("PanelStats", canvas);
        // These five texts are children of PanelStats, and only the panel is handed to the menu.
        foreach (string t in new[] { "txtTotalScore", "txtGames", "txtPlayTime", "txtAvgScore", "txtScoreTime" }) Txt(t, stats.transform);
        GameObject ranks = Obj("PanelRanks", canvas);

        GameObject maps = Obj("PanelCasualMaps", canvas);
        GameObject mapsContent = Obj("CasualMapsContent", maps.transform);
        // This child sits in the content panel before the menu has added anything to it.
        Obj("MapItemOrnek", mapsContent.transform);
        HaritaBilgi harita = Add<HaritaBilgi>("HaritaBilgi");
        harita.Isımler = new[] { "Forest", "Canyon", "Temple" };
        // This is parallel to Isımler, with Canyon at index 1 having a null picture. The field
        // name keeps its dotless ı.
        harita.Resimler = new[] { Spr("map Forest"), null, Spr("map Temple") };
        GameObject mapPrefab = Prefab("MapItem");
        mapPrefab.AddComponent<Image>();
        MapItem mi = mapPrefab.AddComponent<MapItem>();
        mi.Isim = Txt("Isim", mapPrefab.transform);
        mi.Resim = Add<Image>("Resim", mapPrefab.transform);

        // Before the shop: the menu's version check may wipe the prefs the shop's Start writes.
        MainMenuScript menu = Add<MainMenuScript>("Menu");
        menu.txtCoin = txtCoin;
        menu.m_ranksPanel = ranks;
        menu.PanelStats = stats;
        menu.pnlCasualMaps = maps;
        menu.pnlCasualMapsContent = mapsContent;
        menu.pnlCasualMapItem = mapPrefab;
        menu.haritaBilgi = harita;

        // The scene's one catalogue is created here, after the menu, and passed on to the shop and
        // inventory. MainMenuTests later finds it by name.
        ItemBilgi items = Catalogue();
        Loading(canvas);
        Options(canvas);
        Facebook(canvas);
        ShopAndInventory(canvas, items);
        return menu;
    }

    static void Options(Transform canvas)
    {
        OptionsManager o = Add<OptionsManager>("Options");
        o.PanelOptions = Obj("PanelOptions", canvas);
        Transform p = o.PanelOptions.transform;
        o.PanelGraphcsButtons = Obj("PanelGraphicsButtons", p);
        // There is one button per QualitySettings.names entry, named "Button" plus that name.
        foreach (string q in QualitySettings.names) Add<Image>("Button" + q, o.PanelGraphcsButtons.transform);
        o.PanelAAButtons = Obj("PanelAAButtons", p);
        // The anti-aliasing buttons are named by their value alone: 0, 2, 4 and 8.
        foreach (string aa in new[] { "0", "2", "4", "8" }) Add<Image>(aa, o.PanelAAButtons.transform);
        o.renkAktif = new Color(0.2f, 0.8f, 0.2f);
        o.renkPasif = Color.white;
        o.imgBtnShadow = Add<Image>("btnShadow", p);
        o.txtBtnShadow = Txt("txtShadow", o.imgBtnShadow.transform);
        o.txtSensivity = Txt("txtSensivity", p);
        o.sldSensivitySlider = Add<Slider>("sldSensivity", p);
    }

    static void Facebook(Transform canvas)
    {
        GameObject go = Obj("FacebookManager", null, false);
        FacebookManager fb = go.AddComponent<FacebookManager>();
        go.AddComponent<ScreenshotManager>();
        fb.avatar = Add<Image>("avatar", canvas);
        fb.avatarOrjinal = Spr("avatar default");
        // The avatar image starts out showing the default sprite kept in avatarOrjinal.
        fb.avatar.sprite = fb.avatarOrjinal;
        fb.spr_login = Spr("facebook login");
        fb.spr_logout = Spr("facebook logout");
        fb.btn_fblogin = Add<Image>("btnFacebook", canvas);
        fb.txtIsim = Txt("txtIsim", canvas, "Player");
    }

    static void ShopAndInventory(Transform canvas, ItemBilgi items)
    {
        GameObject shopItem = Prefab("ShopItem");
        shopItem.AddComponent<Image>();
        ShopItem si = shopItem.AddComponent<ShopItem>();
        si.ItemBilgi = items;
        si.BicakResim = Add<Image>("BicakResim", shopItem.transform);
        si.txt_fiyat = Txt("txt_fiyat", shopItem.transform);
        si.txt_isimbase = Txt("txt_isimbase", shopItem.transform);
        si.txt_isim = Txt("txt_isim", shopItem.transform);
        si.btn_satinal_bg = Add<Image>("btn_satinal", shopItem.transform);

        GameObject invItem = Prefab("InventoryItem");
        invItem.AddComponent<Image>().color = new Color(0.3f, 0.3f, 0.3f);
        InventoryItem ii = invItem.AddComponent<InventoryItem>();
        ii.ItemBilgi = items;
        // Both fields, differing only in case, get the same catalogue.
        ii.itemBilgi = items;
        ii.SeciliColor = new Color(1f, 0.6f, 0f);
        ii.BicakResim = Add<Image>("BicakResim", invItem.transform);
        ii.txt_isimbase = Txt("txt_isimbase", invItem.transform);
        ii.txt_isim = Txt("txt_isim", invItem.transform);
        ii.txt_fiyatSat = Txt("txt_fiyatSat", invItem.transform);
        ii.btnSat = Obj("btnSat", invItem.transform);

        GameObject panelShop = Obj("PanelShop", canvas);
        GameObject shopContent = Obj("ShopContent", panelShop.transform);
        Text shopCoin = Txt("txtShopCoin", panelShop.transform);
        GameObject panelInv = Obj("PanelInventory", canvas);
        GameObject invContent = Obj("InventoryContent", panelInv.transform);
        Text invCount = Txt("txtTotalItem", panelInv.transform);
        Text invCoin = Txt("txtInventoryCoin", panelInv.transform);

        GameObject shop = Obj("Shop");
        // Both managers share one Shop object and point at each other through sm.inv and
        // im.shopManager. MainMenuTests finds the ShopManager there by the object's name.
        InventoryManager im = shop.AddComponent<InventoryManager>();
        ShopManager sm = shop.AddComponent<ShopManager>();
        sm.ShopContent = shopContent;
        sm.ShopItem = shopItem;
        sm.ItemBilgi = items;
        sm.PanelShop = panelShop;
        sm.txt_Coin = shopCoin;
        sm.inv = im;
        // The inventory starts as an empty list, not null.
        im.inventory_idler = new System.Collections.Generic.List<int>();
        im.PanelInventory = panelInv;
        im.PanelInventoryContent = invContent;
        im.InventoryItem = invItem;
        im.ItemBilgi = items;
        im.shopManager = sm;
        im.txtTotalItem = invCount;
        im.txtCoin = invCoin;
    }

    static void MainMenuTests(MainMenuScript menu)
    {
        Add<DebugLogHandler>("DebugLogHandler").debugStyle = new GUIStyle();
        Add<DebugPuan>("DebugPuan");
        // Found by name, this is the Shop object ShopAndInventory made. It exists because Build
        // runs MainMenu first.
        Add<InventoryShopDebug>("InventoryShopDebug").sm = GameObject.Find("Shop").GetComponent<ShopManager>();

        ItemBilgi items = GameObject.Find("ItemBilgi").GetComponent<ItemBilgi>();
        // This knife template carries a SkinnedMeshRenderer and its own three models as children,
        // with the catalogue set on its controller.
        GameObject knife = Prefab("BicakResim");
        knife.AddComponent<SkinnedMeshRenderer>();
        KnifeController kc = knife.AddComponent<KnifeController>();
        kc.ItemBilgi = items;
        kc.Modeller = KnifeModels(items, knife.transform);
        BicakResimManager brm = Add<BicakResimManager>("BicakResimManager");
        brm.BicakResim = knife;
        brm.ItemBilgi = items;

        Add<AccessTokenMenu>("AccessTokenMenu");
        Add<AppEvents>("AppEvents");
        Add<AppLinks>("AppLinks");
    }

    // ---- kutuac ----

    static void KutuAc()
    {
        GameObject cam = Obj("Main Camera", null, false);
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        ItemBilgi items = Catalogue();
        Transform canvas = Add<Canvas>("Canvas").transform;

        GameObject kutuItem = Prefab("KutuItem");
        kutuItem.AddComponent<Image>();
        KutuItem ki = kutuItem.AddComponent<KutuItem>();
        ki.BicakResim = Add<Image>("BicakResim", kutuItem.transform);
        ki.txt_isimbase = Txt("txt_isimbase", kutuItem.transform);
        ki.txt_isim = Txt("txt_isim", kutuItem.transform);

        // The knife scene object holds the models, its own Animator and the panel texts. The box
        // manager below reaches it through bicakSahne.
        KutuBicakSahneManager sahne = Add<KutuBicakSahneManager>("KutuBicakSahne");
        sahne.ItemBilgi = items;
        sahne.Modeller = KnifeModels(items, sahne.transform);
        sahne.KutuAcAnimator = sahne.gameObject.AddComponent<Animator>();
        sahne.panelBicakSahne = Obj("PanelBicakSahne", canvas);
        sahne.txtIsim = Txt("txtIsim", sahne.panelBicakSahne.transform);
        sahne.txtIsimBase = Txt("txtIsimBase", sahne.panelBicakSahne.transform);

        KutuAcManager m = Add<KutuAcManager>("KutuAcManager");
        m.ItemBilgi = items;
        m.KutuItem = kutuItem;
        m.bicakSahne = sahne;
        m.PanelKutuAc = Obj("PanelKutuAc", canvas);
        m.PanelKutuAnim = Obj("PanelKutuAnim", m.PanelKutuAc.transform);
        // The box panel carries both the Animator and KutuAnimasyonBittiKontrol on the same
        // object. The item content is a child of that panel.
        m.KutuKaydirAnimator = m.PanelKutuAnim.AddComponent<Animator>();
        m.PanelKutuAnim.AddComponent<KutuAnimasyonBittiKontrol>();
        m.KutuAcContent = Obj("KutuAcContent", m.PanelKutuAnim.transform);
        m.BtnKutuAc = Add<Image>("BtnKutuAc", m.PanelKutuAc.transform).gameObject;
        m.BtnKutuAcText = Txt("txtKutuAc", m.BtnKutuAc.transform, "OPEN");
        m.AudioKutuAc = m.gameObject.AddComponent<AudioSource>();
        m.txt_coin = Txt("txtCoin", m.PanelKutuAc.transform);
        // The box price is 5, set directly rather than taken from the catalogue.
        m.KutuFiyat = 5;
    }

    // ---- game ----

    static GameManager Game()
    {
        ItemBilgi items = Catalogue();
        Transform canvas = Add<Canvas>("Canvas").transform;

        // The player: mass 5 makes a jump 6 m/s up, about 9.7 m at full ground speed.
        GameObject player = Obj("Player", null, false);
        player.tag = "Player";
        player.transform.position = new Vector3(0, 1, 0);
        player.AddComponent<Rigidbody>().mass = 5f;
        player.AddComponent<CapsuleCollider>();
        RigidbodyFirstPersonController rfpc = player.AddComponent<RigidbodyFirstPersonController>();
        player.AddComponent<AudioSource>();
        PlayerAudioControl audio = player.AddComponent<PlayerAudioControl>();
        player.AddComponent<PlayerDownControl>();
        GameObject cam = Obj("Main Camera", player.transform, false);
        cam.tag = "MainCamera";
        // The player starts at y 1, so the camera is 0.6 higher, at world y 1.6.
        cam.transform.localPosition = new Vector3(0, 0.6f, 0);
        rfpc.cam = cam.AddComponent<Camera>();
        AudioSource music = cam.AddComponent<AudioSource>();
        rfpc.TextSpeed = Txt("txtSpeed", canvas);
        rfpc.TextBunny = Txt("txtBunny", canvas);
        rfpc.TextBunnyDelta = Txt("txtBunnyDelta", canvas);
        rfpc.TextInputX = Txt("txtInputX", canvas);
        // The knife is a child of the camera, with the controller, its Animator and the three
        // models all on or under that one object.
        KnifeController knife = Add<KnifeController>("Knife", cam.transform);
        knife.ItemBilgi = items;
        knife.PlayerAnimator = knife.gameObject.AddComponent<Animator>();
        knife.Modeller = KnifeModels(items, knife.transform);

        // The level: a start platform, score boxes a jump apart, a jump pad, the level end, and
        // the floor below them.
        ScoreBox("Platform", new Vector3(0, -0.5f, 6), new Vector3(4, 1, 16));
        // All course boxes are 4 wide with tops at y 0, and each is 2 from the next along z. Kutu1
        // spans 16 to 24, Kutu2 26 to 34, the jump pad 36 to 44 and LevelSonu 46 to 56. The
        // floor's top is at y -3.
        ScoreBox("Kutu1", new Vector3(0, -0.5f, 20), new Vector3(4, 1, 8));
        ScoreBox("Kutu2", new Vector3(0, -0.5f, 30), new Vector3(4, 1, 8));
        Box("JumpPad", new Vector3(0, -0.5f, 40), new Vector3(4, 1, 8)).AddComponent<JumpForce>();
        Box("LevelSonu", new Vector3(0, -0.5f, 51), new Vector3(4, 1, 10)).AddComponent<LevelSonu>().EkPuan = 100;
        Box("Zemin", new Vector3(0, -3.5f, 0), new Vector3(500, 1, 500)).tag = "zemin";
        // The surf platform's top is at y 10 and it spans z -5 to 25. Its start marker below is at
        // y 11, one unit above it.
        ScoreBox("SurfPlatform", new Vector3(40, 9.5f, 10), new Vector3(4, 1, 30));
        ScoreBox("ShowcasePlatform", new Vector3(-40, -0.5f, 0), new Vector3(10, 1, 10));

        // A casual map: its boxes, one of them a group of two.
        Transform harita1 = Obj("Harita1", null, false).transform;
        // This map repeats the course's first three boxes at x -80. Its markers at z 0, 20 and 30
        // stand over H1Kutu1, H1Kutu2 and H1Kutu3.
        ScoreBox("H1Kutu1", new Vector3(-80, -0.5f, 6), new Vector3(4, 1, 16), harita1);
        // H1Kutu2 and H1Kutu3 are grandchildren of harita1 through this group. gm.Kutular holds
        // only harita1.
        Transform grup = Obj("H1Grup", harita1, false).transform;
        ScoreBox("H1Kutu2", new Vector3(-80, -0.5f, 20), new Vector3(4, 1, 8), grup);
        ScoreBox("H1Kutu3", new Vector3(-80, -0.5f, 30), new Vector3(4, 1, 8), grup);

        Transform baslangiclar = Obj("Baslangiclar", null, false).transform;
        HaritaBilgi harita = Add<HaritaBilgi>("HaritaBilgi");
        harita.Baslangiclar = new[]
        {
            Marker("Harita1Baslangic", baslangiclar, new Vector3(-80, 1, 0)),
            Marker("Harita2Baslangic", baslangiclar, new Vector3(-80, 1, 20)),
            Marker("Harita3Baslangic", baslangiclar, new Vector3(-80, 1, 30)),
        };

        Light light = Add<Light>("Directional Light");
        Text txtScore = Txt("txtScore", canvas, "0");
        Text txtTime = Txt("txtTime", canvas);

        GameObject board = Obj("PanelScoreBoard", canvas);
        RectTransform ranked = (RectTransform)Obj("PanelRankedEndGame", canvas).transform;
        GameObject newRank = Obj("PanelNewRank", canvas);

        GameObject gmo = Obj("GameManager", null, false);
        GameManager gm = gmo.AddComponent<GameManager>();
        TimeManager tm = gmo.AddComponent<TimeManager>();
        ScoreManager scm = gmo.AddComponent<ScoreManager>();
        ScoreBoardManager sb = gmo.AddComponent<ScoreBoardManager>();
        tm.UITextTime = txtTime;
        scm.UITextScore = txtScore;
        sb.m_ScoreBoard = board;
        sb.m_score = Txt("txtBoardScore", board.transform);
        sb.m_hiscore = Txt("txtBoardBest", board.transform);
        sb.m_time = Txt("txtBoardTime", board.transform);
        sb.m_rankImage = Add<Image>("imgBoardRank", board.transform);
        sb.m_bestbackground = Add<Image>("imgBoardBest", board.transform);
        sb.background = (RectTransform)Obj("BoardBackground", board.transform).transform;
        // The board's background starts at 300 by 107.
        sb.background.sizeDelta = new Vector2(300, 107);
        sb.replaceImages = Sprites("rank", 19);
        sb.m_rankText = Txt("txtBoardRank", board.transform);
        sb.txtCoin = Txt("txtBoardCoin", board.transform);
        sb.txtCoinTotal = Txt("txtBoardCoinTotal", board.transform);
        sb.TextRankedScore = Txt("txtRankedScore", ranked);
        sb.TextRankedTime = Txt("txtRankedTime", ranked);
        // The score board's music is the AudioSource on the player's camera.
        sb.bgMusic = music;

        ReklamInterstitial reklam = Add<ReklamInterstitial>("Reklam");
        Add<ButonManager>("ButonManager");
        Add<SesTercihKontrol>("SesTercihKontrol").Player = player;
        Loading(canvas);
        // Unlike the menu's copy, this OptionsManager gets no panel, buttons or slider.
        Add<OptionsManager>("Options");

        ShareImageCanvas share = Add<ShareImageCanvas>("ShareImageCanvas", canvas);
        share.mensaje = "Bunny hop!";
        share.buttonShare = Add<Image>("btnShare", canvas);
        share.btnShareShowcase = Obj("btnShareShowcase", canvas);
        share.btnOyunIciPaylasFacebook = Obj("btnOyunIciPaylasFacebook", canvas);
        share.OyuniciPaylas = Obj("OyuniciPaylas", canvas);
        share.OyuniciPaylas.transform.localPosition = new Vector3(-200, 0, 0);
        share.pnlOyuniciPaylasUploading = Obj("pnlOyuniciPaylasUploading", canvas);
        share.pnlOyuniciPaylasDone = Obj("pnlOyuniciPaylasDone", canvas);

        gm.m_player = player;
        gm.m_playerController = rfpc;
        gm.m_playerAudio = audio;
        gm.directionalLight = light;
        gm.m_ReklamInterstitial = reklam;
        gm.m_PanelRankedEndGame = ranked;
        gm.m_oyunSonuTacAnimasyonu = Obj("Tac", canvas);
        gm.m_MobileSingleStickControlCanvas = Add<Canvas>("MobileSingleStickControl");
        gm.m_AnimNewRank = newRank.AddComponent<Animator>();
        gm.baslangiclar = baslangiclar;
        // These three markers join the map markers under baslangiclar. It ends up with six
        // children in this order: three map markers, then Showcase, Competitive and Surf.
        gm.baslangicShowcase = Marker("BaslangicShowcase", baslangiclar, new Vector3(-40, 1, 0));
        gm.baslangicCompetitive = Marker("BaslangicCompetitive", baslangiclar, new Vector3(0, 1, 0));
        gm.baslangicSurf = Marker("BaslangicSurf", baslangiclar, new Vector3(40, 11, 0));
        gm.Kutular = new[] { harita1 };
        gm.r_avatar = Add<RawImage>("avatar", canvas);
        gm.haritaBilgi = harita;
        gm.btnEasy = Obj("btnEasy", canvas);
        gm.btnPro = Obj("btnPro", canvas);
        // Showcase hides the score and time objects, not just their Text components.
        gm.showcaseGizlenecekler = new[] { txtScore.gameObject, txtTime.gameObject };
        return gm;
    }

    static void GameTests(GameManager gm)
    {
        DebugGameTests d = Add<DebugGameTests>("DebugGameTests");
        d.rb = gm.m_player.GetComponent<Rigidbody>();
        d.avatar = gm.r_avatar;
        // Found by name, this is the ReklamInterstitial that Game made.
        GameObject.Find("Reklam").GetComponent<ReklamInterstitial>().test_button = true;
    }
}
