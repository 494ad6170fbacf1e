/*
 * Checks game rules through their static helpers, and scoring on collision inside loaded games.
 * Handlers and helper state are static, so tests reset or set them first. The collision tests send
 * OnCollisionEnter by hand with a set player velocity, and ScoreCollision.LastTrigger decides
 * whether a hit counts.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class RuleTests : GameTest
{
    [Fact]
    public void Olaylar_CallsHandlersSmallerPriorityFirst_ResetDropsThem()
    {
        List<string> calls = new List<string>();
        // Reset drops any handlers that earlier starts registered.
        Olaylar.Reset();
        Olaylar.Takip(Olay.OyuncuDustu, (g, v) => calls.Add("3:" + v), 3);
        Olaylar.Takip(Olay.OyuncuDustu, (g, v) => calls.Add("1:" + v), 1);
        Olaylar.Takip(Olay.OyuncuDustu, (g, v) => calls.Add("2:" + v), 2);
        Olaylar.Takip(Olay.LevelTamamlandi, (g, v) => calls.Add("other"));
        // Only the three OyuncuDustu handlers run, in priority order 1, 2, 3 whatever the order of
        // registration, each receiving the value 7.
        Olaylar.Bildir(Olay.OyuncuDustu, this, 7);
        Assert.Equal(new[] { "1:7", "2:7", "3:7" }, calls);
        // After Reset the event reaches no handler, so the count stays at 3.
        Olaylar.Reset();
        Olaylar.Bildir(Olay.OyuncuDustu, this, 7);
        Assert.Equal(3, calls.Count);
    }

    [Fact]
    public void Ranks_ThresholdsGamesAndIndex()
    {
        // 249 points fall below the first band, giving an empty rank with index 0; 250 reaches
        // Silver I.
        PlayerPrefs.SetInt("toplam_puan", 249);
        Assert.Equal("", GameManagerHelpers.RankBelirle());
        Assert.Equal(0, GameManagerHelpers.RankIndexBul(""));
        PlayerPrefs.SetInt("toplam_puan", 250);
        Assert.Equal("Silver I", GameManagerHelpers.RankBelirle());
        // 9000 points with 49 games stop at Silver III, so the rank at index 4 also needs 50
        // games.
        PlayerPrefs.SetInt("toplam_puan", 9000);
        PlayerPrefs.SetInt("toplam_oyun", 49);
        Assert.Equal("Silver III", GameManagerHelpers.RankBelirle());
        PlayerPrefs.SetInt("toplam_oyun", 50);
        Assert.Equal(4, GameManagerHelpers.RankIndexBul(GameManagerHelpers.RankBelirle()));
        // The check is true for index 3 and false for 4, the index of the current rank.
        Assert.True(GameManagerHelpers.rankDegisimKontrol(3));
        Assert.False(GameManagerHelpers.rankDegisimKontrol(4));
    }

    [Fact]
    public void FormatSeconds_MinutesThenHours()
    {
        // 3599 seconds stay in minutes; 3725 passes an hour and shows 01:02:05.
        Assert.Equal("59:59", GameManagerHelpers.FormatSeconds(3599));
        Assert.Equal("01:02:05", GameManagerHelpers.FormatSeconds(3725));
    }

    [Fact]
    public void Inventory_SavedOrderFreeFirst_SalePaysHalfRoundedDown()
    {
        ItemBilgi items = new GameObject("ItemBilgi").AddComponent<ItemBilgi>();
        // Items 0 and 2 are priced 0, so saving puts both first, 2 included although it was not in
        // the list, then 3 and 1 as listed.
        items.Fiyatlar = new[] { 0, 100, 0, 50, 25 };
        InventoryHelpers.ItemBilgi = items;
        InventoryHelpers.inventory_idler = new List<int> { 0, 3, 1 };
        InventoryHelpers.InventoryKaydet();
        Assert.Equal("0,2,3,1", PlayerPrefs.GetString("inventory"));
        InventoryHelpers.InventoryEkle(4);
        Assert.Equal("0,2,3,1,4", PlayerPrefs.GetString("inventory"));
        // Selling item 4, priced 25, pays 12, half rounded down.
        InventoryHelpers.ItemSat(4);
        Assert.Equal("0,2,3,1", PlayerPrefs.GetString("inventory"));
        Assert.Equal(12, PlayerPrefs.GetInt("coin"));
    }

    [Fact]
    public void ScoreCollision_ScoresOnlyOnABoxOtherThanTheLast()
    {
        Start();
        Play("OnCompetitiveClicked");
        Collision player = new Collision { gameObject = Obj("Player") };
        ScoreCollision.LastTrigger = null;
        // The first hit has no earlier box and scores nothing; a hit on another box at speed 9.5
        // scores 90, and a repeat on the same box adds nothing.
        Engine.Mesaj(Get<ScoreCollision>("Kutu1"), "OnCollisionEnter", player);
        Assert.Equal("0", Text("txtScore"));
        Get<Rigidbody>("Player").velocity = new Vector3(0, 0, 9.5f);
        Engine.Mesaj(Get<ScoreCollision>("Kutu2"), "OnCollisionEnter", player);
        Assert.Equal("90", Text("txtScore"));
        Engine.Mesaj(Get<ScoreCollision>("Kutu2"), "OnCollisionEnter", player);
        Assert.Equal("90", Text("txtScore"));
    }

    // Easy casual maps: score x0.35 and BP halved; the pro level keeps both and the boxes.
    [Theory]
    [InlineData(0, 31, "btnEasy", 5f)]
    [InlineData(1, 90, "btnPro", 4f)]
    public void CasualMapLevel_ScoreAndBpFactors(int level, int score, string badge, float width)
    {
        // Easy scores 31, 90 x 0.35 = 31.5 cut to 31. Dropping the player to y -20 ends the game,
        // paying score / 3 in BP, halved on easy: 10 x 0.5 gives a range of 4 to 5.
        Start();
        Run("click Menu OnCasualClicked", "click MapItem#1 On_MapClicked " + level, "wait 0.2");
        Assert.True(Active(badge));
        Assert.Equal(width, Obj("H1Kutu1").transform.localScale.x);
        Collision player = new Collision { gameObject = Obj("Player") };
        ScoreCollision.LastTrigger = Obj("H1Kutu1");
        Get<Rigidbody>("Player").velocity = new Vector3(0, 0, 9.5f);
        Engine.Mesaj(Get<ScoreCollision>("H1Kutu2"), "OnCollisionEnter", player);
        Assert.Equal(score.ToString(), Text("txtScore"));
        Obj("Player").transform.position = new Vector3(1000, -20, 0);
        Run("wait 1.1");
        float factor = level == 0 ? 0.5f : 1f;
        Assert.InRange(PlayerPrefs.GetInt("coin"), (int)(score / 3 * 0.95f * factor), (int)(score / 3 * 1.05f * factor));
    }
}
