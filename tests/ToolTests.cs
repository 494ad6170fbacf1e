/*
 * Exercises the debug scenes: the knife picture layout, the debug game with its on-screen buttons,
 * the on-screen log and the Facebook example menus. Host gui commands press the named buttons, and
 * Engine.gui holds the drawn text that the asserts search.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class ToolTests : GameTest
{
    [Fact]
    public void KnifePictures_OneKnifePerMaterialInRowsOfFive()
    {
        Start("mainmenu-tests2");
        // Ten knives are laid out in rows of five: the fifth sits at x 20, and the sixth starts a
        // new row at z -5.
        GameObject[] knives = Engine.objects.Where(o => o.InScene && o.GetComponent<KnifeController>() != null).ToArray();
        Assert.Equal(10, knives.Length);
        Near(new Vector3(20, 0, 0), knives[4].transform.position);
        Near(new Vector3(0, 0, -5), knives[5].transform.position);
        for (int i = 0; i < 10; i++)
        {
            GameObject model = knives[i].GetComponent<KnifeController>().Modeller[1];
            Assert.True(model.activeSelf);
            // Knife i shows blade material (10 + i) mod 8, so knife 0 shows 2 and knife 6 wraps to
            // 0.
            Assert.StartsWith("blade " + (10 + i) % 8 + " ", model.GetComponent<MeshRenderer>().materials[1].name);
        }
    }

    [Fact]
    public void DebugGameTests_RigidbodyButtonsAndMenu()
    {
        Start("mainmenu-tests2");
        Run("load game-tests2");
        // The debug game starts with a kinematic player and the Facebook GUI hidden; the rb
        // buttons switch kinematics.
        Assert.True(Get<Rigidbody>("Player").isKinematic);
        Assert.False(GameState.FB.showGui);
        Run("gui rb false");
        Assert.False(Get<Rigidbody>("Player").isKinematic);
        Run("gui rb true");
        Assert.True(Get<Rigidbody>("Player").isKinematic);
        // The ad button shows one interstitial, and menu returns to the knife picture scene.
        Run("gui Reklamı Göster");
        Assert.Single(logs, l => l.StartsWith("Interstitial ad shown"));
        Run("gui menu");
        Assert.NotNull(Obj("BicakResimManager"));
    }

    [Fact]
    public void DebugLogHandler_DrawsTheLastTenLines_WithStackTraces()
    {
        // The exception below is thrown on purpose, so Dispose must not fail the test on it.
        exceptionExpected = true;
        PlayerPrefs.SetInt("version", 110);
        PlayerPrefs.SetInt("toplam_puan", 77);
        Start("mainmenu-tests2");
        Assert.Contains("toplam_puan: 77", logs);
        for (int i = 0; i < 12; i++) Debug.Log("line " + i);
        try { throw new InvalidOperationException("boom"); }
        catch (Exception e) { Debug.LogException(e); }
        Run("wait 0.02");
        string drawn = Engine.gui.Single(g => g.Contains("[Log] : line 11"));
        Assert.DoesNotContain("line 2\n", drawn + "\n");
        Assert.Contains("[Exception] : InvalidOperationException: boom", drawn);
        Assert.Contains(nameof(DebugLogHandler_DrawsTheLastTenLines_WithStackTraces), drawn);
    }

    [Fact]
    public void FacebookExampleMenus_ReachTheStandInAndReport()
    {
        Start("mainmenu-tests2");
        // Before login the token refresh reports an error; after login it succeeds and issues a
        // new token.
        Run("gui Refresh Access Token");
        Assert.Contains("Error - Check log for details", Engine.gui);
        Run("click FacebookManager On_BtnFacebookTiklandi");
        string token = Facebook.Unity.AccessToken.CurrentAccessToken.TokenString;
        Run("gui Refresh Access Token");
        Assert.NotEqual(token, Facebook.Unity.AccessToken.CurrentAccessToken.TokenString);
        Assert.Contains("Success - Check log for details", Engine.gui);
        // Each example button logs its call, which the asserts find by prefix.
        Run("gui Log FB App Event");
        Assert.Contains("Logged FB.AppEvent", Engine.gui);
        Assert.Contains(logs, l => l.StartsWith("FB LogAppEvent fb_mobile_achievement_unlocked"));
        Run("gui Get App Link", "gui Fetch Deferred App Link");
        Assert.Contains(logs, l => l.StartsWith("FB GetAppLink"));
        Assert.Contains(logs, l => l.StartsWith("FB FetchDeferredAppLinkData"));
    }
}
