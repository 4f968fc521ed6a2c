/*
 * Runs a three-reel slot on a coin pusher along with the player's coin and ball credits. Each lamp
 * queued by SetLampOn pays for one spin: while idle in game mode 1, Update pops a lamp color,
 * draws an outcome in LotReelSymbol and sets each reel's target in StartReelSpin. It then advances
 * SpinMode (0 idle, 1 stopping reels in order, 2 settle wait, 4 win wait) until CheckReelHitDeme
 * and HitToWin queue payouts. Payout and full-push coins wait in lists and are spawned a few
 * frames apart. Start must fill the reel and lamp arrays before Init, which uses them.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ReelSpinMain : MonoBehaviour
{

	public GameObject Coin5Base;
	public GameObject ADDBALLBase;
	public GameObject CoinBase;
	public ReelSpin[] ReelSpinScript;
	public SpinLampMeshChange[] SpinLampMeshChangeScript;
	public BallMesh BallMeshScript;
	public ScoreOut[] ScoreOutScript;
	public MovePusher MovePusherScript;
	public GameMainControl GameMainControlScript;

	//音源ゲット
	AudioSource DropCoin;
	AudioSource DropCoin2;
	AudioSource DropCoin3;
	AudioSource DropCoin4;

	AudioSource fanfare1;
	AudioSource fanfare2;
	AudioSource fanfare3;
	AudioSource fanfare4;

	AudioSource DropBall;

	/// <summary>
	/// Set when an extra ball is spawned and cleared by AddGetBall, so DropAddBall_Lot spawns no
	/// second ball until AddGetBall runs.
	/// </summary>
	public bool BallOnlyOne;

	/// <summary>
	/// Row is LampKindNumber-1; LotReelSymbol adds column 0 to a genrand_N(50) draw for the Big
	/// check and column 1 on top for the RB check, so larger numbers mean more hits.
	/// </summary>
	public int[][] LotTable = new int[][]{
		new int[]{ 7,10},
		new int[]{10,13},
		new int[]{13,15},
		new int[]{16,16},
		new int[]{16,16}
	};	// {A+B+Shina,B}/5

	/// <summary>
	/// Row is LampKindNumber-1; thresholds that LotReelSymbol adds in turn to a genrand_N(20) draw
	/// to pick Big pair index 0, 1 or 2, else 3.
	/// </summary>
	public int[][] LotHitTable = new int[][]{
		new int[]{0,2,0},
		new int[]{2,2,0},
		new int[]{3,2,1},
		new int[]{6,2,6},
		new int[]{6,2,6}
	};	// {x+1=A,x*A+B,x*(A+B)+C,x*(A+B+C)+1*D,x*(A+B+C+D)+RND}/5

	public MersenneTwister pRand;

	public int[] HazureDeme;
	/// <summary>
	/// Pairs of symbol indices for the first and second stopping reels, rows chosen by SetHitKind
	/// (0 miss, 1 Big, 2 RB) and pairs by SetLotDeme. Row 0 holds 18 unequal pairs, then equal
	/// pairs from index 18. Row 1 holds only equal pairs, with symbols 0, 2, 4 and 5 that HitToWin
	/// pays. The first 10 pairs of row 2 contain a 5.
	/// </summary>
	public int[][] DemeData = new int[][]{
		new int[]{
			0,1,	//3Bar
			0,2,
			0,4,
			0,6,
			1,0,
			1,2,
			1,4,
			2,0,
			2,1,
			2,4,
			2,6,
			4,0,
			4,1,
			4,2,
			4,6,
			6,0,
			6,2,
			6,4,
			0,0,	//2BarHaz
			2,2,
			4,4,
			5,5 },
		new int[]{
			0,0,	//2BarHaz
			2,2,
			4,4,
			5,5 },
		new int[]{
			0,5,	//7
			1,5,
			2,5,
			4,5,
			5,0,
			5,1,
			5,2,
			5,4,
			5,6,
			6,5,
			0,1,	//BE
			0,2,
			0,4,
			0,6,
			1,0,
			1,2,
			1,4,
			1,6,
			2,0,
			2,1,
			2,4,
			2,6,
			4,0,
			4,1,
			4,2,
			4,6,
			6,0,
			6,1,
			6,2,
			6,4
		}
	};	//{ヨコリール,タテリール,ハズレ} //ハズレの1Dの目はワリだけど見かけ倒し

	/// <summary>
	/// Pending spins, one entry per lit lamp holding a lamp kind (1 from SetLampOn, 2 to 4 from
	/// LampColorOverWrite); LampColorChange needs at most 9 entries, one per lamp.
	/// </summary>
	public List<int> LampColorList = new List<int>();
	public int LampOnNums;

	// ---for SetHit---
	public int SpinMode;
	public int LotResult;
	public int SpinStopCnt;
	public int FirstStop;
	public int SeccondStop;
	public int ThirdStop;

	public int SetLotDeme;
	public int SetHitKind;
	public int SetReelStop;

	public int WaitStopEnd;
	public int WaitHitEnd;

	//---Credit---
	public int CoinHave;
	/// <summary>
	/// Displayed credit, stepped toward CoinHave once per frame by ChangeTexCoinHave.
	/// </summary>
	public int CountUpCoinHave;
	public int CountUpCoinHaveTimer;
	public int BallIng;
	public int OldBallIng;

	//---MaxStatus---
	public int MaxCoin;
	public int MaxSeven;
	public int MaxBar;

	//---For COINDrop---
	public int HitCoinDropCnt;
	/// <summary>
	/// Each entry is one coin drop still to spawn; SetWin5Coin only adds 5.
	/// </summary>
	List<int> HitCoinList = new List<int>();

	//---For FULLPUSH---
	public int PusherCoinDropCnt;
	List<int> PusherCoinList = new List<int>();

	//---For Rand---
	public int RandNumberA;
	public int RandNumberB;

	void Start()
	{
		//リールのスクリプト指定
		ReelSpinScript = new ReelSpin[3];
		// Reels and lamps are found by scene object name; Init at the end of Start indexes all
		// three reels and nine lamps, so these lookups must succeed first.
		ReelSpinScript [0] = GameObject.Find ("CoinPusherBase_005_Reel_1").GetComponent<ReelSpin> ();
		ReelSpinScript [1] = GameObject.Find ("CoinPusherBase_005_Reel_2").GetComponent<ReelSpin> ();
		ReelSpinScript [2] = GameObject.Find ("CoinPusherBase_005_Reel_3").GetComponent<ReelSpin> ();

		//リールの番号を指定する
		ReelSpinScript [0].SetID (0);
		ReelSpinScript [1].SetID (1);
		ReelSpinScript [2].SetID (2);


		//里止まるとランプを消す
		SpinLampMeshChangeScript = new SpinLampMeshChange[9];
		SpinLampMeshChangeScript [0] = GameObject.Find ("CoinPusherBase_SpinLamp_1").GetComponent<SpinLampMeshChange> ();
		SpinLampMeshChangeScript [1] = GameObject.Find ("CoinPusherBase_SpinLamp_2").GetComponent<SpinLampMeshChange> ();
		SpinLampMeshChangeScript [2] = GameObject.Find ("CoinPusherBase_SpinLamp_3").GetComponent<SpinLampMeshChange> ();

		SpinLampMeshChangeScript [3] = GameObject.Find ("CoinPusherBase_SpinLamp_4").GetComponent<SpinLampMeshChange> ();
		SpinLampMeshChangeScript [4] = GameObject.Find ("CoinPusherBase_SpinLamp_5").GetComponent<SpinLampMeshChange> ();
		SpinLampMeshChangeScript [5] = GameObject.Find ("CoinPusherBase_SpinLamp_6").GetComponent<SpinLampMeshChange> ();

		SpinLampMeshChangeScript [6] = GameObject.Find ("CoinPusherBase_SpinLamp_7").GetComponent<SpinLampMeshChange> ();
		SpinLampMeshChangeScript [7] = GameObject.Find ("CoinPusherBase_SpinLamp_8").GetComponent<SpinLampMeshChange> ();
		SpinLampMeshChangeScript [8] = GameObject.Find ("CoinPusherBase_SpinLamp_9").GetComponent<SpinLampMeshChange> ();

		BallMeshScript.Init();

		ScoreOutScript = new ScoreOut[7];
		ScoreOutScript [0] = GameObject.Find ("CoinPusherBase_005_SCORE_1").GetComponent<ScoreOut>();
		ScoreOutScript [1] = GameObject.Find ("CoinPusherBase_005_SCORE_2").GetComponent<ScoreOut>();
		ScoreOutScript [2] = GameObject.Find ("CoinPusherBase_005_SCORE_3").GetComponent<ScoreOut>();
		ScoreOutScript [3] = GameObject.Find ("CoinPusherBase_005_SCORE_4").GetComponent<ScoreOut>();
		ScoreOutScript [4] = GameObject.Find ("CoinPusherBase_005_SCORE_5").GetComponent<ScoreOut>();
		ScoreOutScript [5] = GameObject.Find ("CoinPusherBase_005_SCORE_6").GetComponent<ScoreOut>();
		ScoreOutScript [6] = GameObject.Find ("CoinPusherBase_005_SCORE_7").GetComponent<ScoreOut>();

		//Deme指定
		HazureDeme = new int[5];
		HazureDeme [0] = 0;
		HazureDeme [1] = 1;
		HazureDeme [2] = 2;
		HazureDeme [3] = 4;
		HazureDeme [4] = 6;

		//スクリプト取得
		MovePusherScript = GameObject.Find ("CoinPusherBase_005_PusherBox").GetComponent<MovePusher>();
		GameMainControlScript =GameObject.Find("GameMainControlMove").GetComponent<GameMainControl>();

		// 疑似乱数 初期化
		pRand = new MersenneTwister(new ulong[]{
				(ulong)UnityEngine.Random.Range (256, 4095),
				(ulong)UnityEngine.Random.Range (256, 4095),
				(ulong)UnityEngine.Random.Range (256, 4095),
				(ulong)UnityEngine.Random.Range (256, 4095)});

		//SEを取ってくる
		AudioSource[] Audios = GetComponents<AudioSource>();
		DropCoin = Audios[0];
		DropCoin2 = Audios[1];
		DropCoin3 = Audios[2];
		DropCoin4 = Audios[3];

		fanfare1 = Audios[4];
		fanfare2 = Audios[5];
		fanfare3 = Audios[6];
		fanfare4 = Audios[7];

		DropBall = Audios[8];

		OldBallIng = 0;

		Init();
	}

	void Update()
	{
		// A new spin starts only after the previous one has fully settled (SpinMode 0). The popped
		// color selects the odds row in LotReelSymbol and the symbol remap in StartReelSpin, and
		// the lamps are redrawn to show the remaining queue.
		if (LampColorList.Count > 0 && SpinMode == 0 && GameMainControlScript.GameMode == 1){
			int Color = LampColorList [0];
			LampColorList.RemoveAt (0);
			LampColorChange ();

			LotReelSymbol (Color);

			StartReelSpin (Color);
		}

		if (SpinMode == 1){
			// StopCnt is read once per frame, so at most one stage advances per frame even after
			// SpinStopCnt changes below.
			int StopCnt = SpinStopCnt;
			if (StopCnt == 0){
				// The first reel starts with 80 counted frames and is told to stop once they run
				// out. Each later reel is told to stop only when the previous one has entered its
				// slow final approach (Mode 3).
				if (ReelSpinScript [FirstStop].GetRotateSpinCnt() == 0){
					ReelSpinScript [FirstStop].SetNeedStopSpin ();
					SpinStopCnt = 1;
				}
			}
			if (StopCnt == 1){
				if (ReelSpinScript [FirstStop].GetMode () == 3){
					ReelSpinScript [SeccondStop].SetNeedStopSpin ();
					SpinStopCnt = 2;
				}
			}
			if (StopCnt == 2){
				if (ReelSpinScript [SeccondStop].GetMode () == 3){
					ReelSpinScript [ThirdStop].SetNeedStopSpin ();
					SpinStopCnt = 3;
				}
			}
			// All three reels back in Mode 0 means every reel has landed; wait 30 frames before
			// judging the result.
			if (ReelSpinScript [0].GetMode () == 0 && ReelSpinScript [1].GetMode () == 0 && ReelSpinScript [2].GetMode () == 0){
				SpinMode = 2;
				WaitStopEnd = 30;
			}
			
		}
		if (SpinMode == 2){
			if (WaitStopEnd > 0){
				WaitStopEnd--;
			}else{
				// A Big confirmed by CheckReelHitDeme waits for a fanfare keyed on reel 0's
				// symbol. A miss, or an RB that CheckReelHitDeme pays at once, returns straight to
				// idle.
				if (SetHitKind == 0){
					SpinMode = 0;
				}else{
					WaitHitEnd = 0;
					CheckReelHitDeme();
					if (SetHitKind == 1){
						SpinMode = 4;
						WaitForHitToWin( ReelSpinScript [0].Get_TargetSymbolPos());
					}else{
						SpinMode = 0;
					}
				}
			}
		}

		// After WaitHitEnd frames, pays by reel 0's symbol, which equals the other two for a
		// confirmed Big.
		if (SpinMode == 4){	//AddRund
			if (WaitHitEnd > 0){
				WaitHitEnd--;
				
			}else{
				HitToWin(ReelSpinScript [0].Get_TargetSymbolPos());
				SpinMode = 0;
			}
		}

		// Spawns the head entry, then waits before the next: one drop frame plus five countdown
		// frames gives one coin every 6 frames, so SetWin5Coin(100) becomes 20 drops over about
		// 120 frames.
		if (HitCoinList.Count != 0){
			if (HitCoinDropCnt == 0){
				if (HitCoinList[0] == 5){
					Drop5Coins ();
				}
				HitCoinList.RemoveAt(0);
				if (HitCoinList.Count != 0){
					HitCoinDropCnt = 5;
				}
			}else{
				HitCoinDropCnt--;
				if (HitCoinDropCnt <= 0){
					HitCoinDropCnt = 0;
				}
			}
		}

		// The flag is consumed here and 100 entries are appended, each a 5-coin when genrand_N(3)
		// returns 0 and a 1-coin otherwise; resetting the counter makes the first drop immediate.
		if (MovePusherScript.FullPushWinCoin){
			MovePusherScript.FullPushWinCoin = false;
			PusherCoinDropCnt = 0;
			for (int i=0;i<100;i++){
				if (pRand.genrand_N(3) == 0){
					PusherCoinList.Add (5);
				}else{
					PusherCoinList.Add (1);
				}
			}
		}

		if (PusherCoinList.Count != 0){
			if (PusherCoinDropCnt == 0){
				if (PusherCoinList[0] == 5){
					Drop5FullPushCoins();
				}else{
					Drop1FullPushCoins();
				}
				PusherCoinList.RemoveAt(0);
				if (PusherCoinList.Count != 0){
					PusherCoinDropCnt = 5;
				}
			}else{
				PusherCoinDropCnt--;
				if (PusherCoinDropCnt <= 0){
					PusherCoinDropCnt = 0;
				}
			}
		}

		ChangeTexCoinHave ();

		// During a coin tower, or with three or more balls, the full-push texture is shown;
		// otherwise the ball texture is redrawn only when BallIng changes. CheckUpdateBallIng may
		// then start the tower and spend three balls.
		if ((MovePusherScript.CheckTaskFullPushCoinTowerMoveing()) || BallIng >= 3 || (MovePusherScript.FullPushCoinTowerStartFlg)){
			BallMeshScript.FullPushTextureChg();
		}else{
			if (OldBallIng != BallIng ){
				BallMeshScript.SetTexture( BallIng);
				OldBallIng = BallIng;
			}
		}
		CheckUpdateBallIng ();

	}

	public void CoinHaveSetScore()
	{
		// Seven digits run from ScoreOutScript[6] (millions) down to [0] (ones): 1234567 shows
		// 1,2,3,4,5,6,7 from index 6 to 0.
		ScoreOutScript [6].SetScore (CountUpCoinHave / 1000 / 1000 % 10);
		ScoreOutScript [5].SetScore (CountUpCoinHave / 1000 / 100 % 10);

		ScoreOutScript [4].SetScore (CountUpCoinHave / 1000 / 10 % 10);
		ScoreOutScript [3].SetScore (CountUpCoinHave / 1000 / 1 % 10);
		ScoreOutScript [2].SetScore (CountUpCoinHave / 100 / 1 % 10);

		ScoreOutScript [1].SetScore (CountUpCoinHave / 10 / 1 % 10);
		ScoreOutScript [0].SetScore (CountUpCoinHave / 1 / 1 % 10);
	}


	//コイン所持デジットのUV変化
	public void ChangeTexCoinHave(){


		// MaxCoin keeps the highest CoinHave seen.
		if (CoinHave > MaxCoin){
			MaxCoin = CoinHave;
		}
		if(CountUpCoinHave != CoinHave){
			if (CountUpCoinHave > CoinHave){
				CountUpCoinHave--;
				CoinHaveSetScore();
			}else{
				// Counting down is always 1 per frame, and counting up steps by 10 while the gap
				// exceeds 100. From 250 toward 500 the display goes 260, 270 ... 400 (gap 100),
				// then continues by ones. Digits are redrawn only on frames where the value
				// changes.
				int Diff = Mathf.Abs (CoinHave - CountUpCoinHave);
				if (Diff > 100){
					CountUpCoinHave+=10;
				}else{
					CountUpCoinHave++;
				}
				CoinHaveSetScore();
			}
		}
	}

	void OnGUI()
	{
	}

	/// <summary>
	/// Resets reels, lamps, spin state and the hit coin queue; LampColorList, credits and the
	/// full-push queue are kept.
	/// </summary>
	public void Init()
	{
		for (int i=0 ; i < 3 ; i++){
			ReelSpinScript[i].Init();
		}

		for (int i=0 ; i < 9 ; i++){
			SpinLampMeshChangeScript[i].Init();
		}

		LampOnNums = 0;
		SpinMode = 0;
		SpinStopCnt = 0;

		HitCoinList.Clear();
		HitCoinDropCnt = 0;

		SetLotDeme = 0;
		SetHitKind = 0;
		SetReelStop = 0;

		BallOnlyOne = false;

	}

	//Lostテーブル,ハレのり,リアルリまり情報が入ってる
	public void StartReelSpin(int LampKindNumber){

		// Reel 0 always stops first; SetReelStop 1 swaps the stop order of reels 1 and 2.
		FirstStop = 0;
		SeccondStop = 1;
		ThirdStop = 2;
		if (SetReelStop == 1){
			
			FirstStop = 0;
			SeccondStop = 2;
			ThirdStop = 1;
		}

		// First and second reel symbols come from the SetLotDeme-th pair of the row chosen by
		// SetHitKind, so LotReelSymbol must run beforehand.
		int FirstStopHitDeme = DemeData[SetHitKind][SetLotDeme*2];
		int SeccondStopHitDeme = DemeData[SetHitKind][SetLotDeme*2+1];

		int ThirdStopHitDeme = 5;
		// The third reel's default symbol is 5. Kind 2 lamps turn every 5 into 3, and kinds 3 and
		// 4 turn it into 7, so a Big 5,5 pair lands as 3,3,3 or 7,7,7 and pays more in HitToWin.
		if (LampKindNumber == 2){
			if (FirstStopHitDeme == 5){FirstStopHitDeme = 3; }
			if (SeccondStopHitDeme == 5){ SeccondStopHitDeme = 3; } 
			ThirdStopHitDeme = 3;
		}

		//BarOn
		if (LampKindNumber == 3){
			if (FirstStopHitDeme == 5){FirstStopHitDeme = 7; }
			if (SeccondStopHitDeme == 5){ SeccondStopHitDeme = 7; } 
			ThirdStopHitDeme = 7;
		}

		//777
		if (LampKindNumber == 4){
			if (FirstStopHitDeme == 5){FirstStopHitDeme = 7; }
			if (SeccondStopHitDeme == 5){ SeccondStopHitDeme = 7; } 
			ThirdStopHitDeme = 7;
		}

		// The numbers after the symbol are full-speed frames before a stop can be requested, extra
		// fast frames after the request, and extra slow frames near the target. The first reel
		// spins 80 frames; the others keep spinning until Update requests their stop.
		ReelSpinScript [FirstStop].StartRotateReel (FirstStopHitDeme, 80, 0, 0);
		ReelSpinScript [SeccondStop].StartRotateReel (SeccondStopHitDeme, 0, 10, 0);

		// A Big lands the third reel on the same symbol. An unequal pair is demoted to a miss
		// here, so the miss branch below gives the third reel its symbol.
		if (SetHitKind == 1){	//Bigならハズれない
			if (FirstStopHitDeme == SeccondStopHitDeme){
				ReelSpinScript [ThirdStop].StartRotateReel (FirstStopHitDeme, 0, 5, 0);
			}else{
				//表示とヒットのミスマッチの時にヒット0に補正します
				SetHitKind = 0;
			}
		}
		if (SetHitKind == 0){	//ハズレなら当たらない

			// A matching pair on a miss gets a third symbol other than the pair's, with 100 slow
			// frames near the target to draw out the stop; e.g. pair 2,2 picks among 0, 1, 4 and
			// 6.
			if (FirstStopHitDeme == SeccondStopHitDeme){
				List<int> OtherHazureDeme = new List<int>();
				for ( int i=0 ;i < HazureDeme.Length ; i++){
					if (FirstStopHitDeme != HazureDeme[i]){
						OtherHazureDeme.Add (HazureDeme [i]);
					}
				}

				int random_r = OtherHazureDeme[pRand.genrand_N(OtherHazureDeme.Count)];

				ReelSpinScript [ThirdStop].StartRotateReel (random_r, 0, 5, 100);
			}else{
				int random = HazureDeme[pRand.genrand_N(HazureDeme.Length)];

				ReelSpinScript [ThirdStop].StartRotateReel (random, 0,5, 0);
			}

			
		}

		//RBのとき　ハズレなら当たらないようにする
		if (SetHitKind == 2){

			// The third reel shows its default symbol only when neither of the first two already
			// shows it; otherwise it takes a miss symbol from HazureDeme.
			if (FirstStopHitDeme != ThirdStopHitDeme && SeccondStopHitDeme != ThirdStopHitDeme){
				ReelSpinScript [ThirdStop].StartRotateReel (ThirdStopHitDeme, 0,5, 0);

			}else{
				int random = HazureDeme[pRand.genrand_N(HazureDeme.Length)];
				ReelSpinScript [ThirdStop].StartRotateReel (random, 0,5, 0);
			}
		}
		SpinStopCnt = 0;
		SpinMode = 1;
	}

	//ランプの色を更新
	public void LampColorChange(){

		//全消し
		for (int i=0 ; i < 9; i++){
			// All nine lamps are cleared first so lamps beyond the queue stay off, then one lamp
			// per queued entry is lit in queue order.
			SpinLampMeshChangeScript[i].ColorSet(0);
		}

		if (LampColorList.Count == 0){
			return;
		}else{
			int Count = 0;
			foreach(int data in LampColorList){
				SpinLampMeshChangeScript[Count].ColorSet(data);
				Count++;
			}
		}
	}

	public void SetLampOn(){


		// At most nine spins can be queued, one per lamp; further calls are ignored.
		if (LampColorList.Count >= 9){
			return ;
		}

		LampColorList.Add(1);
		LampColorChange();
	}

	public void CheckReelHitDeme(){
		//BIGの時（ひっとしたものとめくらずらす）
		if (SetHitKind == 1){
			// A Big counts only if all three reels landed on the same symbol; otherwise it is
			// demoted to a miss before Update checks for SpinMode 4.
			bool Hit = false;

			//ズレる必要あるかチェック
			if (ReelSpinScript [0].Get_TargetSymbolPos () == ReelSpinScript [1].Get_TargetSymbolPos () && 
				ReelSpinScript [0].Get_TargetSymbolPos () == ReelSpinScript [2].Get_TargetSymbolPos ()){
				Hit = true;
			}
			if (Hit == false){
				SetHitKind = 0;
			}
		}

		//RBの時（纏めてウィンドウに入ったら配る）
		if (SetHitKind == 2){
			// Each of symbols 5, 3 and 7 shown on any reel pays once: 5, 10 and 15 coins (1, 2 and
			// 3 drops), each with a DropAddBall_Lot(2) chance at an extra ball.
			if (ReelSpinScript [0].Get_TargetSymbolPos () == 5 || ReelSpinScript [1].Get_TargetSymbolPos () == 5 || ReelSpinScript [2].Get_TargetSymbolPos () == 5){
				SetWin5Coin(5);
				DropAddBall_Lot(2);
			}
			if (ReelSpinScript [0].Get_TargetSymbolPos () == 3 || ReelSpinScript [1].Get_TargetSymbolPos () == 3 || ReelSpinScript [2].Get_TargetSymbolPos () == 3){
				SetWin5Coin(10);
				DropAddBall_Lot(2);
			}
			if (ReelSpinScript [0].Get_TargetSymbolPos () == 7 || ReelSpinScript [1].Get_TargetSymbolPos () == 7 || ReelSpinScript [2].Get_TargetSymbolPos () == 7){
				SetWin5Coin(15);
				DropAddBall_Lot(2);
			}
		}
	}

	public void SetWin5Coin(int HitNums){
		// Converts a coin count into 5-coin drops by integer division, so 12 gives two drops and
		// the remainder is lost.
		HitNums = HitNums / 5;

		for(int num = 0; num < HitNums ; num++){
			HitCoinList.Add (5);
		}
			
	}

	public void LampColorOverWrite(int NewColor){
		// Keeps the number of queued spins but sets them all to NewColor, which changes the odds
		// row and symbol remap those spins will use.
		int Count = LampColorList.Count;

		LampColorList.Clear();

		for (int i=0;i < Count ; i++){
			LampColorList.Add(NewColor);
		}
		LampColorChange ();
	}

	public void WaitForHitToWin(int ReelSymbol){
		// Sets the frames SpinMode 4 waits before HitToWin and plays a fanfare. Bar (0) and seven
		// (4) wins also update mission counters: each increments index 1 or 2 and index 9 or 10,
		// and zeroes the other of 9 and 10.
		switch(ReelSymbol){
		case 2:
			fanfare2.PlayOneShot( fanfare3.clip );
			WaitHitEnd = 90;
			break;
		case 0:
			WaitHitEnd = 180;
			fanfare1.PlayOneShot( fanfare1.clip );

			//ミッション
			GameMainControlScript.MissionNormaData[1]++;
			GameMainControlScript.MissionNormaData[9]++;
			GameMainControlScript.MissionNormaData[10] = 0;
			GameMainControlScript.CheckMissionClear();
			break;
		case 4:
			WaitHitEnd = 180;
			fanfare2.PlayOneShot( fanfare2.clip );
			//ミッション
			GameMainControlScript.MissionNormaData[2]++;
			GameMainControlScript.MissionNormaData[10]++;
			GameMainControlScript.MissionNormaData[9] = 0;
			GameMainControlScript.CheckMissionClear();
			break;
		case 3:
		case 5:
		case 7:
			fanfare4.PlayOneShot( fanfare4.clip );
			WaitHitEnd = 30;
			break;	
		}
	}

	public void DropAddBall_Lot(int SelRand){

		//ボールのガタ落ち防止
		if (BallOnlyOne == true){
			return;
		}

		// Callers here pass 2, and the ball drops only when the draw is 0.
		if (pRand.genrand_N (SelRand) == 0){
			DropAddBall();
			DropBall.PlayOneShot( DropBall.clip );
		}
	}

	public void HitToWin(int ReelSymbol){
		// Pays by the shared Big symbol. 2 starts a full push, while 0 and 4 pay 100 and 300 coins
		// and count in MaxBar and MaxSeven. 5, 3 and 7 pay 15, 30 and 60 coins, recolor all queued
		// spins to kinds 2, 3 and 4, and may drop a ball.
		switch(ReelSymbol){
		case 2:
			MovePusherScript.SetFullPushFlg();
			break;
		case 0:
			SetWin5Coin(100);
			MaxBar++;
			break;
		case 4:
			SetWin5Coin(300);
			MaxSeven++;
			break;
		case 5:
			SetWin5Coin(15);
			LampColorOverWrite(2);
			DropAddBall_Lot(2);
			break;
		case 3:
			SetWin5Coin(30);
			LampColorOverWrite(3);
			DropAddBall_Lot(2);
			break;
		case 7:
			SetWin5Coin(60);
			LampColorOverWrite(4);
			DropAddBall_Lot(2);
			break;	
		}
	}

	//追加ボール
	public void DropAddBall(){

		Vector3 pos;
		pos.x = 0;
		pos.y = 5;
		pos.z = 2.5f;
		ADDBALLBase.transform.position = pos; 
		// The prefab is moved to the spawn point and cloned with an X tilt of 75..105°, a random Y
		// of 0..180° and Z 90°.
		Instantiate(ADDBALLBase, ADDBALLBase.transform.position, Quaternion.Euler(90+(UnityEngine.Random.value * 30.0f - 15.0f),  UnityEngine.Random.value * 180.0f, 90));
		BallOnlyOne = true;
	}

	public void Drop5Coins(){
		Vector3 pos;
		// Spreads hit coins across the width: draw 0 gives x -0.5 and draw 9 gives 0.4.
		pos.x = pRand.genrand_N(10) /10.0f -0.5f;
		pos.y = 5;
		pos.z = 0.5f;

		Coin5Base.transform.position = pos;
		Instantiate(Coin5Base, Coin5Base.transform.position, Quaternion.Euler(90+(UnityEngine.Random.value * 30.0f - 15.0f),  UnityEngine.Random.value * 180.0f, 90));
		//hit音の演出
		CoinSEOut();
	}

	public void Drop5FullPushCoins(){
		Vector3 pos;
		pos.x = 0;
		pos.y = 5;
		pos.z = 1.6f;

		Coin5Base.transform.position = pos;
		Instantiate(Coin5Base, Coin5Base.transform.position, Quaternion.Euler(90+(UnityEngine.Random.value * 30.0f - 15.0f),  UnityEngine.Random.value * 180.0f, 90));
		//hit音の演出
		CoinSEOut();
	}

	public void Drop1FullPushCoins(){
		Vector3 pos;
		pos.x = 0;
		pos.y = 5;
		pos.z = 1.6f;

		CoinBase.transform.position = pos;
		Instantiate(CoinBase, CoinBase.transform.position, Quaternion.Euler(90+(UnityEngine.Random.value * 30.0f - 15.0f),  UnityEngine.Random.value * 180.0f, 90));
		//hit音の演出
		CoinSEOut();
	}

	//コイン所持を引く
	public bool DecCoinHave(){
		// Returns whether a coin could be spent; at zero or below it clamps to 0 and spends
		// nothing.
		if (CoinHave <= 0){
			CoinHave = 0;
			return false;
		}
		CoinHave--;
		return true;
	}

	//コインを投げる音
	public void CoinSEOut(){
		// Picks one of the four coin sounds for draws 0, 1, 2 and any other value.
		int r = pRand.genrand_N(4);
		if (r == 0 ){
			DropCoin.PlayOneShot(DropCoin.clip );//hit音の演出
		}else if (r == 1){
			DropCoin2.PlayOneShot(DropCoin2.clip );//hit音の演出
		}else if (r == 2){
			DropCoin3.PlayOneShot(DropCoin3.clip );//hit音の演出
		}else{
			DropCoin4.PlayOneShot(DropCoin4.clip );//hit音の演出
		}
	}

	//ミッション用に使うのでうまいこと
	public void CoinCntByFullPush(int addcoin){
		// Mission counter 6 only accumulates after it has been started at a positive value.
		if(GameMainControlScript.MissionNormaData[6] > 0){
			GameMainControlScript.MissionNormaData[6] += addcoin;
		}
	}



	public void AddCoin1()
	{
		// The credit is capped at 999999 below, a value the seven-digit display can show.
		CoinHave ++;
		//オーバーフロー防止
		if (CoinHave >= 999999){
			CoinHave = 999999;
		}
		//追加音の演出
		CoinSEOut();
		//ミッション用
		CoinCntByFullPush(1);
	}

	public void AddCoin5()
	{
		CoinHave+=5;
		//追加音の演出
		//オーバーフロー防止
		if (CoinHave >= 999999){
			CoinHave = 999999;
		}
		CoinSEOut();
		//ミッション用
		CoinCntByFullPush(5);
	}

	public void AddCoin20()
	{
		CoinHave+=20;
		//追加音の演出
		//オーバーフロー防止
		if (CoinHave >= 999999){
			CoinHave = 999999;
		}
		CoinSEOut();

		//ミッション用
		CoinCntByFullPush(20);
	}

	/// <summary>
	/// Unlike the fixed AddCoin methods, this does not feed mission counter 6.
	/// </summary>
	public void AddCoin_X(int addcoin)
	{
		CoinHave+=addcoin;
		//追加音の演出
		//オーバーフロー防止
		if (CoinHave >= 999999){
			CoinHave = 999999;
		}
		CoinSEOut();
	}

	public void  ReadBallIng(int pBallIng){
		BallIng = pBallIng;
		// A restored count is capped at 2, below the 3 that starts a coin tower. Zeroing
		// OldBallIng makes Update redraw the texture for any nonzero count.
		if (BallIng > 2){
			BallIng = 2;
		}
		OldBallIng = 0;
	}

	//玉排出用のやつ
	public void AddGetBall()
	{
		BallIng++;
		DropBall.PlayOneShot( DropBall.clip );
		// The texture index stops at 3 even when BallIng exceeds it.
		int UVCg = BallIng;

		if (UVCg >= 3){
			UVCg = 3;
		}

		BallMeshScript.SetTexture(UVCg);
		//ミッション
		GameMainControlScript.MissionNormaData[0]++;
		GameMainControlScript.MissionNormaData[8]++;
		GameMainControlScript.CheckMissionClear();
		// Clearing this lets DropAddBall_Lot spawn the next extra ball.
		BallOnlyOne = false;
	}

	private void CheckUpdateBallIng(){
		// Skips while any full push or coin tower is running or about to start; otherwise three
		// balls start a coin tower.
		if (MovePusherScript.CheckTaskFullPushMoveing())return;	//FullPush中は更新しない
		if (MovePusherScript.CheckTaskFullPushCoinTowerMoveing())return;	//Coin25小役を吐く
		if (MovePusherScript.FullPushStartFlg)return;
		if (MovePusherScript.FullPushCoinTowerStartFlg)return;
		if( BallIng < 3)return;

		//チャレンジタイム開始
		MovePusherScript.FullPushCoinTowerStartFlg = true;

		// Only three balls are spent, so a count of 4 leaves 1 toward the next tower.
		BallIng -= 3;

		fanfare3.PlayOneShot( fanfare3.clip );
	}

	//Backup用のやつ
	public void ChangeBallIng()
	{
		// During a full push the count stops at 2. Otherwise it may reach 3, where it is reset to
		// 0 below after the texture and OldBallIng are updated.
		if (MovePusherScript.CheckTaskFullPushMoveing() == true){
			if (BallIng < 2){
				BallIng++;
			}
		}else{
			BallIng++;
		}
			
		if (BallIng > 3){
			BallIng = 3;
		}else{
			DropBall.PlayOneShot( DropBall.clip );
		}

		if (false == MovePusherScript.CheckTaskFullPushMoveing()){
			BallMeshScript.SetTexture(BallIng );
		}

		//Backup用
		OldBallIng = BallIng;

		// Reaching 3 here empties the count and resets the full-push texture without setting the
		// tower flag.
		if (BallIng == 3){
			BallIng = 0;		//貯玉は一旦0に
			BallMeshScript.ResetFullPushTextureChg();
			fanfare3.PlayOneShot( fanfare3.clip );
		}
	}
	
	public void RefreshBallIng(){
		//Reload時にテクスチャーを参照するようにする
		BallMeshScript.SetTexture(BallIng);
	}
	

	//設定を軽る
	public void LotReelSymbol(int LampKindNumber){

		//数合わせ抽選表
		RandNumberA = pRand.genrand_N (50);

		// Big when the draw plus column 0 exceeds 49, else RB when adding column 1 also exceeds
		// it. For kind 1 {7,10}, draws of 43 or more give Big, 33 to 42 give RB and lower draws
		// miss.
		int checkpoint = RandNumberA + LotTable[LampKindNumber-1][0];
		SetHitKind = 0;	//replay
		bool AlreadyCheck = false;
		if ( (checkpoint) > 49 ){
			SetHitKind = 1; //replay(Big)
			AlreadyCheck = true;
		}

		checkpoint = checkpoint + LotTable [LampKindNumber-1][1];
		if ( (checkpoint) > 49 && AlreadyCheck == false){
			SetHitKind = 2; //replay(RB)
		}

		RandNumberB = pRand.genrand_N (20);

		//Big時の抽選
		if (SetHitKind == 1){
			// Starts from pair 3 (5,5), and the first threshold crossed by the draw wins. Kind 3
			// {3,2,1} gives pair 0 for draws 17 and up, 1 for 15-16, and 2 for 14. A zero column
			// is never crossed first, so kind 1 {0,2,0} gives only pair 1 (draws 18 and up) or 3.
			checkpoint = RandNumberB + LotHitTable [LampKindNumber - 1] [0];

			//繋ぎ目デメリットよけ
			SetLotDeme = 3;
			AlreadyCheck = false;
			if ( (checkpoint) > 19 && AlreadyCheck == false){
				SetLotDeme = 0;
				AlreadyCheck = true;
			}

			//チャンス狙い４択
			checkpoint += LotHitTable [LampKindNumber - 1]  [1];
			if ( (checkpoint) > 19 && AlreadyCheck == false){
				// Pair 1 (symbol 2, full push) is replaced by pair 3 while MovePusher's TaskMode
				// is nonzero.
				SetLotDeme =  1;
				AlreadyCheck = true;

				//すでにチャンス塔挑戦中は出ないように
				if (MovePusherScript.TaskMode != 0){
					SetLotDeme = 3;	//チェリーにしてやる
				}
			}

			checkpoint += LotHitTable [LampKindNumber - 1]  [2];
			if ( (checkpoint) > 19 && AlreadyCheck == false){
				SetLotDeme = 2;
			}

			//コマズラシ抽選
			SetReelStop = 0;
			// Draws of 33 and above swap the stop order of reels 1 and 2 for a Big.
			if (pRand.genrand_N (100) >= 33){
				//コマズラす
				SetReelStop = 1;
			}
		}

		//Rb時はデメリット推選で決める
		if (SetHitKind == 2){
			// Picks any pair of the RB row by a uniform pair index.
			SetLotDeme = pRand.genrand_N (DemeData[SetHitKind].Length/2);
			SetReelStop = 0;
		}

		//ハズレ時は抽選し、ハレを起こす
		if (SetHitKind == 0){
			// A miss normally uses pairs 0..17, all unequal. Draws of 90 or more instead use an
			// equal pair 18..20 (0,0, 2,2 or 4,4), whose third reel StartReelSpin stops on a
			// different symbol after a slow approach. A second draw of 66 or more also swaps the
			// stop order.
			SetLotDeme = pRand.genrand_N (18); 	//ハズレ出目だけニリにならないようにする
			SetReelStop = 0;
			if (pRand.genrand_N (100) >= 90){
				if (pRand.genrand_N (100) >= 66){
					//コマずらす
					SetReelStop = 1;
				}
				SetLotDeme = pRand.genrand_N (3) + 18; 	//ハズレ出目だけニリにならないようにする
			}
		}

	}
}
