/*
 * Static score and rank helpers over PlayerPrefs. ScoreRegister keeps the best score and time, and
 * FormatSeconds renders a duration. The rank functions match the saved totals against the fixed
 * ranklar table and map rank names to indexes and back. GameManager calls RankBelirle and
 * RankIndexBul at start, and rankDegisimKontrol after saving a run.
 */
using System.Collections.Generic;
using UnityEngine;

public static class GameManagerHelpers {
    /// <summary>
    /// Each field is a minimum a player must meet. Fields left out of an initializer default to 0,
    /// which never blocks a rank.
    /// </summary>
    private struct RankOzellik
    {
        public string isim;
        public int index;
        public int total_score;
        public int play_time;
        public int games;
        public int avg_score;
        public int avg_scoretime;
    }

    /// <summary>
    /// Thresholds rise row by row, and RankBelirle keeps the last row met, so the order matters.
    /// Supreme Bhoper First Class sets no games minimum.
    /// </summary>
    private static List<RankOzellik> ranklar = new List<RankOzellik>
    {
        new RankOzellik{index=1,isim="Silver I",total_score=250},
        new RankOzellik{index=2,isim="Silver II",total_score=2500},
        new RankOzellik{index=3,isim="Silver III",total_score=5000},
        new RankOzellik{index=4,isim="Silver IV",total_score=8000,games=50},
        new RankOzellik{index=5,isim="Silver Bhoper",total_score=15000,games=100},
        new RankOzellik{index=6,isim="Silver Bhoper Master",total_score=25000,games=150},
        new RankOzellik{index=7,isim="Gold Bhoper I",total_score=50000,games=300},
        new RankOzellik{index=8,isim="Gold Bhoper II",total_score=100000,games=500},
        new RankOzellik{index=9,isim="Gold Bhoper III",total_score=150000,games=1000},
        new RankOzellik{index=10,isim="Gold Bhoper Master",total_score=225000,games=1200},
        new RankOzellik{index=11,isim="Master Bhoper 1",total_score=300000,games=1500},
        new RankOzellik{index=12,isim="Master Bhoper 2",total_score=400000,games=2000},
        new RankOzellik{index=13,isim="Master Bhoper Elite",total_score=525000,games=2500},
        new RankOzellik{index=14,isim="Distinguished Master Bhoper",total_score=625000,games=3000},
        new RankOzellik{index=15,isim="Legendary Bhoper",total_score=725000,games=3500},
        new RankOzellik{index=16,isim="Legendary Bhop Master",total_score=850000,games=4000},
        new RankOzellik{index=17,isim="Supreme Bhoper First Class",total_score=1000000},
        new RankOzellik{index=18,isim="The Bhop Pro",total_score=1200000,games=5000}
    };

    /// <summary>
    /// Score and time are compared separately, so the best time may come from a different run than
    /// the best score. Missing keys read as 0.
    /// </summary>
    public static void ScoreRegister(int score, int scoreTime)
    {
        int hiScore = PlayerPrefs.GetInt("hiScore");
        int hiTime = PlayerPrefs.GetInt("hiTime");

        if (score > hiScore)
        {
            PlayerPrefs.SetInt("hiScore", score);
        }

        if (scoreTime > hiTime)
        {
            PlayerPrefs.SetInt("hiTime", scoreTime);
        }
    }

    /// <summary>
    /// 125 gives "02:05"; from 3600 hours appear, so 3725 gives "01:02:05".
    /// </summary>
    public static string FormatSeconds(int Seconds)
    {
        if (Seconds < 3600)
            return string.Format("{0:D2}:{1:D2}", Seconds / 60, Seconds % 60);

        System.TimeSpan t = System.TimeSpan.FromSeconds(Seconds);
        return string.Format("{0:D2}:{1:D2}:{2:D2}",
            (int)t.TotalHours,
            t.Minutes,
            t.Seconds);
    }

    public static string RankBelirle()
    {
        int toplam_puan = PlayerPrefs.GetInt("toplam_puan");
        int toplam_oyun = PlayerPrefs.GetInt("toplam_oyun");
        int toplam_sure = PlayerPrefs.GetInt("toplam_sure");

        int avg_score = (toplam_puan / System.Math.Max(toplam_oyun, 1));
        int avg_scoretime = (toplam_puan / System.Math.Max(toplam_sure, 1));

        string rank_str = string.Empty;

        foreach (RankOzellik ro in ranklar)
        {
            if (toplam_puan >= ro.total_score && toplam_oyun >= ro.games && toplam_sure >= ro.play_time && avg_score >= ro.avg_score && avg_scoretime >= ro.avg_scoretime)
            {
                rank_str = ro.isim;
            }
        }

        return rank_str;
    }

    /// <summary>
    /// Returns 0 for an empty or unknown name, so 0 means no rank.
    /// </summary>
    public static int RankIndexBul(string rank)
    {
        foreach (RankOzellik ro in ranklar)
        {
            if (rank.Equals(ro.isim))
            {
                return ro.index;
            }
        }

        return 0;
    }

    public static string RankBul(int rankid)
    {
        foreach (RankOzellik ro in ranklar)
        {
            if (rankid == ro.index)
            {
                return ro.isim;
            }
        }

        return string.Empty;
    }


    /// <summary>
    /// Any difference from the given index counts as a change.
    /// </summary>
    public static bool rankDegisimKontrol(int suanki_rankid)
    {
        string suanki_rank = RankBelirle();

        int rank_id = RankIndexBul(suanki_rank);

        bool rank_degisti = false;
        if (rank_id != suanki_rankid)
        {
            rank_degisti = true;
        }

        return rank_degisti;
    }
}
