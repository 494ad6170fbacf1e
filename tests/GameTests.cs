/*
 * End-to-end tests of the game, each built on helpers from the GameTest base class. A test may
 * seed PlayerPrefs or GameState first, then calls Start, picks a mode with Play and a menu
 * handler's name, and moves time and input forward with Run commands such as "wait", "press",
 * "axis" and "click". It then checks object state, UI texts, saved PlayerPrefs and the collected
 * log lines. Values a test sets after Start, such as the avatar texture or the ad countdown, reach
 * the game only because they come before Play.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;
using Xunit;

public class GameTests : GameTest
{
    [Fact]
    public void GameStart_Showcase_PlayerStillAndControlsHidden()
    {
        Start();
        Play("OnShowcaseClicked");
        Near(new Vector3(-40, 1, 0), Position("Player"));
        Assert.True(Get<Rigidbody>("Player").isKinematic);
        Assert.False(Get<Canvas>("MobileSingleStickControl").enabled);
        Assert.False(Active("txtScore"));
        Assert.False(Get<MeshRenderer>("BaslangicShowcase").enabled);
    }

    [Fact]
    public void GameStart_CompetitiveWithSavedChoices_ShadowsSoundAvatarTimerKnife()
    {
        // The saved choices are written before Start so that they are already in PlayerPrefs when
        // the game starts.
        PlayerPrefs.SetInt("version", 110);
        PlayerPrefs.SetInt("opt_golge", 1);
        PlayerPrefs.SetString("b_music", "False");
        PlayerPrefs.SetString("b_fx", "False");
        PlayerPrefs.SetInt("aktifbicak", 4);
        Start();
        GameState.avatarTexture = new Texture2D(2, 2);
        Play("OnCompetitiveClicked");
        Near(new Vector3(0, 1, 0), Position("Player"), 2f);
        Assert.False(Get<Rigidbody>("Player").isKinematic);
        Assert.Equal(LightShadows.None, Get<Light>("Directional Light").shadows);
        Assert.Same(GameState.avatarTexture, Get<RawImage>("avatar").texture);
        Assert.False(Get<AudioSource>("Main Camera").enabled);
        Assert.False(Get<AudioSource>("Player").enabled);
        Assert.True(Active("Karambit"));
        // The saved knife index 4 is expected to show up in the name of the Karambit's second
        // material.
        Assert.Equal("blade 4 Doppler", Get<MeshRenderer>("Karambit").materials[1].name);
        Assert.Contains("Karambit", Get<Animator>("Knife").triggers);
        Run("wait 2");
        Assert.Equal("00:02", Text("txtTime"));
    }

    [Fact]
    public void Running_AcceleratesTurnsJumpsAndSteeringGrowsSpeed()
    {
        Start();
        Play("OnCompetitiveClicked");
        Run("wait 1.9");
        Assert.InRange(Velocity().z, 7.9f, 8.1f);
        Assert.True(Get<AudioSource>("Player").isPlaying);
        Run("press Jump", "wait 0.04");
        Assert.True(Velocity().y > 5f);
        Assert.True(Get<AudioSource>("Player").volume < 1f);
        Run("axis Horizontal 1", "wait 0.5", "axis Horizontal 0");
        Assert.True(Velocity().magnitude > 8.5f);
        Assert.NotEqual("1.00 bunny", Text("txtBunny"));
        Assert.InRange(Obj("Player").transform.eulerAngles.y, 30f, 180f);
    }

    [Fact]
    public void Controller_CapsForwardSurfVerticalAndAfter180_FoldsSideways()
    {
        Start();
        Play("OnSurfModeClicked");
        Rigidbody rb = Get<Rigidbody>("Player");
        rb.velocity = new Vector3(3, 0, 10);
        Run("wait 0.02");
        // The sideways speed is expected to be moved into forward speed: (3, 0, 10) becomes about
        // (0, 0, 13), since 10 + 3 = 13.
        Assert.Equal(0f, rb.velocity.x, 3);
        Assert.Equal(13f, rb.velocity.z, 1);
        rb.velocity = new Vector3(0, 20, 40);
        Run("wait 0.02");
        // Forward speed 40 is expected to be held to 25, and upward speed 20 to fall to between
        // 4.5 and 5.
        Assert.Equal(25f, rb.velocity.z, 1);
        Assert.InRange(rb.velocity.y, 4.5f, 5f);
        Get<RigidbodyFirstPersonController>("Player").Don180();
        Run("wait 0.6");
        Assert.InRange(Obj("Player").transform.eulerAngles.y, 179f, 190f);
        rb.velocity = Obj("Player").transform.forward * 20;
        Run("wait 0.02");
        // After the turn, a forward speed of 20 is expected to come back as about 10; the
        // precision of 0 accepts 9.5 to 10.5.
        Assert.Equal(10f, rb.velocity.magnitude, 0);
    }

    [Fact]
    public void Score_LandingOnAScoreBoxAddsSpeedTimesItsFactor()
    {
        Start();
        Play("OnCompetitiveClicked");
        Run("wait 2.1", "press Jump", "wait 1.3");
        Assert.Equal("70", Text("txtScore"));
        Assert.Equal("Kutu1", ScoreCollision.LastPlane);
    }

    [Fact]
    public void JumpPad_ThrowsThePlayerUpAndFadesTheSteps()
    {
        Start();
        HopTwice();
        Run("press Jump", "wait 1.26");
        Assert.Contains("jumpforce.", logs);
        Assert.True(Velocity().y > 4f);
        Assert.True(Get<AudioSource>("Player").volume < 1f);
    }

    [Fact]
    public void Falling_EndsTheRun_SavesTotalsAndBp_ShowsNewRank()
    {
        PlayerPrefs.SetInt("version", 110);
        PlayerPrefs.SetInt("toplam_puan", 240);
        PlayerPrefs.SetInt("coin", 10);
        Start();
        Play("OnCompetitiveClicked");
        Run("wait 2.1", "press Jump", "wait 3");
        Assert.True(Active("PanelScoreBoard"));
        int score = int.Parse(Text("txtScore"));
        Assert.True(score >= 70);
        Assert.Equal("SCORE : " + score, Text("txtBoardScore"));
        Assert.Equal("BEST SCORE : " + score, Text("txtBoardBest"));
        Assert.Equal(score, PlayerPrefs.GetInt("hiScore"));
        // Integer division comes first: a score of 70 gives 70 / 3 = 23, and 23 × 0.95 and 23 ×
        // 1.05 truncate to 21 and 24, so the coins must end between 31 and 34.
        Assert.InRange(PlayerPrefs.GetInt("coin"), 10 + (int)(score / 3 * 0.95f), 10 + (int)(score / 3 * 1.05f));
        Assert.Equal(240 + score, PlayerPrefs.GetInt("toplam_puan"));
        Assert.Equal(1, PlayerPrefs.GetInt("toplam_oyun"));
        Assert.Equal(PlayerPrefs.GetInt("toplam_sure"), PlayerPrefs.GetInt("hiTime"));
        Assert.Equal("Silver I", Text("txtBoardRank"));
        Assert.Equal("rank 1", Get<Image>("imgBoardRank").sprite.name);
        Assert.True(Active("PanelNewRank"));
        Assert.Contains("Oynat", Get<Animator>("PanelNewRank").triggers);
        Assert.Equal(122f, Get<ScoreBoardManager>("GameManager").background.sizeDelta.y);
        Assert.DoesNotContain(logs, l => l.StartsWith("Interstitial ad shown"));
    }

    [Fact]
    public void FallingBelowTheResetHeight_EndsTheRun()
    {
        Start();
        Play("OnCompetitiveClicked");
        // An x of 1000 puts the player far from every box, so nothing catches the fall, and a y of
        // -20 is below the reset height.
        Obj("Player").transform.position = new Vector3(1000, -20, 0);
        Run("wait 1");
        Assert.True(Active("PanelScoreBoard"));
        Assert.True(Get<Rigidbody>("Player").isKinematic);
    }

    [Fact]
    public void LevelEnd_Competitive_RankedPanelCrownAndExtraPoints()
    {
        Start();
        HopTwice();
        Run("press Jump", "wait 3");
        Assert.True(Active("PanelRankedEndGame"));
        Assert.True(Active("Tac"));
        Assert.Equal("240", Text("txtRankedScore"));
        Assert.Equal("240", Text("txtScore"));
        Assert.Equal(240, PlayerPrefs.GetInt("toplam_puan"));
        Assert.False(Active("PanelScoreBoard"));
    }

    [Fact]
    public void LevelEnd_OtherModes_EndsAsAFall()
    {
        Start();
        PlayerPrefs.SetInt("coin", 100);
        Play("OnSurfModeClicked");
        // A score of 300 gives 300 / 3 = 100 BP, and the ±5% margin allows 95 to 105.
        Get<ScoreManager>("GameManager").Score = 300;
        Obj("Player").transform.position = new Vector3(0, 2, 51);
        Run("wait 0.5");
        Assert.True(Active("PanelScoreBoard"));
        Assert.False(Active("PanelRankedEndGame"));
        Assert.Equal(1, PlayerPrefs.GetInt("toplam_oyun"));
        // The BP is paid once: the saved coins grow by just what the scoreboard shows.
        int bp = int.Parse(Text("txtBoardCoin").Trim('+', ' ', 'B', 'P'));
        Assert.InRange(bp, 95, 105);
        Assert.Equal(100 + bp, PlayerPrefs.GetInt("coin"));
        Assert.Equal("BP: " + (100 + bp), Text("txtBoardCoinTotal"));
    }

    [Fact]
    public void Timer_PastAnHour_StopsAtTheEnd()
    {
        Start();
        Play("OnCompetitiveClicked");
        // 3599 seconds plus 1 makes 3600, which is expected to switch the display to an hours
        // field ("01:00:00").
        Get<TimeManager>("GameManager").Seconds = 3599;
        Run("wait 1");
        Assert.Equal("01:00:00", Text("txtTime"));
        Obj("Player").transform.position = new Vector3(1000, -20, 0);
        Run("wait 1.1");
        string end = Text("txtTime");
        Run("wait 2");
        // The timer must stay frozen once the run has ended.
        Assert.Equal(end, Text("txtTime"));
    }

    [Fact]
    public void TryAgainAndMainMenu_LoadTheirScenes()
    {
        Start();
        Play("OnCompetitiveClicked");
        Run("click ButonManager OnTryAgain");
        Assert.Equal("Loading game, please wait.", Text("txtLoading"));
        Run("wait 0.2");
        Assert.Equal("00:00", Text("txtTime"));
        Run("click ButonManager OnMainMenu", "wait 0.2");
        Assert.NotNull(Obj("Menu"));
    }

    [Fact]
    public void NativeShare_SavesAPngAndSendsItToTheShareSheet_ShowcaseButtonsReturn()
    {
        Start();
        Play("OnShowcaseClicked");
        Get<ShareImageCanvas>("ShareImageCanvas").On_ButtonShareShowcase();
        Assert.False(Active("btnShareShowcase"));
        Run("wait 0.02");
        Assert.True(Active("btnShareShowcase"));
        Assert.True(Active("btnOyunIciPaylasFacebook"));
        Assert.True(Get<Image>("btnShare").enabled);
        // Single() throws unless exactly one PNG file was saved in the data folder.
        string png = Directory.GetFiles(Application.persistentDataPath, "*.png").Single();
        Assert.Contains(logs, l => l.Contains("startActivity") );
        Assert.Contains(logs, l => l == "android.net.Uri.parse(file://" + png + ")");
    }

    [Fact]
    public void InGameFacebookShare_UploadingGivesWayToDone_ButtonReturns()
    {
        Start();
        Run("click FacebookManager On_BtnFacebookTiklandi");
        Play("OnCompetitiveClicked");
        // The Facebook button is clicked first, before a mode is picked. The uploading panel must
        // show by 0.4 s, the done panel by 0.8 s and be gone 3 s later, and the share button must
        // return after 15 s more.
        Run("click ShareImageCanvas On_ButtonOyuniciPaylas", "wait 0.4");
        Assert.True(Active("pnlOyuniciPaylasUploading"));
        Assert.False(Active("btnOyunIciPaylasFacebook"));
        Run("wait 0.4");
        Assert.False(Active("pnlOyuniciPaylasUploading"));
        Assert.True(Active("pnlOyuniciPaylasDone"));
        Run("wait 3");
        Assert.False(Active("pnlOyuniciPaylasDone"));
        Assert.False(Active("btnOyunIciPaylasFacebook"));
        Run("wait 15");
        Assert.True(Active("btnOyunIciPaylasFacebook"));
    }

    [Fact]
    public void Ads_ShownAtTheEndOnceTheCountdownHasRunOut_ThenCountFrom60()
    {
        Start();
        // A countdown of 2 runs out during the 3 s wait, so an ad is due when the run ends.
        GameState.reklam_sayac = 2;
        Play("OnCompetitiveClicked");
        Run("wait 3");
        Obj("Player").transform.position = new Vector3(1000, -20, 0);
        Run("wait 1.1");
        Assert.Single(logs, l => l.StartsWith("Interstitial ad shown"));
        Assert.Equal(2, logs.Count(l => l.StartsWith("Interstitial ad loaded")));
        Assert.False(GameState.reklam_beklendi);
        // Once the ad is shown, the countdown restarts at 60, and the frames run since then allow
        // it to read as low as 58.
        Assert.InRange(GameState.reklam_sayac, 58, 60);
    }
}
