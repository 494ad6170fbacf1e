/*
 * Runs one play session. Awake resets Olaylar. Start then prepares the UI, caches the starting
 * rank and places the player for GameState.OyunMode. It fetches the sibling managers before
 * registering four event handlers that read them. Score box hits add speed-based points, and a
 * jump box fades the player audio. A fall, or finishing the level, freezes the player, stops the
 * timer, awards BP and writes high scores, totals and counters to PlayerPrefs; the fall path then
 * compares ranks. The static LevelSonu.KaydedilenPuan records how much of the score is already in
 * toplam_puan.
 */
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;

using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {

    public GameObject m_player;
    public RigidbodyFirstPersonController m_playerController;
    public PlayerAudioControl m_playerAudio;
    public Light directionalLight;

    private GameObject[] m_alanlar;

    private TimeManager m_TimeManager;
    private ScoreManager m_ScoreManager;
    private ScoreBoardManager m_ScoreBoardManager;

    public ReklamInterstitial m_ReklamInterstitial;
    public RectTransform m_PanelRankedEndGame;
    public GameObject m_oyunSonuTacAnimasyonu;

    private int rank_id;
    private string rank_str;

    public Canvas m_MobileSingleStickControlCanvas;

    public Animator m_AnimNewRank;

	//=====================================
	// showcase modu
	//-------------------------------------
		public Transform baslangiclar;
		public Transform baslangicShowcase;
		public Transform baslangicCompetitive;
		public Transform baslangicSurf;
		public Transform[] Kutular;
		public RawImage r_avatar;
		public HaritaBilgi haritaBilgi;
		public GameObject btnEasy;
		public GameObject btnPro;
		
    private void Awake()
    {
        // Awake runs before Start, so this reset happens before the handlers below are registered.
        Olaylar.Reset();
    }


    // Use this for initialization
    void Start()
    {
        // Starts the session with nothing counted as already added to toplam_puan;
        // ToplamPuanGuncelle adds only the score above this value.
        LevelSonu.KaydedilenPuan = 0;
    	print("toplam_puan:" + PlayerPrefs.GetInt("toplam_puan"));
        playerKonumunuAyarla();
        sahneyiHazirla();
        // Caches the rank from before this session in rank_id; Olay_OyuncuDustu compares against
        // it to detect a change.
        rankGuncelle();
        baslangicAyarlama();

        if(GameState.avatarTexture!=null){
				r_avatar.texture=GameState.avatarTexture;
		}

        // These components must be on this same GameObject. They are fetched before the handlers
        // are registered because every handler except the jump box one uses them.
        m_TimeManager = GetComponent<TimeManager>();
        m_ScoreManager = GetComponent<ScoreManager>();
        m_ScoreBoardManager = GetComponent<ScoreBoardManager>();

        Olaylar.Takip(Olay.CarpismaSkorKutusu, new OlayTakipci(Olay_CarpismaSkorKutusu), 1);
        Olaylar.Takip(Olay.LevelTamamlandi, new OlayTakipci(Olay_LevelTamamlandi),1);
        Olaylar.Takip(Olay.CarpismaZiplamaKutusu, new OlayTakipci(Olay_CarpismaZiplamaKutusu), 1);
        Olaylar.Takip(Olay.OyuncuDustu, new OlayTakipci(Olay_OyuncuDustu), 1);
    }


	public GameObject[] showcaseGizlenecekler;

		/// <summary>
		/// Easy mode tuning, used only when OyunSeviye is Kolay and the mode is Own. With 1.25, a
		/// box 4 units wide becomes 5. The BP and per-hit score are scaled by 0.5 and 0.35.
		/// </summary>
		public float KolayModeScale=1.25f;
		public float KolayBpCarpan=0.5f;
		public float KolaySkorCarpan=0.35f;
		/// <summary>
		/// Olay_OyuncuDustu calls baslangicAyarlama again on every fall, so this flag keeps the
		/// boxes from being widened more than once in a scene.
		/// </summary>
		private bool kolayKutularGenisledi=false;
	/// <summary>
	/// Hides both difficulty buttons and moves the player to the start transform for the current
	/// mode. Showcase also makes the body kinematic, disables the mobile stick canvas and hides
	/// showcaseGizlenecekler. Own uses haritaBilgi.Baslangiclar at GameState.mapIdx. In Kolay it
	/// shows btnEasy and widens the map boxes; otherwise it shows btnPro.
	/// </summary>
	private void baslangicAyarlama(){
			btnPro.SetActive(false);
			btnEasy.SetActive(false); //gerekirse kolayda ac
			
		//oncelikle showcase modlarini ayarlayalim.
		
		if(GameState.OyunMode==OyunMode.Showcase){
			m_playerController.GetComponent<Rigidbody>().isKinematic=true;
				//baslangic olarak ayarla:
				m_player.transform.position=baslangicShowcase.position;
				m_player.transform.rotation=baslangicShowcase.rotation;
			
			m_MobileSingleStickControlCanvas.enabled=false;
			
			//pro butonlarini, puan textini kapat vb.
			for(int i=0;i<showcaseGizlenecekler.Length;i++){
					showcaseGizlenecekler[i].SetActive(false);
				}
		}
		
		if(GameState.OyunMode==OyunMode.Competitive){
				//baslangic olarak ayarla:
				m_player.transform.position=baslangicCompetitive.position;
				m_player.transform.rotation=baslangicCompetitive.rotation;
			}
			
		if(GameState.OyunMode==OyunMode.Surf){
				//baslangic olarak ayarla:
				m_player.transform.position=baslangicSurf.position;
				m_player.transform.rotation=baslangicSurf.rotation;
			}
			
			//oyun modlarini da ayarlayalim:
			if(GameState.OyunMode==OyunMode.Own){
				
				
				//harita ayarlamalarini yap:
				int pos=GameState.mapIdx;
				// mapIdx must be a valid index into haritaBilgi.Baslangiclar.
				m_player.transform.position=haritaBilgi.Baslangiclar[pos].position;
				m_player.transform.rotation=haritaBilgi.Baslangiclar[pos].rotation;
				
				// kolayda zorlugu ayarlayalim..
				if(GameState.OyunSeviye==OyunSeviye.Kolay){
						btnEasy.SetActive(true);
						//dusunce baslangicAyarlama yeniden calisir, kutular bir kez genisletilir
						if(!kolayKutularGenisledi)
						for(int i=0;i<Kutular.Length;i++){ //tum harita bloklari icinden
							foreach(Transform g in Kutular[i]){ //child kutulari 
								
								//eger alt hiyerarsisi varsa, alt elemanlarini bul ve onlari ayarla
								if(g.childCount>0){
									foreach(Transform alt in g){
										Vector3 newscale=alt.localScale;
											newscale.z*=KolayModeScale;
											newscale.x*=KolayModeScale;
											alt.localScale=newscale;
									}
								}else{
										Vector3 newscale=g.localScale;
											newscale.z*=KolayModeScale;
											newscale.x*=KolayModeScale;
											g.localScale=newscale;
									}
								
								
							}
						}
						kolayKutularGenisledi=true;
					}else{
							btnPro.SetActive(true);
							}
			
				}
		
		
}
    /// <summary>
    /// Resets the end-game panel, crown animation and new-rank panel to hidden and turns the mobile
    /// stick canvas on. It removes shadows when the saved option is off and hides the start
    /// markers.
    /// </summary>
    private void sahneyiHazirla()
    {
        m_PanelRankedEndGame.localPosition = Vector3.zero;
        m_PanelRankedEndGame.gameObject.SetActive(false);
        m_oyunSonuTacAnimasyonu.SetActive(false);

        m_MobileSingleStickControlCanvas.gameObject.SetActive(true);
        m_MobileSingleStickControlCanvas.enabled = true;

        m_AnimNewRank.gameObject.SetActive(false);

        //eger golgeler disabled olarak date olarak tercih edilmisse, disable et.
        if (GameState.Options.Golge == false)
        {
            directionalLight.shadows = LightShadows.None;
        }
		
		//mapteki baslangic noktalarini gorunmez yap
		foreach(Transform b in baslangiclar){
				// Each child of baslangiclar needs a MeshRenderer for this call to succeed.
				b.gameObject.GetComponent<MeshRenderer>().enabled=false;
		}
    }

    /// <summary>
    /// Stores the rank name for the saved totals and its index; both are empty and 0 when even the
    /// first rank is not reached.
    /// </summary>
    private void rankGuncelle()
    {
        rank_str = 	GameManagerHelpers.RankBelirle();
        rank_id = GameManagerHelpers.RankIndexBul(rank_str);
    }

    /// <summary>
    /// Ends a run; Olay_LevelTamamlandi also comes here outside Competitive mode. It records the
    /// best score and time, then puts the player back at the start. After freezing the controls, it
    /// awards BP and shows the scoreboard and ad. Finally it updates the saved totals and the rank
    /// display.
    /// </summary>
    private void Olay_OyuncuDustu(object gonderen, object veri)
    {
        GameManagerHelpers.ScoreRegister(m_ScoreManager.Score, m_TimeManager.Seconds);
        // oyuncu dustugu icin oyuncuyu baslangic konumuna isinla. 

        m_player.GetComponent<PlayerDownControl>().ResetPlayerPositionRotation();
        baslangicAyarlama();
        
			
					
										
					// Zero ground speed, a kinematic body and disabled controller stop all
					// movement until a button reloads a scene.
					m_playerController.YerdeMaxHiz = 0;
					m_playerController.GetComponent<Rigidbody>().isKinematic = true;
					

					m_TimeManager.StopTimer();

					m_MobileSingleStickControlCanvas.enabled = false;
					m_playerController.enabled = false;
					m_playerAudio.DisableSound();
        
        CoinHesapla();

        // oyun sonu tabelasini ac
        // eger rank degisitiyse, new rank ac..
        m_ScoreBoardManager.Show(m_ScoreManager.Score, m_TimeManager.Seconds);

		
        m_ReklamInterstitial.ReklamiGoster();


        // Totals are written before the rank check because RankBelirle reads toplam_puan,
        // toplam_oyun and toplam_sure from PlayerPrefs.
        ToplamPuanGuncelle();

        //toplam oyun ve sure girisi
        int toplam_oyun = PlayerPrefs.GetInt("toplam_oyun");
        int toplam_sure = PlayerPrefs.GetInt("toplam_sure");

        // One more game and this run's seconds; RankBelirle tests both, and games gates ranks from
        // Silver IV up.
        toplam_oyun++;
        toplam_sure += m_TimeManager.Seconds;

        PlayerPrefs.SetInt("toplam_oyun", toplam_oyun);
        PlayerPrefs.SetInt("toplam_sure", toplam_sure);

        


        // rank_id still holds the older rank here; rankGuncelle then stores the new one so the
        // next fall in this scene compares against it.
        bool rank_degisti = GameManagerHelpers.rankDegisimKontrol(rank_id);
        rankGuncelle();
        Debug.Log("rank_degisti: " + rank_degisti);
        print(rank_id + " " + rank_str);
        

        m_ScoreBoardManager.RankResmiDegistir(rank_id);
        m_ScoreBoardManager.RankTextDegistir(rank_str);

        m_AnimNewRank.gameObject.SetActive(true);

        // Scoreboard background height is 107, or 122 when the new-rank panel is shown.
        int boyut = 107;
        m_AnimNewRank.gameObject.SetActive(rank_degisti);
        if (rank_degisti)
        {
            // Replaces the inspector reference with the Animator found on the object named
            // PanelNewRank.
            m_AnimNewRank = GameObject.Find("PanelNewRank").GetComponent<Animator>();
            boyut = 122;
            m_AnimNewRank.SetTrigger("Oynat");
        }

        m_ScoreBoardManager.background.sizeDelta = new Vector2(m_ScoreBoardManager.background.sizeDelta.x, boyut);
    }

    /// <summary>
    /// BP is a third of the score with a random spread, halved in easy Own mode. It is added to the
    /// saved coin total, and both values are shown on the scoreboard.
    /// </summary>
    private void CoinHesapla()
    {
        // Integer division happens first, then Random.Range picks 0.95 to 1.05. A score of 300
        // gives 100, then 95 to 105 after truncation.
        int coin = (int)((m_ScoreManager.Score / 3) * UnityEngine.Random.Range(0.95F, 1.05F));
        
	    	if(GameState.OyunSeviye==OyunSeviye.Kolay){
					if(GameState.OyunMode==OyunMode.Own){
						coin=(int)(coin*KolayBpCarpan);
					}
				}
	        
	        
        int coin_toplam = PlayerPrefs.GetInt("coin");
        coin_toplam += coin;
        m_ScoreBoardManager.txtCoinTotal.text = string.Format("BP: {0}", coin_toplam);
        m_ScoreBoardManager.txtCoin.text = string.Format("+{0} BP", coin);

        PlayerPrefs.SetInt("coin", coin_toplam);
    }

    /// <summary>
    /// A jump box hit only fades the player audio, passing 0.15 to FadeOut.
    /// </summary>
    private void Olay_CarpismaZiplamaKutusu(object gonderen, object veri)
    {
        print("+++++ OnJumpforceCollisionEvent");
        m_playerAudio.FadeOut(0.15f);
    }

    

    /// <summary>
    /// Freezes the player like a fall. In Competitive it awards BP and adds the sender's EkPuan
    /// before saving the score, then shows the crown and ranked end panel. Competitive does not
    /// update the game count, time total or rank. Other modes hand off to Olay_OyuncuDustu, which
    /// freezes again and awards BP there.
    /// </summary>
    private void Olay_LevelTamamlandi(object gonderen, object veri)
    {
        m_player.GetComponent<PlayerDownControl>().HizSifirla();
        m_playerController.YerdeMaxHiz = 0;
        m_playerController.GetComponent<Rigidbody>().isKinematic = true;

        m_TimeManager.StopTimer();
      
        m_MobileSingleStickControlCanvas.enabled = false;

        m_playerController.enabled = false;
        m_playerAudio.DisableSound();


        if (GameState.OyunMode==OyunMode.Competitive)
        {
            CoinHesapla();

            // +EkPuan de ekle...
            LevelSonu levelSonu = (gonderen as LevelSonu);
            m_ScoreManager.Score += levelSonu.EkPuan;
            print("ek puan eklendi: " + levelSonu.EkPuan);

            GameManagerHelpers.ScoreRegister(m_ScoreManager.Score, m_TimeManager.Seconds);

            m_ScoreBoardManager.RefreshUI(m_ScoreManager.Score, m_TimeManager.Seconds);

            // Runs after EkPuan is added, so the bonus reaches toplam_puan.
            ToplamPuanGuncelle();
            
            m_oyunSonuTacAnimasyonu.SetActive(true);
            m_PanelRankedEndGame.gameObject.SetActive(true);

        }
        else
            Olay_OyuncuDustu(null, null);
        

    }




    /// <summary>
    /// Points come from the speed truncated to an int, times the hit box's SkorCarpani. A speed of
    /// 12.7 with a multiplier of 2 gives 24. In easy Own mode that becomes 8.4, which truncates to
    /// 8.
    /// </summary>
    private void Olay_CarpismaSkorKutusu(object gonderen, object veri)
    {
        float hiz = m_playerController.Velocity.magnitude;

        int skor=(int)hiz * (gonderen as ScoreCollision).SkorCarpani;
	        	if(GameState.OyunSeviye==OyunSeviye.Kolay){
								if(GameState.OyunMode==OyunMode.Own){
									skor=(int)(skor*KolaySkorCarpan);
								}
							}
        m_ScoreManager.Score += skor;
    }
    



    private void playerKonumunuAyarla()
    {

    }

    /// <summary>
    /// Adds only the score gained since the last save. With a score of 500 and KaydedilenPuan at 0,
    /// it adds 500 and stores 500. A second call at the same score finds 0 and does nothing.
    /// </summary>
    private void ToplamPuanGuncelle()
    {
        int kaydedilmeyen_puan = ( m_ScoreManager.Score - LevelSonu.KaydedilenPuan);
        Debug.Log("kaydedilmeyen_puan: " + kaydedilmeyen_puan);
        if (kaydedilmeyen_puan > 0) {
            //toplam puan ekle
            int toplam_puan = PlayerPrefs.GetInt("toplam_puan");
            toplam_puan += kaydedilmeyen_puan;

            PlayerPrefs.SetInt("toplam_puan", toplam_puan);
            LevelSonu.KaydedilenPuan = m_ScoreManager.Score;

            print("toplam_puan: " + toplam_puan + " oldu");
        }
        else
            Debug.Log("kaydedilmeyen_puan == 0 islem yapilmiyor.");
    }

}
