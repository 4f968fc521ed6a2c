/*
 * Runs a coin pusher game's title screen and the state around it: mission progress, saved data, ad
 * loading and a review prompt. Update watches GameMode and, on each change, calls TitleInit or
 * GameInit and then Save, while on the title it adds 3 coins every few seconds below 300. Start
 * must run before that first change, since it finds the scene objects, builds the 21-entry mission
 * table and calls read, which loads PlayerPrefs into this class and into ReelSpinMain.
 * CheckMissionClear and RedrawNormal advance missions and rebuild the progress text that OnGUI
 * types out one character at a time.
 */
using UnityEngine;
using System.Collections;
using System;

using GoogleMobileAds.Api;

/// <summary>
/// Scene references are looked up by GameObject name in Awake and Start, so renaming those objects
/// breaks the lookups; the button sound comes from an AudioSource on this same object.
/// </summary>
public class GameMainControl : MonoBehaviour {

	/// <summary>
	/// 0 is the title and 1 is the game; Update reacts to a change of this value on the next frame.
	/// </summary>
	public int GameMode = 0;
	/// <summary>
	/// Start sets this to -1 so the first Update sees a change and runs TitleInit; TitleInit also
	/// reads -1 as a first launch and skips the title reveal and sound.
	/// </summary>
	public int OldGameMode;
	public string GameData = "/GameData.dat";
	public string VersionInfo = null;
	public string Android_Banner = null;

	private ReelSpinMain pReelSpinMain;
	
	//アーチ
	public CoinArc[] CoinARC;
	//StartBtn
	public StartBtn StartBtnObj;
	//コイン補充時間計算用
	public long PastTime = 0;
	
	//メダル
	public Medal[] Medal; 
	/// <summary>
	/// Counterpart to Medal: MissionCompEffect shows the mask in each slot whose medal has not been
	/// earned.
	/// </summary>
	public Medal[] MedalMask; 

	AudioSource PushButton;

	Mission pMission;
	MissionClear pMissionClear;
	MenuBackMove pMenuBackMove;

	bool ShowRateDialog;
	
	/// <summary>
	/// Current screen size compared against the 363x545 base layout set in Start; OnGUI scales
	/// positions and font by these ratios.
	/// </summary>
	float ScreenWid;
	float ScreenHgt;
	float BaseScreenWid;
	float BaseScreenHgt;
	//文字サイズ
	public GUIStyle style;
	int pfontsize;
	/// <summary>
	/// Progress suffix appended to the mission name, e.g. counter 1, target 2 and reward 200 give "
	/// 1/2 200"; empty once MissionNumber reaches 20.
	/// </summary>
	string NormaDataStr; 
	
	//ミッション達成に関する条件
	public MissionData[] MissionDataTbl;
	
	public int MissionNumber = 0;
	/// <summary>
	/// Eleven counters, one per PlayerPrefs key in read and Save; all are zeroed whenever a mission
	/// clears.
	/// </summary>
	public int[] MissionNormaData;
	
	/// <summary>
	/// OnGuiLength is how many characters OnGUI shows and OnGuiTiming counts calls between steps;
	/// zeroing both restarts the typing effect.
	/// </summary>
	int OnGuiLength;
	int OnGuiTiming;

	//Admob AdMobのインスタンスに関して
	private BannerView bannerView;
	private InterstitialAd interstitial;

	//広告ボタン
	GameObject AdcolonyBtn;
	GameObject CPCBBtn;
	GameObject CPCDBtn;

	//Rate
	GameObject RateDialog;

	
	/// <summary>
	/// GameObject.Find only returns active objects, so ModalImg must be looked up before it is
	/// hidden; it stays hidden until TitleInit shows it.
	/// </summary>
	void Awake () {
		RequestInterstitial();
		RequestBanner();
		
		RateDialog = GameObject.Find("ModalImg");
		RateDialog.SetActive(false);
	}
	
	private void RequestBanner() {
		string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
		
		// Create a 320x50 banner at the top of the screen.
		bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Top);
		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder().Build();
		// Load the banner with the request.
		bannerView.LoadAd(request);
	}
	
	/// <summary>
	/// The shown ad is destroyed and a new one requested so the next ShowInterstitial has a fresh
	/// ad to display.
	/// </summary>
	private void OnAdClosed(object sender, EventArgs e) {
		interstitial.Destroy();
		RequestInterstitial();
	}
	
	private void RequestInterstitial() {
		string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/YYYYYYYYYY";
		
		// Initialize an InterstitialAd.
		interstitial = new InterstitialAd(adUnitId);
		// Each new instance gets this handler attached, so the close-and-reload cycle repeats for
		// every ad.
		interstitial.OnAdClosed += OnAdClosed;

		AdRequest request = new AdRequest.Builder().Build();
		interstitial.LoadAd(request);
	}

	/// <summary>
	/// If the ad has not finished loading the call does nothing and nothing retries it.
	/// </summary>
	public void ShowInterstitial () {
		//Show the interstitial when it's loaded.
		if (interstitial.IsLoaded()) {
			interstitial.Show();
		}
	}

	// Use this for initialization
	void Start () {

		Application.targetFrameRate = 30;
		GameMode = 0;
		OldGameMode = -1;
		
		// Arch 0 reflects MaxCoin, arch 1 MaxSeven and arch 2 MaxBar, as set in TitleInit.
		CoinARC = new CoinArc[3];
		CoinARC[0] = GameObject.Find("CoinPusherBase_005_arch_" + 0).GetComponent<CoinArc>();
		CoinARC[1] = GameObject.Find("CoinPusherBase_005_arch_" + 1).GetComponent<CoinArc>();
		CoinARC[2] = GameObject.Find("CoinPusherBase_005_arch_" + 2).GetComponent<CoinArc>();

		Medal = new Medal[5];
		Medal[0] = GameObject.Find("CoinPusherBase_MissionCoin001").GetComponent<Medal>();
		Medal[1] = GameObject.Find("CoinPusherBase_MissionCoin002").GetComponent<Medal>();
		Medal[2] = GameObject.Find("CoinPusherBase_MissionCoin003").GetComponent<Medal>();
		Medal[3] = GameObject.Find("CoinPusherBase_MissionCoin004").GetComponent<Medal>();
		Medal[4] = GameObject.Find("CoinPusherBase_MissionCoin005").GetComponent<Medal>();

		MedalMask = new Medal[5];
		MedalMask[0] = GameObject.Find("CoinPusherBase_MissionCoin006_001").GetComponent<Medal>();
		MedalMask[1] = GameObject.Find("CoinPusherBase_MissionCoin006_002").GetComponent<Medal>();
		MedalMask[2] = GameObject.Find("CoinPusherBase_MissionCoin006_003").GetComponent<Medal>();
		MedalMask[3] = GameObject.Find("CoinPusherBase_MissionCoin006_004").GetComponent<Medal>();
		MedalMask[4] = GameObject.Find("CoinPusherBase_MissionCoin006_005").GetComponent<Medal>();

		// All medals and masks begin hidden; MissionCompEffect reveals the right mix on the title.
		for(int i = 0; i < 5; ++i){
			Medal[i].RenderStop();
			MedalMask[i].RenderStop();
		}

		StartBtnObj = GameObject.Find("CoinPusherBase_Title_Start_5_06").GetComponent<StartBtn>();
		pReelSpinMain = GameObject.Find("ReelSpinMainMove").GetComponent<ReelSpinMain>();
		
		pMission = GameObject.Find("CoinPusherBase_Title_Mission_5_05").GetComponent<Mission>();

		pMissionClear = GameObject.Find("CoinPusherBase_MissionClear").GetComponent<MissionClear>();
		pMissionClear.RenderStop();

		pMenuBackMove = GameObject.Find("CoinPusherBase_MenuBack").GetComponent<MenuBackMove>();
		pMenuBackMove.RenderStop();

		MissionNumber = 0;
		MissionNormaData = new int[11];


		// MissionNumber indexes this table directly in OnGUI, TitleInit, CheckMissionClear and
		// RedrawNormal, so the saved value must stay within 0 to 20; entry 20 is the end state,
		// shown without progress text.
		MissionDataTbl = new MissionData[21];
		MissionDataTbl[0] = new MissionData(" 2 RedBalls",200); MissionDataTbl[0].Set_MissionCnt(0,2);
		MissionDataTbl[1] = new MissionData(" 2 BARs",200); MissionDataTbl[1].Set_MissionCnt(1,2);
		MissionDataTbl[2] = new MissionData(" 2 777s",200); MissionDataTbl[2].Set_MissionCnt(2,2);
		MissionDataTbl[3] = new MissionData(" 2 FullPushs",200); MissionDataTbl[3].Set_MissionCnt(3,2);
		MissionDataTbl[4] = new MissionData(" 2 CoinTowers",200); MissionDataTbl[4].Set_MissionCnt(4,2);
		
		MissionDataTbl[5] = new MissionData(" 3 RedBalls",300); MissionDataTbl[5].Set_MissionCnt(0,3);
		MissionDataTbl[6] = new MissionData(" 50Coins(Push)",300); MissionDataTbl[6].Set_MissionCnt(6,50);

		MissionDataTbl[7] = new MissionData(" 2 RedBalls(combo)",400); MissionDataTbl[7].Set_MissionCnt(8,2);
		MissionDataTbl[8] = new MissionData(" 3 BARs",400); MissionDataTbl[8].Set_MissionCnt(1,3);
		MissionDataTbl[9] = new MissionData(" 3 777s",400); MissionDataTbl[9].Set_MissionCnt(2,3);
		MissionDataTbl[10] = new MissionData(" 3 FullPushes",400); MissionDataTbl[10].Set_MissionCnt(3,3);
		
		MissionDataTbl[11] = new MissionData(" 75Coins(Push)",500); MissionDataTbl[11].Set_MissionCnt(6,75);
		MissionDataTbl[12] = new MissionData(" 3 CoinTowers",500); MissionDataTbl[12].Set_MissionCnt(4,3);
		MissionDataTbl[13] = new MissionData(" 3 RedBalls(combo)",500); MissionDataTbl[13].Set_MissionCnt(8,3);
		MissionDataTbl[14] = new MissionData(" 100Coins(Push)",500); MissionDataTbl[14].Set_MissionCnt(6,100);

		MissionDataTbl[15] = new MissionData(" 150Coins(Push)",600); MissionDataTbl[15].Set_MissionCnt(6,150);
		MissionDataTbl[16] = new MissionData(" 2 BARS(combo)",600); MissionDataTbl[16].Set_MissionCnt(9,2);
		MissionDataTbl[17] = new MissionData(" 2 777S(combo)",600); MissionDataTbl[17].Set_MissionCnt(10,2);
		
		MissionDataTbl[18] = new MissionData(" 5 RedBalls(combo)",700); MissionDataTbl[18].Set_MissionCnt(8,5);
		MissionDataTbl[19] = new MissionData(" 200Coins(Push)",800); MissionDataTbl[19].Set_MissionCnt(6,200);
		MissionDataTbl[20] = new MissionData(" Mission All Clear!!",0); MissionDataTbl[20].Set_MissionCnt(0,0);
		
		// Counters are zeroed first and then overwritten by read, which also needs pReelSpinMain
		// found above.
		MissionNormaDataReset();
		read();
		
		// Starts the title refill timer now; read has already credited the time spent away.
		PastTime = System.DateTime.Now.Ticks;

		PushButton = gameObject.GetComponent<AudioSource>();

		ShowRateDialog = false;
		
		ScreenWid = Screen.width;
		ScreenHgt = Screen.height;
		BaseScreenWid = 363.0f;
		BaseScreenHgt = 545.0f;
		
		style = new GUIStyle();
		pfontsize = 14;
		style.fontSize = pfontsize;
		
		NormaDataStr = string.Empty;

		CPCBBtn = GameObject.Find("Bingo");
		CPCDBtn = GameObject.Find("Button");
	}

	/// <summary>
	/// Covers exactly the 11 slots allocated in Start.
	/// </summary>
	public void MissionNormaDataReset() {
		for (int i=0; i<11; i++)
			MissionNormaData[i] = 0;
	}

	public void MissionMove() {
		pMissionClear.GetComponent<Animator>().SetTrigger("ontriger");
	}

	/// <summary>
	/// Draws only on the title. Positions come from the 363x545 layout, e.g. on a 726-wide screen x
	/// = 84*726/363 = 168, while pUnder (47.5) is added unscaled to y and height.
	/// </summary>
	void OnGUI() {

		if (GameMode == 0) {
			ScreenWid = Screen.width;
			ScreenHgt = Screen.height;

			float pUnder = 47.5f;
			
			Rect TextRect = new Rect(84*ScreenWid/BaseScreenWid, 405*ScreenHgt/BaseScreenHgt + pUnder, 205*ScreenWid/BaseScreenWid, 20*ScreenHgt/BaseScreenHgt + pUnder);
			string MissionText = MissionDataTbl[MissionNumber].GetMissionName() + NormaDataStr;
			// TitleInit and RedrawNormal reset OnGuiLength to 0 whenever they rebuild the text, so
			// the length never runs past a new, shorter string.
			GUI.TextField(TextRect, MissionText.Substring(0,OnGuiLength), style);
			
			// Font is 14 at base width, so 726 pixels wide gives 28; it is set after drawing and
			// takes effect on the next call.
			pfontsize = (int)(14*ScreenWid/BaseScreenWid);
			style.fontSize = pfontsize;
			
			// One more character appears every sixth call. OnGUI can run several times per frame,
			// so the speed is per call, not per frame.
			if (OnGuiLength < MissionText.Length) {
				OnGuiTiming += 1;
				if (OnGuiTiming > 5) {
					OnGuiLength += 1;
					OnGuiTiming = 0;
				}
			}
		}

	}

	// Update is called once per frame
	void Update () {

		//ゲームモードと今記憶しているゲームモードが一致してない時
		if (GameMode != OldGameMode) {
			//タイトル移動
			if (GameMode == 0) {
				TitleInit();
				// Saving right after each switch persists coins and mission progress at every
				// transition.
				Save();
			}
			//ゲーム移動
			if (GameMode == 1) {
				GameInit();
				Save();
			}
			
			// Recording the mode makes each transition run once.
			OldGameMode = GameMode;
		}
		//コインがふえる処理
		if (GameMode == 0) {
		// Whole seconds since PastTime, so > 2 means at least 3 s; after 3.4 s elapsed is 3, 3
		// coins are added and the timer restarts, and at 300 or more only the timer restarts.
		long elapsed = (System.DateTime.Now.Ticks - PastTime) / TimeSpan.TicksPerSecond;
		if (elapsed > 2) {
			if (pReelSpinMain.CoinHave < 300) {
				pReelSpinMain.CoinHave += 3;
				pReelSpinMain.ChangeTexCoinHave();
			}
			PastTime = System.DateTime.Now.Ticks;
		}
		}
	}

	/**
	 * 読込処理
	 */
	public void read()
	{
		//PlayerPrefsを使って値を読み込む
		VersionInfo = PlayerPrefs.GetString("VersionInfo","1.3");
		// Missing keys fall back to the defaults, so a first launch starts with 300 coins.
		pReelSpinMain.CoinHave = PlayerPrefs.GetInt("CoinHave",300);
		pReelSpinMain.CountUpCoinHave = pReelSpinMain.CoinHave + 1;
		pReelSpinMain.CountUpCoinHaveTimer = 30;
		pReelSpinMain.BallIng = PlayerPrefs.GetInt("BallIng",0);
		
		pReelSpinMain.MaxCoin = PlayerPrefs.GetInt("MaxCoin",0);
		pReelSpinMain.MaxSeven = PlayerPrefs.GetInt("MaxSeven",0);
		pReelSpinMain.MaxBar = PlayerPrefs.GetInt("MaxBar",0);
		
		//最終プレイ日時を取得（取得できなかったら現在の日時）
		string endTimeStr = PlayerPrefs.GetString("EndTime",System.DateTime.Now.Ticks.ToString());
		// EndTime is kept as a string because ticks are long and PlayerPrefs stores int; when
		// absent the default is now, so elapsed is 0.
		long endTime = System.Convert.ToInt64(endTimeStr);
		
		//直前のプレイからの間隔を計算（秒単位）
		long elapsed = (System.DateTime.Now.Ticks - endTime) / TimeSpan.TicksPerSecond;
		if (pReelSpinMain.CoinHave < 300) {	
			// One coin per 30 seconds away, only while below 300; an hour away is 3600 s, giving
			// 120 coins.
			long earned = elapsed / 30;
			
			if (earned > 300) {
				earned = 300;
			}
			
			pReelSpinMain.CoinHave += (int)earned;
			
			// The total is capped at 300. For example, 200 held plus 240 earned gives 300, not
			// 440. The earlier cap on earned also keeps the int cast in range.
			if (pReelSpinMain.CoinHave > 300) {
				pReelSpinMain.CoinHave = 300;
			}
		}
		
		pReelSpinMain.LampColorList.Clear ();
		// The list is rebuilt from Lamp0 up to Lamp(pIndex-1); keys at higher indices are ignored.
		int tIndex = PlayerPrefs.GetInt("pIndex",0);	
		if (tIndex != 0) {
			for (int i =0; i<tIndex; i++) {
				pReelSpinMain.LampColorList.Add(PlayerPrefs.GetInt("Lamp"+i,0));
			}
		}
		
		int pBallIngInt = PlayerPrefs.GetInt("pBallIng",0);
		if (pBallIngInt != 0) {
			pReelSpinMain.ReadBallIng(pBallIngInt);
		}

		int pBootCnt = PlayerPrefs.GetInt("pBootCnt",0);
		// Counted once each time read runs from Start; TitleInit checks this count for the rate
		// dialog.
		pBootCnt++;
		PlayerPrefs.SetInt("pBootCnt",pBootCnt);

		// Slot order here must match the keys in Save.
		MissionNumber = PlayerPrefs.GetInt("MissionNumber",0);
		MissionNormaData[0] = PlayerPrefs.GetInt("_RedBallCnt",0);
		MissionNormaData[1] = PlayerPrefs.GetInt("_BarCnt",0);
		MissionNormaData[2] = PlayerPrefs.GetInt("_777Cnt",0);
		MissionNormaData[3] = PlayerPrefs.GetInt("_FullPushCnt",0);
		MissionNormaData[4] = PlayerPrefs.GetInt("_CoinTowerCnt",0);
		MissionNormaData[5] = PlayerPrefs.GetInt("_4SipinPurpleLamp",0);
		MissionNormaData[6] = PlayerPrefs.GetInt("_CoinCntByFullPush",0);
		MissionNormaData[7] = PlayerPrefs.GetInt("_8SipinPurpleLamp",0);
		MissionNormaData[8] = PlayerPrefs.GetInt("_Continuous_RedBallCnt",0);
		MissionNormaData[9] = PlayerPrefs.GetInt("_Continuous_BarCnt",0);
		MissionNormaData[10] = PlayerPrefs.GetInt("_Continuous_777Cnt",0);

	}

	/**
	 * 保存処理
	 */
	public void Save()
	{
	
		//PlayerPrefsを使ってとりあえずは端末にデータを登録しておく
		PlayerPrefs.SetString("VersionInfo","1.3");

		PlayerPrefs.SetInt("CoinHave",pReelSpinMain.CoinHave);
		PlayerPrefs.SetInt("BallIng",pReelSpinMain.BallIng);
		
		//終了時間（Ticks）を保持
		PlayerPrefs.SetString("EndTime",System.DateTime.Now.Ticks.ToString());
		
		PlayerPrefs.SetInt("MaxCoin",pReelSpinMain.MaxCoin);
		PlayerPrefs.SetInt("MaxSeven",pReelSpinMain.MaxSeven);
		PlayerPrefs.SetInt("MaxBar",pReelSpinMain.MaxBar);
		
		//Listは記録できないので、配列にして記録
		int index = 0;
		foreach (int LampColor in pReelSpinMain.LampColorList)
		{
			PlayerPrefs.SetInt("Lamp"+index,LampColor);
			index++;
		}
		// Stored so read knows how many Lamp keys to load; if the list shrank, older higher keys
		// remain but are never read.
		PlayerPrefs.SetInt("pIndex",index);

		// The same BallIng value under a second key, which read passes to ReadBallIng when
		// nonzero.
		PlayerPrefs.SetInt("pBallIng",pReelSpinMain.BallIng);

		PlayerPrefs.SetInt("MissionNumber",MissionNumber);

		PlayerPrefs.SetInt("_RedBallCnt",MissionNormaData[0]);
		PlayerPrefs.SetInt("_BarCnt",MissionNormaData[1]);
		PlayerPrefs.SetInt("_777Cnt",MissionNormaData[2]);
		PlayerPrefs.SetInt("_FullPushCnt",MissionNormaData[3]);
		PlayerPrefs.SetInt("_CoinTowerCnt",MissionNormaData[4]);
		PlayerPrefs.SetInt("_4SipinPurpleLamp",MissionNormaData[5]);
		PlayerPrefs.SetInt("_CoinCntByFullPush",MissionNormaData[6]);
		PlayerPrefs.SetInt("_8SipinPurpleLamp",MissionNormaData[7]);
		PlayerPrefs.SetInt("_Continuous_RedBallCnt",MissionNormaData[8]);
		PlayerPrefs.SetInt("_Continuous_BarCnt",MissionNormaData[9]);
		PlayerPrefs.SetInt("_Continuous_777Cnt",MissionNormaData[10]);
		
	}

	/**
	 * 終了時処理
	 * 処理が実行されない場合は、Edit->project settings->player->save&quit で常に実行
	 */
	void OnApplicationQuit()
	{
		// EndTime written here is what the next read measures offline time against.
		Save();
	}

	public void MissionCompEffect() {
		
		// One medal per four missions; MissionNumber 9 gives 2, so Medal 0 and 1 show and masks 2
		// to 4 show.
		int CheckEffectYes = MissionNumber / 4;
		
		for (int i=0; i<5; i++) {
			if (i < CheckEffectYes) {
				Medal[i].RenderStart();
			}
			else {
				MedalMask[i].RenderStart();
			}
		}
		
		// Each medal animates once ever: the flag key is set before the trigger, so later calls at
		// the same mission number only show the medal.
		if (MissionNumber == 4 && PlayerPrefs.GetInt("MissionNumberEffect_0",0) == 0) {
			PlayerPrefs.SetInt("MissionNumberEffect_0",1);
			Medal[0].GetComponent<Animator>().SetTrigger("ontriger");
		}
		if (MissionNumber == 8 && PlayerPrefs.GetInt("MissionNumberEffect_1",0) == 0) {
			PlayerPrefs.SetInt("MissionNumberEffect_1",1);
			Medal[1].GetComponent<Animator>().SetTrigger("ontriger");
		}
		if (MissionNumber == 12 && PlayerPrefs.GetInt("MissionNumberEffect_2",0) == 0) {
			PlayerPrefs.SetInt("MissionNumberEffect_2",1);
			Medal[2].GetComponent<Animator>().SetTrigger("ontriger");
		}
		if (MissionNumber == 16 && PlayerPrefs.GetInt("MissionNumberEffect_3",0) == 0) {
			PlayerPrefs.SetInt("MissionNumberEffect_3",1);
			Medal[3].GetComponent<Animator>().SetTrigger("ontriger");
		}
		if (MissionNumber == 20 && PlayerPrefs.GetInt("MissionNumberEffect_4",0) == 0) {
			PlayerPrefs.SetInt("MissionNumberEffect_4",1);
			Medal[4].GetComponent<Animator>().SetTrigger("ontriger");
		}
	}

	public void ButtonTest() {
		ShowInterstitial ();
	}

	public void ShowAdcolony() {

	}

	public void ShowCoinPusherCircuBingo() {
		Application.OpenURL("market://details?id=jp.ne.evvador.CoinPusherCircusBingo");
	}

	public void ShowCoinPusherCircuBingoDrums() {
		Application.OpenURL("market://details?id=jp.ne.evvador.coinpushercircusdrums");
	}

	/// <summary>
	/// Runs on every switch to the title, including the first frame after launch.
	/// </summary>
	public void TitleInit() {

		CPCBBtn.SetActive(true);
		CPCDBtn.SetActive(true);

		OnGuiLength = 0;
		OnGuiTiming = 0;

		// The MaxCoin ranges do not overlap, so exactly one TexChange runs per arch; MaxCoin 7000
		// falls in 5000 to 9999 and gives TexChange(1,0).
		if (pReelSpinMain.MaxCoin < 1000) {
			CoinARC[0].TexChange(0,1);
		}

		if ((pReelSpinMain.MaxCoin >= 1000) && ( pReelSpinMain.MaxCoin < 5000)) {
			CoinARC[0].TexChange(0,0);
		}

		if ((pReelSpinMain.MaxCoin >= 5000) && ( pReelSpinMain.MaxCoin < 10000)) {
			CoinARC[0].TexChange(1,0);
		}
		if ((pReelSpinMain.MaxCoin >= 10000) && ( pReelSpinMain.MaxCoin < 50000)) {
			CoinARC[0].TexChange(2,0);
		}
		if (pReelSpinMain.MaxCoin >= 50000 ) {
			CoinARC[0].TexChange(3,0);
		}

		// Same tier pattern with thresholds 10, 50, 200 and 500 and second argument 3; MaxBar
		// below uses the same thresholds with 2.
		if (pReelSpinMain.MaxSeven < 10) {
			CoinARC[1].TexChange(0,1);
		}
		if ((pReelSpinMain.MaxSeven >= 10) && (pReelSpinMain.MaxSeven < 50)) {
			CoinARC[1].TexChange(0,3);
		}
		if ((pReelSpinMain.MaxSeven >= 50) && (pReelSpinMain.MaxSeven < 200)) {
			CoinARC[1].TexChange(1,3);
		}
		if ((pReelSpinMain.MaxSeven >= 200) && (pReelSpinMain.MaxSeven < 500)) {
			CoinARC[1].TexChange(2,3);
		}
		if (pReelSpinMain.MaxSeven >= 500 ) {
			CoinARC[1].TexChange(3,3);
		}

		if (pReelSpinMain.MaxBar < 10) {
			CoinARC[2].TexChange(0,1);
		}
		if ((pReelSpinMain.MaxBar >= 10) && (pReelSpinMain.MaxBar < 50)) {
			CoinARC[2].TexChange(0,2);
		}
		if ((pReelSpinMain.MaxBar >= 50) && (pReelSpinMain.MaxBar < 200)) {
			CoinARC[2].TexChange(1,2);
		}
		if ((pReelSpinMain.MaxBar >= 200) && (pReelSpinMain.MaxBar < 500)) {
			CoinARC[2].TexChange(2,2);
		}
		if (pReelSpinMain.MaxBar >= 500 ) {
			CoinARC[2].TexChange(3,2);
		}

		//タイトルに戻ってきた時
		if (OldGameMode != -1) {
			// Skipped on first launch (OldGameMode -1), so no reveal and no sound then.
			CoinARC[0].RenderStart();
			CoinARC[1].RenderStart();
			CoinARC[2].RenderStart();
			StartBtnObj.RenderStart();
			pMission.RenderStart();
			
			PushButton.PlayOneShot(PushButton.clip);
		}
		
		pReelSpinMain.LampColorChange(); 

		pMenuBackMove.RenderStop();
		pMissionClear.RenderStop();
		
		// Reveals medals or masks and plays any medal animation not yet shown.
		MissionCompEffect();

		int Pos = MissionDataTbl[MissionNumber].Get_NormaDataPos();
		// At mission 20 only the name is shown.
		if (MissionNumber < 20) {
			NormaDataStr = " " + MissionNormaData[Pos] + "/" + MissionDataTbl[MissionNumber].Get_NormaDataPosData() + " " + MissionDataTbl[MissionNumber].Get_GetCoins();
		}
		else {
			NormaDataStr = string.Empty;
		}
		
		//起動3回に一回レビュー依頼モーダル
		if (ShowRateDialog == false) {
			// ShowRateDialog limits the check to once per session and AlreadyYesNo, set before
			// showing, limits the dialog to once ever; boot 3 shows it and boots 6 and 9 do not.
			if (PlayerPrefs.GetInt("pBootCnt",0) % 3 == 0) {
				ShowRateDialog = true;
				int AlreadyYesNoCnt = PlayerPrefs.GetInt("AlreadyYesNo",0);
				if (AlreadyYesNoCnt == 0) {
					PlayerPrefs.SetInt("AlreadyYesNo",1);
					RateDialog.SetActive (true);
				}
			}
		}
	}

	/// <summary>
	/// The 500-coin bonus is saved at once so it survives even if the app closes in the store.
	/// </summary>
	public void RateYes() {
		pReelSpinMain.CoinHave += 500;
		Application.OpenURL("market://details?id=jp.ne.evvador.CoinPusher2");
		Save();
		RateDialog.SetActive(false);
	}
	
	public void RateNo() {
		Save();
		RateDialog.SetActive(false);
	}

	private IEnumerator HiddenAdmob() {
		yield return new WaitForSeconds(90);
	}
	
	/// <summary>
	/// Hides the title elements and store buttons and plays the button sound on each switch into
	/// the game.
	/// </summary>
	public void GameInit() {
		StartCoroutine("HiddenAdmob");
		
		CPCBBtn.SetActive(false);
		CPCDBtn.SetActive(false);

		CoinARC[0].RenderStop();
		CoinARC[1].RenderStop();
		CoinARC[2].RenderStop();
		StartBtnObj.RenderStop();
		pMission.RenderStop();
		
		PushButton.PlayOneShot(PushButton.clip);

		for (int i=0; i<5; i++) {
			Medal[i].RenderStop();
			MedalMask[i].RenderStop();
		}
		
	}

	/// <summary>
	/// Returns true when the current mission's counter has reached its target; a target of 0 never
	/// clears. Counter 2 against target 2 awards the reward and moves to the next mission.
	/// </summary>
	public bool CheckMissionClear() {
		
		int cnt = MissionDataTbl[MissionNumber].Get_NormaDataPosData();
		
		if (cnt != 0) {
			if (MissionNormaData[MissionDataTbl[MissionNumber].Get_NormaDataPos()] >= cnt) {
				// The clear overlay shows only during play; on the title MissionCompEffect updates
				// the medals instead.
				if (GameMode == 1) {
					pMenuBackMove.RenderStart();
					pMissionClear.RenderStart();
					pMissionClear.GetComponent<Animator>().SetTrigger("ontriger");
				}
				pReelSpinMain.AddCoin_X(MissionDataTbl[MissionNumber].Get_GetCoins());
				MissionNumber += 1;
				
				// Written at once rather than waiting for the next Save; all 11 counters then
				// reset, so no slot carries progress into the next mission.
				PlayerPrefs.SetInt("MissionNumber",MissionNumber);
				MissionNormaDataReset();
				RedrawNormal();
				if (GameMode == 0) {
					MissionCompEffect();
				}
				return true;
				
			}
			else {
				// Not cleared: the text is rebuilt with the new count, which restarts the typing
				// effect.
				RedrawNormal();
			}
		}
		return false;
	}

	/// <summary>
	/// Builds the same text as TitleInit and restarts the typing so OnGUI's Substring starts from
	/// the new string.
	/// </summary>
	public void RedrawNormal() {
		
		int Pos = MissionDataTbl[MissionNumber].Get_NormaDataPos();
		if (MissionNumber < 20) {
			NormaDataStr = " " + MissionNormaData[Pos] + "/" + MissionDataTbl[MissionNumber].Get_NormaDataPosData() + " " + MissionDataTbl[MissionNumber].Get_GetCoins();
		}
		else {
			NormaDataStr = string.Empty;
		}
		
		OnGuiLength = 0;
		OnGuiTiming = 0;
	}
}
