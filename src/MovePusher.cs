/*
 * Drives the coin pusher as a task queue. Each frame, Update runs the sequence that TaskMode
 * selects: it applies the head task's Z speed through the Rigidbody and removes the head on an
 * Invoke timer or once the pusher passes a Z threshold. The normal cycle loops forward and back.
 * When the pusher returns to start, a pending full-push or coin-tower flag switches it into that
 * sequence. Those sequences finish by updating GameMainControl mission data and queuing a return
 * to normal, and the coin-tower sequence also drives MoveUnderBoard and spawns coin layouts chosen
 * by pRand.
 */
using UnityEngine;
using System.Collections.Generic;

public class MovePusher : MonoBehaviour {
	//固定

	public GameObject Coin20Tower;
	public GameObject BallMainMove;

	//共通変数
	public Vector3 moveVector;
	public bool FullPushWinCoin;
	private ReelSpinMain pReelSpinMain ;
	public bool FullPushStartFlg;//フルプッシュ中に
	public bool FullPushCoinTowerStartFlg;//フルプッシュコインタワー中に
	private GameMainControl GameMainControlScript ;
	public MersenneTwister pRand;
	public MoveUnderBoard MoveUnderBoardScript;

	//プシャー移動に関わるクラス
	public class MoveTask{//タスク用クラス
		public int MoveTaskNumber;//タスク番号
		public bool FirstSet;//最初の処理済みフラグ
		public int InvokeTime;
		public float Z_Vector;//変化するベクトル

		public MoveTask( int pMTN , int pIT , float pZv ){
			MoveTaskNumber = pMTN;
			FirstSet = false;
			InvokeTime = pIT;
			Z_Vector = pZv;
		}
	}

	//modeの切り替え　0☆ノーマル　1☆フルプッシュ　2☆フルプッシュコインタワー
	public int TaskMode;

	//リストクラス初期化　フルプッシュとノーマルのクラスを利用するリスト
	private List<MoveTask> MovePusherFullPushTask = new List<MoveTask> ();
	private List<MoveTask> MovePusherNormalTask = new List<MoveTask> ();
	private List<MoveTask> MovePusherFullPushCoinTowerlTask = new List<MoveTask> ();


	// Use this for initialization
	void Start () {
		
		// The int overload of UnityEngine.Random.Range excludes its max, so each of the four seed
		// values lies in 256..4094.
		pRand = new MersenneTwister ( new ulong[]{ 
			(ulong)Random.Range(256 , 4096 -1 ),
			(ulong)Random.Range(256 , 4096 -1 ),
			(ulong)Random.Range(256 , 4096 -1 ),
			(ulong)Random.Range(256 , 4096 -1 )
		});

		// Scene objects are found by name, so renaming ReelSpinMainMove,
		// CoinPusherBase_005_DownBox or GameMainControlMove makes Start fail.
		pReelSpinMain = GameObject.Find ("ReelSpinMainMove").GetComponent<ReelSpinMain> ();
		MoveUnderBoardScript=GameObject.Find("CoinPusherBase_005_DownBox").GetComponent<MoveUnderBoard>();
		GameMainControlScript = GameObject.Find ("GameMainControlMove").GetComponent<GameMainControl> ();
		
		Init ();
	}

	/// <summary>
	/// Clears all three queues before loading the normal cycle, so TaskMode 0 has a head task on
	/// the first Update.
	/// </summary>
	private void Init(){
		FullPushWinCoin = false;
		FullPushStartFlg = false;
		FullPushCoinTowerStartFlg = false;

		moveVector = new Vector3(0.0f,0.0f,0.0f);

		MovePusherFullPushTask.Clear ();
		MovePusherNormalTask.Clear ();
		MovePusherFullPushCoinTowerlTask.Clear ();

		SetNormalPushTask();//最初はノーマルタスクに設定
	}



	// Update is called once per frame
	void Update () {

		switch (TaskMode) {
		case 0://ノーマルモード
			NormalPushTaskUpdate ();
			break;
		case 1://フルプッシュモード
			FullPushTaskUpdate ();
			break;
		case 2://フルプッシュコインタワーモード
			FullPushCoinTowerTaskUpdate();
			break;
		}

	}


	//ノーマルモードタスク更新処理
	private void NormalPushTaskUpdate(){
		// The move uses the current moveVector before the head's first-frame setup below, so a new
		// task's speed takes effect from the next frame.
		GetComponent<Rigidbody> ().MovePosition (GetComponent<Rigidbody> ().transform.position + moveVector * Time.deltaTime);

		if (MovePusherNormalTask [0].FirstSet == false) {
			// Only wait tasks (8) use the timer; forward (7) and return (9) tasks end on position,
			// so their InvokeTime is ignored in this mode.
			if (MovePusherNormalTask [0].MoveTaskNumber == 8) {//待機時間の時だけ、インボークタイム使用して持ち時間でキル登録
				Invoke ("KillNormalPushTask", MovePusherNormalTask [0].InvokeTime);
			} 

			moveVector = new Vector3 (0.0f, 0.0f, MovePusherNormalTask [0].Z_Vector);

			MovePusherNormalTask [0].FirstSet = true;
		}
			

		// The return task ends at Z <= 4.433073, and the next sequence is queued before this head
		// is removed. A full-push request takes precedence over a coin-tower request, and with
		// neither flag set the four-step normal cycle is appended.
		if (MovePusherNormalTask [0].MoveTaskNumber == 9) {//後ろに下げてスタートポジに戻す
			if (GetComponent<Rigidbody> ().transform.position.z <= 4.433073f) {

				if (FullPushStartFlg) {
					SetFullPushTask ();
					FullPushStartFlg = false;

				} else if (FullPushCoinTowerStartFlg) {
					SetFullPushCoinTowerTask ();
					FullPushCoinTowerStartFlg = false;
				} else {
					SetNormalPushTask ();
				}

				//次のタスク登録処理　1回のみ処理するので、ここで
				KillNormalPushTask ();
			}
		} else if (MovePusherNormalTask [0].MoveTaskNumber == 7) {//前に出して押す
			// The forward task ends at Z >= 5.623665; at 0.5 units per second from 4.433073 that
			// takes about 2.38 seconds.
			if (GetComponent<Rigidbody> ().transform.position.z >= 5.623665f) {
				KillNormalPushTask ();
			}
		}

	}


	//ノーマルプッシュ用のタスクを削除
	private void KillNormalPushTask(){
		MovePusherNormalTask.RemoveAt (0);
	}

	//ノーマルタスクにセット
	private void SetNormalPushTask(){
		// Appends to the queue. When called from the return task, that task is still at index 0
		// and is removed right after, which leaves this cycle at the head: wait 1 s, forward at
		// 0.5, wait 1 s, back at -0.5.
		TaskMode = 0;

		MovePusherNormalTask.Add (new MoveTask (8, 1, 0.0f));		//スタート地点で待機
		MovePusherNormalTask.Add (new MoveTask (7, 0, 0.5f));		//前に移動 0,0,0.5f
		MovePusherNormalTask.Add (new MoveTask (8, 1, 0.0f));		//コインを置いて待機
		MovePusherNormalTask.Add (new MoveTask (9, 0, -0.5f));		//スタート地点まで移動 0,0,-0.5f

		moveVector = new Vector3(0.0f,0.0f,0.0f);
	}

	//ノーマルタスクにセット　スタート地点から開始用
	private void SetReturnStartNormalPushTask(){
		// Queued when a full-push or coin-tower sequence ends. It first backs the pusher to Z <=
		// 4.433073, then waits and pushes forward; the InvokeTime of 2 on the moving steps goes
		// unused, because normal mode only times task 8.
		TaskMode = 0;

		MovePusherNormalTask.Add (new MoveTask (9, 2, -0.5f));		//スタート地点まで移動 0,0,-0.5f
		MovePusherNormalTask.Add (new MoveTask (8, 1, 0.0f));		//コインを置いて待機
		MovePusherNormalTask.Add (new MoveTask (7, 2, 0.5f));		//前に移動 0,0,0.5f

		moveVector = new Vector3(0.0f,0.0f,0.0f);
	}

	//フルプッシュフラグをセット
	public void SetFullPushFlg(){
		// Only records the request; NormalPushTaskUpdate acts on it the next time the pusher
		// finishes returning to start.
		FullPushStartFlg = true;
	}

	/////////////=====================================================
	//フルプッシュモードタスク更新処理
	private void FullPushTaskUpdate(){
		
		// Head setup runs once, and the speed is set before this frame's move. Every step except
		// the return (5) gets a timer of InvokeTime seconds.
		if (MovePusherFullPushTask [0].FirstSet == false) {
			MovePusherFullPushTask [0].FirstSet = true;

			moveVector = new Vector3 (0.0f, 0.0f, MovePusherFullPushTask [0].Z_Vector);

			if (MovePusherFullPushTask [0].MoveTaskNumber != 5) {//プッシャーがもどるタスクではなかったら処理
				Invoke ("KillFullPushTask", MovePusherFullPushTask [0].InvokeTime);
			}
		}
		GetComponent<Rigidbody> ().MovePosition (GetComponent<Rigidbody> ().transform.position + moveVector * Time.deltaTime);

		if (MovePusherFullPushTask [0].MoveTaskNumber == 5) {
			if (GetComponent<Rigidbody> ().transform.position.z > 4.451273f) {
				KillFullPushTask ();
			}
		}

	}
		
	//フルプッシュ用のタスクを削除
	private void KillFullPushTask(){
		// Final step 6 notifies ReelSpinMain, increments MissionNormaData[3] and checks it, clears
		// [6] from the 1 set at sequence start, and queues the return-to-start cycle with TaskMode
		// back at 0.
		if (MovePusherFullPushTask [0].MoveTaskNumber == 6) {//リセットしてスタート　ここのみ　地点にもどる
			pReelSpinMain.RefreshBallIng ();
			SetReturnStartNormalPushTask ();
			GameMainControlScript.MissionNormaData [3]++;
			GameMainControlScript.CheckMissionClear ();
			GameMainControlScript.MissionNormaData [6] = 0;
		}
			
		MovePusherFullPushTask.RemoveAt (0);
	}

	//フルプッシュタスクにセット
	private void SetFullPushTask(){
		// The timed steps set the Z travel. Step 3 at +0.5 for 6 s moves about +3.0 and step 4 at
		// -1.65 for 4 s about -6.6, a net of about -3.6. Step 5 then runs at +1.18 per second
		// until Z > 4.451273, and steps numbered 2 hold still for their seconds.
		MovePusherFullPushTask.Add (new MoveTask (2, 1,0.0f));														//シロタスクの停止
		MovePusherFullPushTask.Add (new MoveTask (3, 6, 0.5f));														//プッシャーを下ろす　Y-0.5で消す
		MovePusherFullPushTask.Add (new MoveTask (2, 2, 0.0f));														//.5秒シロタスク停止
		MovePusherFullPushTask.Add (new MoveTask (4, 4, -1.65f));													//メインを前に移動させる　Xの大きい方に移動	0.5が1.125 
		MovePusherFullPushTask.Add (new MoveTask (2, 3, 0.0f));														//3秒シロ
		MovePusherFullPushTask.Add (new MoveTask (5, 3, 1.18f));													//メインを戻す   16のZの位置に戻す
		MovePusherFullPushTask.Add (new MoveTask (2, 3, 0.0f));														//3秒停止
		MovePusherFullPushTask.Add (new MoveTask (6, 1, 0.0f));														//プシャ復活

		TaskMode = 1;

		moveVector = new Vector3(0.0f,0.0f,0.0f);
		// MissionNormaData[6] stays 1 for the whole sequence and is cleared in KillFullPushTask;
		// FullPushWinCoin below is reset to false in Init.
		GameMainControlScript.MissionNormaData [6] = 1;
		FullPushWinCoin = true;
	}

	//フルプッシュモードタスク実行中か
	public bool CheckTaskFullPushMoveing(){
		// True while any full-push step is still queued, including step 6 before its timer fires.
		if (MovePusherFullPushTask.Count == 0) {
			return false;
		} else {
			return true;
		}
	}
		
	//フルプッシュコインタワーフラグをセット
	public void SetFullPushCoinTowerFlg(){
		// Deferred like SetFullPushFlg until the pusher is back at start.
		FullPushCoinTowerStartFlg = true;
	}

	//フルプッシュコインタワーモード更新処理
	private void FullPushCoinTowerTaskUpdate(){

		if (MovePusherFullPushCoinTowerlTask [0].FirstSet == false) {
			MovePusherFullPushCoinTowerlTask [0].FirstSet = true;

			moveVector = new Vector3 (0.0f, 0.0f, MovePusherFullPushCoinTowerlTask [0].Z_Vector);

			// Steps 5, 10 and 12 end on a condition instead of a timer: 5 on the pusher's Z, 10
			// when the under board stops, and 12 in the same frame after spawning.
			bool	AutoKillTimerFlg = true;
			if( MovePusherFullPushCoinTowerlTask [0].MoveTaskNumber == 5 ||
				MovePusherFullPushCoinTowerlTask [0].MoveTaskNumber == 10 ||
				MovePusherFullPushCoinTowerlTask [0].MoveTaskNumber == 12){ 
				AutoKillTimerFlg = false;
			}

			if (AutoKillTimerFlg == true) {//プッシャーがもどるタスクではなかったら処理
				Invoke ("KillFullPushCoinTowerTask", MovePusherFullPushCoinTowerlTask [0].InvokeTime);
			}

			// The under board starts in the head's first frame. Step 10 pushes it toward negative
			// Z, and step 5 starts pulling it back while the pusher itself returns.
			if (MovePusherFullPushCoinTowerlTask [0].MoveTaskNumber == 10) {//押し出しモードに変更
				MoveUnderBoardScript.SetPushMode();

			} else if(MovePusherFullPushCoinTowerlTask [0].MoveTaskNumber == 5){//手前タスクから戻りタスクになるのでここでモード切替え　
				MoveUnderBoardScript.SetPullMode();
			}
		}

		GetComponent<Rigidbody> ().MovePosition (GetComponent<Rigidbody> ().transform.position + moveVector * Time.deltaTime);

		if (MovePusherFullPushCoinTowerlTask [0].MoveTaskNumber == 5) {
			if (GetComponent<Rigidbody> ().transform.position.z > 4.451273f) {
				KillFullPushCoinTowerTask ();
			}
		}else if( MovePusherFullPushCoinTowerlTask [0].MoveTaskNumber == 10 ){
			// GetMove becomes false once MoveUnderBoard stops itself past Z -3.164874.
			if( MoveUnderBoardScript.GetMove()==false ){
				KillFullPushCoinTowerTask();
			}
		}

		//コインタワーセットタスク
		if (MovePusherFullPushCoinTowerlTask [0].MoveTaskNumber == 12) {
			SetCoinTower ();
			KillFullPushCoinTowerTask ();
		}

	}

	//フルプッシュ用のタスクを削除
	private void KillFullPushCoinTowerTask(){
		// Same ending as KillFullPushTask, but it counts MissionNormaData[4] instead of [3].
		if (MovePusherFullPushCoinTowerlTask [0].MoveTaskNumber == 6) {//リセットしてスタート　ここのみ　地点にもどる
			pReelSpinMain.RefreshBallIng ();
			SetReturnStartNormalPushTask ();
			GameMainControlScript.MissionNormaData [4]++;
			GameMainControlScript.CheckMissionClear ();
			GameMainControlScript.MissionNormaData [6] = 0;
		}
		
		MovePusherFullPushCoinTowerlTask.RemoveAt (0);
	}

	//フルプッシュタスクにセット
	private void SetFullPushCoinTowerTask(){
		// Opens like the full push (net about -3.6 Z after step 4). It then adds the board push,
		// the tower spawn, a 1 s hold, the pusher return, a 3 s hold and step 6; FullPushWinCoin
		// is not set on this path.
		MovePusherFullPushCoinTowerlTask.Add (new MoveTask (2, 1,0.0f));											//シロタスクの停止
		MovePusherFullPushCoinTowerlTask.Add (new MoveTask (3, 6, 0.5f));											//プッシャーを下ろす　Y-0.5で消す
		MovePusherFullPushCoinTowerlTask.Add (new MoveTask (2, 2, 0.0f));											//.5秒シロタスク停止
		MovePusherFullPushCoinTowerlTask.Add (new MoveTask (4, 4, -1.65f));											//メインを前に移動させる　Xの大きい方に移動	0.5が1.125 
		MovePusherFullPushCoinTowerlTask.Add (new MoveTask (10, 0, 0.0f));											//底板移動
		MovePusherFullPushCoinTowerlTask.Add (new MoveTask (12, 0, 0.0f));											//コインタワー出現 ここでタワー生成
		MovePusherFullPushCoinTowerlTask.Add (new MoveTask (2, 1,0.0f));											//シロタスクの停止
		MovePusherFullPushCoinTowerlTask.Add (new MoveTask (5, 3, 1.18f));											//メインを戻す   16のZの位置に戻す
		MovePusherFullPushCoinTowerlTask.Add (new MoveTask (2, 3, 0.0f));											//3秒停止
		MovePusherFullPushCoinTowerlTask.Add (new MoveTask (6, 1, 0.0f));											//プシャ復活

		TaskMode = 2;

		moveVector = new Vector3(0.0f,0.0f,0.0f);
		GameMainControlScript.MissionNormaData [6] = 1;
	}

	//フルプッシュコインタワーモード実行中か
	public bool CheckTaskFullPushCoinTowerMoveing(){
		// True while any coin-tower step remains queued.
		if (MovePusherFullPushCoinTowerlTask.Count == 0) {
			return false;
		} else {
			return true;
		}
	}


	//==================以下はコインタワー処理====================

	public void SetCoinTower(){
		// The first draw chooses a group (0, then 1 or 2, then any other value), and a second draw
		// picks the layout within it. In the last two groups, any drawn value other than 0 to 2
		// falls to the default layout.
		int TowerType = pRand.genrand_N (6);

		if (TowerType == 0) {
			int coinTowerType = pRand.genrand_N (2);

			if (coinTowerType == 0) {
				SetCoinTower005 ();
			} else {
				SetCoinTower009 ();
			}

		} else if (TowerType == 1 || TowerType == 2) {
			switch (pRand.genrand_N (4)) {
			case 0:
				SetCoinTower006 ();
				break;
			case 1:
				SetCoinTower004 ();
				break;
			case 2:
				SetCoinTower003 ();
				break;
			default:
				SetCoinTower008 ();
				break;
			}

		} else {

			switch (pRand.genrand_N (4)) {
			case 0:
				SetCoinTower000 ();
				break;
			case 1:
				SetCoinTower001 ();
				break;
			case 2:
				SetCoinTower002 ();
				break;
			default:
				SetCoinTower007 ();
				break;
			}


		}

	}

	//玉子に関する記述
	private void Set2DanTower( float z ){
		// Each SetNDanTower stacks a triangle with N coins on the bottom row and one fewer on each
		// level up, every level shifted half a grid step. N = 2, 3, 4 and 5 give 3, 6, 10 and 15
		// coins, all at grid depth z.
		SetCoinTowerBase (-0.5f,0.0f,z);
		SetCoinTowerBase ( 0.5f,0.0f,z);
		SetCoinTowerBase ( 0.0f,1.0f,z);
	}

	private void Set3DanTower( float z ){
		SetCoinTowerBase (0.0f,0.0f,z);
		SetCoinTowerBase ( -1.0f,0.0f,z);
		SetCoinTowerBase ( 1.0f,0.0f,z);
		SetCoinTowerBase (-0.5f,1.0f,z);
		SetCoinTowerBase ( 0.5f,1.0f,z);
		SetCoinTowerBase ( 0.0f,2.0f,z);
	}

	private void Set4DanTower( float z ){
		SetCoinTowerBase (-1.5f,0.0f,z);
		SetCoinTowerBase ( -0.5f,0.0f,z);
		SetCoinTowerBase ( 0.5f,0.0f,z);
		SetCoinTowerBase ( 1.5f,0.0f,z);
		SetCoinTowerBase (-1.0f,1.0f,z);
		SetCoinTowerBase ( 0.0f,1.0f,z);
		SetCoinTowerBase ( 1.0f,1.0f,z);
		SetCoinTowerBase (-0.5f,2.0f,z);
		SetCoinTowerBase ( 0.5f,2.0f,z);
		SetCoinTowerBase ( 0.0f,3.0f,z);
	}

	private void Set5DanTower( float z ){
		SetCoinTowerBase (-2.0f,0.0f,z);
		SetCoinTowerBase ( -1.0f,0.0f,z);
		SetCoinTowerBase ( 0.0f,0.0f,z);
		SetCoinTowerBase ( 1.0f,0.0f,z);
		SetCoinTowerBase ( 2.0f,0.0f,z);
		SetCoinTowerBase (-1.5f,1.0f,z);
		SetCoinTowerBase ( -0.5f,1.0f,z);
		SetCoinTowerBase ( 0.5f,1.0f,z);
		SetCoinTowerBase ( 1.5f,1.0f,z);
		SetCoinTowerBase (-1.0f,2.0f,z);
		SetCoinTowerBase (-0.0f,2.0f,z);
		SetCoinTowerBase ( 1.0f,2.0f,z);
		SetCoinTowerBase (-0.5f,3.0f,z);
		SetCoinTowerBase ( 0.5f,3.0f,z);
		SetCoinTowerBase ( 0.0f,4.0f,z);
	}

	//玉子に関するコードはここまで
	//三角に関するコードはここから

	private void SetCoinTower000(){
		Set3DanTower (0.0f);
	}

	/// <summary>
	/// Paired layouts put the larger triangle at grid z -0.5 and the smaller at +0.5.
	/// SetCoinTowerBase maps these to world Z -6.5625 and -5.4375, 1.125 apart.
	/// </summary>
	private void SetCoinTower001(){
		Set3DanTower (-0.5f);
		Set2DanTower (0.5f);
	}

	private void SetCoinTower002(){
		Set4DanTower (0.0f);
	}

	private void SetCoinTower003(){
		Set4DanTower (-0.5f);
		Set3DanTower (0.5f);
	}

	private void SetCoinTower004(){
		Set5DanTower (0.0f);
	}

	private void SetCoinTower005(){
		Set5DanTower (-0.5f);
		Set4DanTower (0.5f);
	}

	//三角に関するコードはここまで
	//その他をこれから
	//3段の丸型タワー
	private void Set3CircleTower(){
		// Twelve coins on three levels, each with its own grid x and z instead of one shared
		// depth.
		SetCoinTowerBase ( 0.0f, 0.0f, -0.3f );
		SetCoinTowerBase ( -1.0f, 0.0f, 0.05f );
		SetCoinTowerBase ( 1.0f, 0.0f, 0.05f );
		SetCoinTowerBase ( -1.8f, 0.0f, 0.975f );
		SetCoinTowerBase ( 1.8f, 0.0f, 0.975f );
		SetCoinTowerBase ( -1.4f, 1.0f, 0.46f );
		SetCoinTowerBase ( 1.4f, 1.0f, 0.46f );
		SetCoinTowerBase ( -0.5f, 1.0f, -0.1f );
		SetCoinTowerBase ( 0.5f, 1.0f, -0.1f );
		SetCoinTowerBase ( -0.95f, 2.0f, 0.1f );
		SetCoinTowerBase ( 0.95f, 2.0f, 0.1f );
		SetCoinTowerBase ( 0.0f, 2.0f, -0.2f );
	}

	//左を2コあける移動
	private void SetCoinTower006(){
		// Adds two coins on level 3 above the 12-coin base, 14 in all.
		Set3CircleTower ();
		SetCoinTowerBase ( -0.5f, 3.0f, -0.1f );
		SetCoinTowerBase ( 0.5f,  3.0f, -0.1f );
	}

	private void SetCoinTower007(){
		Set3CircleTower ();

	}
	//こうしA se
	private void SetKousiACoin( float y ,float z ){
		// Row A has five coins at whole grid x from -2 to 2, and row B six at half steps from -2.5
		// to 2.5, so alternating them by level places each coin over a gap below.
		SetCoinTowerBase ( -2.0f, y, z );
		SetCoinTowerBase ( -1.0f, y, z );
		SetCoinTowerBase ( 0.0f, y, z );
		SetCoinTowerBase ( 1.0f, y, z );
		SetCoinTowerBase ( 2.0f, y, z );
	}
	//こうしB se
	private void SetKousiBCoin( float y ,float z ){
		SetCoinTowerBase ( -2.5f, y, z );
		SetCoinTowerBase ( -1.5f, y, z );
		SetCoinTowerBase ( -0.5f, y, z );
		SetCoinTowerBase ( 0.5f, y, z );
		SetCoinTowerBase ( 1.5f, y, z );
		SetCoinTowerBase ( 2.5f, y, z );
	}

	//浅い格子状
	private void SetCoinTower008(){
		// Three alternating levels give 5 + 6 + 5 = 16 coins; SetCoinTower009 continues to five
		// levels and 27 coins.
		SetKousiACoin ( 0.0f ,-0.5f);
		SetKousiBCoin ( 1.0f ,-0.5f);
		SetKousiACoin ( 2.0f ,-0.5f);
	}

	private void SetCoinTower009(){
		SetKousiACoin ( 0.0f ,-0.5f);
		SetKousiBCoin ( 1.0f ,-0.5f);
		SetKousiACoin ( 2.0f ,-0.5f);
		SetKousiBCoin ( 3.0f ,-0.5f);
		SetKousiACoin ( 4.0f ,-0.5f);
	}

	//=========
	public void SetTest(){
		// Same five-level grid as SetCoinTower009, but every coin is shifted +4.2 grid units in z,
		// which is 4.725 in world Z.
		float zz=4.2f;
		SetKousiACoin ( 0.0f ,-0.5f+zz);
		SetKousiBCoin ( 1.0f ,-0.5f+zz);
		SetKousiACoin ( 2.0f ,-0.5f+zz);
		SetKousiBCoin ( 3.0f ,-0.5f+zz);
		SetKousiACoin ( 4.0f ,-0.5f+zz);
	}

	//直接コイン配置
	public void SetCoinTowerBase_Direct ( float x , float y , float z ){
		// Takes world coordinates without scaling. Like SetCoinTowerBase, it moves the Coin20Tower
		// template itself before cloning it there, so the template keeps the last position used.
		Vector3	Base = new Vector3();

		Base.x = x;
		Base.y = y;
		Base.z = z;

		Coin20Tower.transform.position = Base;
	
		Instantiate ( Coin20Tower, Coin20Tower.transform.position, Quaternion.Euler ( -90.0f , 0.0f , 0.0f ) );
	}

	//コインセット処理ベース部分
	public void SetCoinTowerBase ( float x , float y , float z ) {
		Vector3	Base = new Vector3();

		// Converts grid to world: x and z steps are 1.125, levels are 0.4 high starting at -0.1,
		// and z is offset by -6. For example, (0.5, 1, 0.5) becomes (0.5625, 0.3, -5.4375).
		Base.x = 1.125f * x;
		Base.y = 0.4f * y -0.1f;
		Base.z = -6.0f + 1.125f * z;

		Coin20Tower.transform.position = Base;
		Instantiate ( Coin20Tower, Coin20Tower.transform.position, Quaternion.Euler ( -90.0f , 0.0f , 0.0f ) );
	}

	//ぼーる生成
	public void SetBallBase ( float x , float y , float z ) {
		Vector3	Base = new Vector3();

		// Same grid as SetCoinTowerBase, but without the -0.1 level offset and with no rotation,
		// cloning BallMainMove.
		Base.x = 1.125f * x;
		Base.y = 0.4f * y;
		Base.z = -6.0f + 1.125f * z;

		BallMainMove.transform.position = Base;
		Instantiate ( BallMainMove, BallMainMove.transform.position, Quaternion.Euler ( 0.0f , 0.0f , 0.0f ) );
	}
}
