/*
 * Static state shared by all scenes. It holds references to managers, the chosen mode, difficulty
 * and map, avatar data and ad counters.
 */
using UnityEngine;

public static class GameState
{
    public static bool reklam_beklendi = false;
    public static int reklam_sayac = 30;
    public static FacebookManager FB;
    public static LoadingManager LoadingManager;
    public static Sprite avatarSprite;
    public static OptionsManager Options;
    internal static GameObject btnShareShowcase;

		public static string FacebookIsim;
		
		//oyun modu 
		internal static OyunMode OyunMode;
        
        // avatar bilgisi
        internal static Texture2D avatarTexture;
		
		// zorluk seviyeleri.....
		public static OyunSeviye OyunSeviye;
		/// <summary>
		/// GameManager uses this as the start index in Own mode.
		/// </summary>
		internal static int mapIdx=6;  //eger ownmap ise...
}
