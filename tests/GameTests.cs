/*
 * Drives the game through the example host. Each test gets a new instance, so the constructor
 * resets saved values, captures the console and builds the scene afresh before any script field is
 * touched. Time moves by PlayerLoop.RunFrame calls rather than by the clock, and input goes
 * through Program.Command. Results are read from script fields, Program.Status text, clone counts
 * and the captured output. A new session is a quit command followed by Launch, with PlayerPrefs
 * kept between them, and a fixed MersenneTwister key put into pRand makes draws repeat.
 */
using System;
using System.IO;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.Native;
using UnityEngine;
using Xunit;

// The engine stand-in keeps its scene, time and PlayerPrefs in static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The game as the example's scene joins it: frames run by the stand-in's loop, taps and messages sent
// as the example sends them.
public class GameTests {

	GameMainControl main;
	ReelSpinMain reels;
	MovePusher pusher;
	/// <summary>
	/// The game's link openings and ads show up as console lines, which this captures.
	/// </summary>
	StringWriter output = new StringWriter();

	public GameTests(){
		// Statics outlive each test, so saved values are wiped before Launch loads them, and the
		// console is taken first so that launch messages land in output.
		Program.RealTime = false;
		PlayerPrefs.DeleteAll();
		Console.SetOut(output);
		Launch();
	}

	void Launch(){
		// Program.Launch clears and rebuilds the scene, so the fields are looked up again;
		// references from before point to objects no longer in it.
		Program.Launch();
		main = Script<GameMainControl>("GameMainControlMove");
		reels = Script<ReelSpinMain>("ReelSpinMainMove");
		pusher = Script<MovePusher>("CoinPusherBase_005_PusherBox");
	}

	static T Script<T>(string name){
		return GameObject.Find(name).GetComponent<T>();
	}

	static bool Shown(string name){
		return GameObject.Find(name).GetComponent<Renderer>().enabled;
	}

	static void Frames(int count){
		for (int i = 0; i < count; i++){
			PlayerLoop.RunFrame();
		}
	}

	static int Plays(string name){
		int plays = 0;
		// Sums playCount over every AudioSource on the object, so a sound counts whichever source
		// played it.
		foreach (AudioSource source in GameObject.Find(name).GetComponents<AudioSource>()){
			plays += source.playCount;
		}
		return plays;
	}

	void Play(){
		Program.Command("click CoinPusherBase_Title_Start_5_06");
		Frames(1);
	}

	[Fact]
	public void TitleScreenOnLaunch(){
		Assert.Equal(300, reels.CoinHave);
		Assert.Contains("digits 0000300", Program.Status());
		Assert.Contains("shown: arcs 1 (0,1) 1 (0,1) 1 (0,1)  start 1  mission 1  medals 00000  masks 11111", Program.Status());
		Frames(60);
		Assert.Equal(" 2 RedBall", GUI.lastText);
		Frames(60);
		Assert.Equal(" 2 RedBalls 0/2 200", GUI.lastText);
		Assert.Null(GameObject.Find("ModalImg"));
		Assert.NotNull(GameObject.Find("Bingo"));
		Assert.NotNull(GameObject.Find("Button"));
		Assert.Contains("shows at the Top", output.ToString());
	}

	[Fact]
	public void StartAGame(){
		reels.CoinHave = 123;
		Play();
		Assert.Equal(1, main.GameMode);
		Assert.Contains("shown: arcs 0 (0,1) 0 (0,1) 0 (0,1)  start 0  mission 0  medals 00000  masks 00000", Program.Status());
		Assert.Null(GameObject.Find("Bingo"));
		Assert.Null(GameObject.Find("Button"));
		Assert.Equal(1, Plays("GameMainControlMove"));
		Assert.Equal(123, PlayerPrefs.GetInt("CoinHave", 0));
	}

	[Fact]
	public void BackToTheTitle(){
		Play();
		reels.CoinHave = 456;
		Program.Command("click CoinPusherBase_Menu");
		Frames(1);
		Assert.Equal(0, main.GameMode);
		Assert.Contains("shown: arcs 1 (0,1) 1 (0,1) 1 (0,1)  start 1  mission 1  medals 00000  masks 11111", Program.Status());
		Assert.NotNull(GameObject.Find("Bingo"));
		Assert.Equal(2, Plays("GameMainControlMove"));
		Assert.Equal(456, PlayerPrefs.GetInt("CoinHave", 0));
	}

	[Fact]
	public void TitleRefill(){
		reels.CoinHave = 299;
		// PastTime is set in ticks back from now: 2.5 s back adds nothing, 3 s back adds 3 to make
		// 302, and at 302 a further 3 s adds nothing.
		main.PastTime = DateTime.Now.AddSeconds(-2.5).Ticks;
		Frames(1);
		Assert.Equal(299, reels.CoinHave);
		main.PastTime = DateTime.Now.AddSeconds(-3).Ticks;
		Frames(1);
		Assert.Equal(302, reels.CoinHave);
		main.PastTime = DateTime.Now.AddSeconds(-3).Ticks;
		Frames(1);
		Assert.Equal(302, reels.CoinHave);
	}

	[Fact]
	public void SaveAndRestore(){
		reels.CoinHave = 250;
		reels.BallIng = 3;
		reels.MaxCoin = 1234;
		reels.MaxSeven = 12;
		reels.MaxBar = 55;
		reels.LampColorList.Add(2);
		reels.LampColorList.Add(3);
		main.MissionNumber = 5;
		main.MissionNormaData[0] = 2;
		main.MissionNormaData[9] = 1;
		Program.Command("quit");
		// EndTime is put 10 minutes back after the quit, so the relaunch adds coins for the time
		// away: 250 comes back as 270, while BallIng comes back one lower, 3 to 2.
		PlayerPrefs.SetString("EndTime", DateTime.Now.AddMinutes(-10).Ticks.ToString());
		Launch();
		Assert.Equal(270, reels.CoinHave);
		Assert.Equal(2, reels.BallIng);
		Assert.Equal(1234, reels.MaxCoin);
		Assert.Equal(12, reels.MaxSeven);
		Assert.Equal(55, reels.MaxBar);
		Assert.Equal(new[]{ 2, 3 }, reels.LampColorList);
		Assert.Contains("lamps 2 3 0", Program.Status());
		Assert.Equal(5, main.MissionNumber);
		Assert.Equal(2, main.MissionNormaData[0]);
		Assert.Equal(1, main.MissionNormaData[9]);
	}

	[Fact]
	public void CoinCounter(){
		Program.Command("send ReelSpinMainMove AddCoin_X 50");
		// The shown counter moves one coin a frame toward CoinHave: 300 plus 50 shows 349 after 49
		// frames and 350 after 50.
		Frames(49);
		Assert.Contains("digits 0000349", Program.Status());
		Frames(1);
		Assert.Contains("digits 0000350", Program.Status());
		Assert.Equal(350, reels.MaxCoin);
	}

	[Fact]
	public void SpinLamps(){
		Program.Command("send ReelSpinMainMove SetLampOn");
		Program.Command("send ReelSpinMainMove SetLampOn");
		Assert.Equal(2, reels.LampColorList.Count);
		Assert.Contains("lamps 1 1 0 0 0 0 0 0 0", Program.Status());
	}

	[Fact]
	public void ReelsSpinAndStopOnTheirSymbols(){
		Play();
		// With key 23 the draw is a hit of kind 1 with every reel aiming at symbol 5; the spin
		// takes the one lit lamp.
		reels.pRand = new MersenneTwister(new ulong[]{ 23 });
		Program.Command("send ReelSpinMainMove SetLampOn");
		Frames(1);
		Assert.Equal(1, reels.SpinMode);
		Assert.Equal(1, reels.SetHitKind);
		Assert.Contains("lamps 0 0 0", Program.Status());
		int frames = 0;
		while (reels.SpinMode != 0 && frames < 3000){
			Frames(1);
			frames++;
		}
		for (int i = 1; i <= 3; i++){
			ReelSpin reel = Script<ReelSpin>("CoinPusherBase_005_Reel_" + i);
			Assert.Equal(0, reel.Mode);
			Assert.Equal(5, reel.TargetSymbolPos);
			Assert.InRange(reel.transform.eulerAngles.z, 269.5f, 270.5f);
		}
		// The payout comes as Coin5 clones six frames apart, three in all: one by the stop, then
		// after 6 and 12 more frames, and none in the 30 after.
		Assert.Equal(1, Program.Spawned("Coin5"));
		Frames(5);
		Assert.Equal(1, Program.Spawned("Coin5"));
		Frames(1);
		Assert.Equal(2, Program.Spawned("Coin5"));
		Frames(6);
		Assert.Equal(3, Program.Spawned("Coin5"));
		Frames(30);
		Assert.Equal(3, Program.Spawned("Coin5"));
	}

	[Fact]
	public void PusherCycle(){
		// The pusher rests at its starting z for 29 frames, goes forward past 5.623665, holds
		// there at least a frame, comes back to rest and goes out again, all in TaskMode 0.
		Frames(29);
		Assert.Equal(4.433073f, pusher.transform.position.z);
		Frames(80);
		Assert.True(pusher.transform.position.z >= 5.623665f);
		Frames(20);
		float front = pusher.transform.position.z;
		Frames(1);
		Assert.Equal(front, pusher.transform.position.z);
		Frames(80);
		Assert.True(pusher.transform.position.z <= 4.433073f);
		Frames(110);
		Assert.True(pusher.transform.position.z >= 5.623665f);
		Assert.Equal(0, pusher.TaskMode);
	}

	[Fact]
	public void FullPush(){
		Play();
		reels.pRand = new MersenneTwister(new ulong[]{ 1 });
		// With key 1, SetFullPushFlg puts the pusher in TaskMode 1 within 7 seconds of frames; 28
		// seconds later exactly 100 coins have come out across Coin and Coin5 and the task is back
		// at 0.
		Program.Command("send CoinPusherBase_005_PusherBox SetFullPushFlg");
		Frames(7 * 30);
		Assert.Equal(1, pusher.TaskMode);
		Frames(28 * 30);
		Assert.Equal(100, Program.Spawned("Coin") + Program.Spawned("Coin5"));
		Assert.InRange(Program.Spawned("Coin5"), 15, 50);
		Assert.Equal(0, pusher.TaskMode);
		Assert.Equal(1, main.MissionNormaData[3]);
	}

	[Fact]
	public void CoinTower(){
		pusher.pRand = new MersenneTwister(new ulong[]{ 1 });
		main.MissionNumber = 1;
		for (int i = 0; i < 3; i++){
			Program.Command("send ReelSpinMainMove AddGetBall");
		}
		Frames(1);
		Assert.Equal(0, reels.BallIng);
		// Starting at 0, the minimum records only how far the under board goes below zero; it must
		// pass -3.164874 and end above its resting z.
		float board = 0.0f;
		for (int frame = 0; frame < 50 * 30; frame++){
			Frames(1);
			board = Math.Min(board, GameObject.Find("CoinPusherBase_005_DownBox").transform.position.z);
			if (pusher.TaskMode == 2){
				Assert.Equal(4, Program.Cell("BallMesh", 0.2f));
			}
		}
		Assert.True(board < -3.164874f);
		Assert.True(GameObject.Find("CoinPusherBase_005_DownBox").transform.position.z > 1.571794f);
		Assert.Equal(10, Program.Spawned("Coin20Tower"));
		Assert.Equal(0, pusher.TaskMode);
		Assert.Equal(1, main.MissionNormaData[4]);
	}

	[Fact]
	public void CoinPayout(){
		Program.Command("send ReelSpinMainMove AddCoin1");
		Program.Command("send ReelSpinMainMove AddCoin5");
		Program.Command("send ReelSpinMainMove AddCoin20");
		Program.Command("send ReelSpinMainMove AddCoin_X 10");
		// 300 plus 1, 5, 20 and 10 gives 336, with one sound for each payout.
		Assert.Equal(336, reels.CoinHave);
		Assert.Equal(4, Plays("ReelSpinMainMove"));
		Assert.Equal(0, main.MissionNormaData[6]);
		pusher.SetFullPushFlg();
		// Counter 6 takes nothing from payouts until the pusher is in TaskMode 1; one AddCoin5
		// then makes it 6.
		while (pusher.TaskMode != 1){
			Frames(1);
		}
		Program.Command("send ReelSpinMainMove AddCoin5");
		Assert.Equal(6, main.MissionNormaData[6]);
	}

	[Fact]
	public void SpendACoin(){
		Program.Command("send ReelSpinMainMove DecCoinHave");
		Assert.Equal(299, reels.CoinHave);
	}

	[Fact]
	public void Balls(){
		// After DropAddBall and DropAddBall_Lot(1) there are two AddBall clones; AddGetBall takes
		// BallIng to 1 with ball look 1 and counts in counters 0 and 8.
		reels.DropAddBall();
		Program.Command("send ReelSpinMainMove AddGetBall");
		Assert.Equal(1, reels.BallIng);
		Assert.Equal(1, Program.Cell("BallMesh", 0.2f));
		Assert.Equal(1, main.MissionNormaData[0]);
		Assert.Equal(1, main.MissionNormaData[8]);
		reels.DropAddBall_Lot(1);
		Assert.Equal(2, Program.Spawned("AddBall"));
		// ChangeBallIng steps the ball on, to look 2 and then to BallIng 0 with look 0;
		// RefreshBallIng redraws the look from BallIng as it was set.
		Program.Command("send ReelSpinMainMove ChangeBallIng");
		Assert.Equal(2, Program.Cell("BallMesh", 0.2f));
		Program.Command("send ReelSpinMainMove ChangeBallIng");
		Assert.Equal(0, reels.BallIng);
		Assert.Equal(0, Program.Cell("BallMesh", 0.2f));
		reels.BallIng = 2;
		Program.Command("send ReelSpinMainMove RefreshBallIng");
		Assert.Equal(2, Program.Cell("BallMesh", 0.2f));
	}

	[Fact]
	public void Missions(){
		Play();
		// The first ball leaves mission 0 open; the second clears it, moving to mission 1, paying
		// 200 to make 500, zeroing all eleven counters and triggering the clear animation.
		Program.Command("send ReelSpinMainMove AddGetBall");
		Assert.Equal(0, main.MissionNumber);
		Assert.False(Shown("CoinPusherBase_MissionClear"));
		Program.Command("send ReelSpinMainMove AddGetBall");
		Assert.Equal(1, main.MissionNumber);
		Assert.Equal(500, reels.CoinHave);
		Assert.Equal(new int[11], main.MissionNormaData);
		Assert.True(Shown("CoinPusherBase_MissionClear"));
		Assert.True(Shown("CoinPusherBase_MenuBack"));
		Animator clear = Script<Animator>("CoinPusherBase_MissionClear");
		Assert.Equal("ontriger", clear.lastTrigger);
		clear.lastTrigger = null;
		Program.Command("send GameMainControlMove MissionMove");
		Assert.Equal("ontriger", clear.lastTrigger);
		Program.Command("click CoinPusherBase_Menu");
		Frames(120);
		Assert.Equal(" 2 BARs 0/2 200", GUI.lastText);
	}

	[Fact]
	public void RateDialog(){
		// The constructor's launch is the first, so these two make the third, which shows the
		// dialog; RateYes adds 500 coins, saves them, opens the store page and hides the dialog.
		Launch();
		Launch();
		Assert.NotNull(GameObject.Find("ModalImg"));
		Program.Command("send GameMainControlMove RateYes");
		Assert.Equal(800, reels.CoinHave);
		Assert.Equal(800, PlayerPrefs.GetInt("CoinHave", 0));
		Assert.Contains("OpenURL market://details?id=jp.ne.evvador.CoinPusher2", output.ToString());
		Assert.Null(GameObject.Find("ModalImg"));
	}

	[Fact]
	public void Ads(){
		Program.Command("send GameMainControlMove ButtonTest");
		Program.Command("send GameMainControlMove ButtonTest");
		// Splitting on the ad line gives one more piece than the times it appears, so two presses
		// leave two.
		Assert.Equal(2, output.ToString().Split("Interstitial ca-app-pub-XXXXXXXXXXXXXXXX/YYYYYYYYYY shown").Length - 1);
	}

	[Fact]
	public void CrossPromotion(){
		Program.Command("send GameMainControlMove ShowCoinPusherCircuBingo");
		Program.Command("send GameMainControlMove ShowCoinPusherCircuBingoDrums");
		Assert.Contains("OpenURL market://details?id=jp.ne.evvador.CoinPusherCircusBingo", output.ToString());
		Assert.Contains("OpenURL market://details?id=jp.ne.evvador.coinpushercircusdrums", output.ToString());
	}

	[Fact]
	public void DirectSpawns(){
		Program.Command("send CoinPusherBase_005_PusherBox SetTest");
		Assert.Equal(27, Program.Spawned("Coin20Tower"));
		pusher.SetCoinTowerBase_Direct(1.0f, 2.0f, 3.0f);
		// New clones go to the end of PlayerLoop.Objects, so the last entry is the one just made.
		GameObject tower = PlayerLoop.Objects[PlayerLoop.Objects.Count - 1];
		Assert.Equal(new Vector3(1.0f, 2.0f, 3.0f), tower.transform.position);
		Assert.Equal(270.0f, tower.transform.eulerAngles.x);
		pusher.SetBallBase(1.0f, 1.0f, 1.0f);
		GameObject ball = PlayerLoop.Objects[PlayerLoop.Objects.Count - 1];
		Assert.Equal("BallMain(Clone)", ball.name);
		Assert.Equal(new Vector3(1.125f, 0.4f, -4.875f), ball.transform.position);
	}

	[Fact]
	public void PlayGamesClient(){
		Application.isEditor = true;
		Assert.IsType<DummyClient>(PlayGamesClientFactory.GetPlatformPlayGamesClient(new PlayGamesClientConfiguration()));
		Application.isEditor = false;
		NativeClient client = Assert.IsType<NativeClient>(PlayGamesClientFactory.GetPlatformPlayGamesClient(new PlayGamesClientConfiguration()));
		Assert.IsType<GooglePlayGames.Android.AndroidClient>(client.client);
	}

	[Fact]
	public void ArcTiersTakeTheirBounds(){
		// All three maxima rise together, so a row sits on each bound: from 1000, 10, 10 the rows
		// turn from 1 to 0, 3 and 2, and the columns step to 1 at 5000, 50, 50, are 2 by 10000,
		// 200, 200 and step to 3 at 50000, 500, 500.
		int[][] cases = new int[][]{
			//MaxCoin, MaxSeven and MaxBar, then the columns and rows of the three arcs
			new int[]{ 999, 9, 9,        0, 1, 0, 1, 0, 1 },
			new int[]{ 1000, 10, 10,     0, 0, 0, 3, 0, 2 },
			new int[]{ 4999, 49, 49,     0, 0, 0, 3, 0, 2 },
			new int[]{ 5000, 50, 50,     1, 0, 1, 3, 1, 2 },
			new int[]{ 10000, 200, 200,  2, 0, 2, 3, 2, 2 },
			new int[]{ 49999, 499, 499,  2, 0, 2, 3, 2, 2 },
			new int[]{ 50000, 500, 500,  3, 0, 3, 3, 3, 2 },
		};
		foreach (int[] tier in cases){
			reels.MaxCoin = tier[0];
			reels.MaxSeven = tier[1];
			reels.MaxBar = tier[2];
			main.TitleInit();
			for (int arc = 0; arc < 3; arc++){
				Assert.Equal(tier[3 + arc * 2], Program.Cell("CoinPusherBase_005_arch_" + arc, 0.25f));
				Assert.Equal(tier[4 + arc * 2], Program.Cell("CoinPusherBase_005_arch_" + arc, 0.25f, true));
			}
		}
	}

	[Fact]
	public void OfflineRefillIsCappedAt300(){
		reels.CoinHave = 200;
		Program.Command("quit");
		// Three hours away still tops up only to 300: 200 comes back as 300, while 400, already
		// above, stays 400.
		PlayerPrefs.SetString("EndTime", DateTime.Now.AddHours(-3).Ticks.ToString());
		Launch();
		Assert.Equal(300, reels.CoinHave);
		reels.CoinHave = 400;
		Program.Command("quit");
		PlayerPrefs.SetString("EndTime", DateTime.Now.AddHours(-3).Ticks.ToString());
		Launch();
		Assert.Equal(400, reels.CoinHave);
	}

	[Fact]
	public void CoinsStayWithin0And999999(){
		reels.CoinHave = 999990;
		reels.AddCoin20();
		Assert.Equal(999999, reels.CoinHave);
		reels.AddCoin_X(5);
		Assert.Equal(999999, reels.CoinHave);
		reels.CoinHave = 0;
		Assert.False(reels.DecCoinHave());
		Assert.Equal(0, reels.CoinHave);
	}

	[Fact]
	public void DigitsCountTowardCoinHave(){
		reels.CoinHave = 401;
		// The digits step toward CoinHave rather than jump: from 300 they show 310 after one frame
		// and 311 after two, then 310 once CoinHave drops to 100, while MaxCoin keeps the 401
		// reached.
		Frames(1);
		Assert.Contains("digits 0000310", Program.Status());
		Frames(1);
		Assert.Contains("digits 0000311", Program.Status());
		reels.CoinHave = 100;
		Frames(1);
		Assert.Contains("digits 0000310", Program.Status());
		Assert.Equal(401, reels.MaxCoin);
	}

	[Fact]
	public void LotReelSymbolFollowsItsThresholds(){
		// Kind runs 1 to 4 and TaskMode switches every four draws, so each kind is drawn with the
		// pusher both at 0 and at 1.
		reels.pRand = new MersenneTwister(new ulong[]{ 1, 2, 3, 4 });
		int[] seen = new int[4];
		for (int draw = 0; draw < 2000; draw++){
			int kind = draw % 4 + 1;
			pusher.TaskMode = draw % 8 < 4 ? 0 : 1;
			reels.LotReelSymbol(kind);
			int[] lot = reels.LotTable[kind - 1];
			int[] hit = reels.LotHitTable[kind - 1];
			int a = reels.RandNumberA;
			int b = reels.RandNumberB;
			// The expected result is worked again from RandNumberA and B: kind 1 when A + lot[0] >
			// 49, kind 2 when A + lot[0] + lot[1] > 49, else 0; for example, A 30 with lot[0] 25
			// gives 55, kind 1. For kind 1, the second band of B gives 1 with the pusher at 0 and
			// 3 otherwise.
			int expected = a + lot[0] > 49 ? 1 : (a + lot[0] + lot[1] > 49 ? 2 : 0);
			Assert.Equal(expected, reels.SetHitKind);
			if (expected == 1){
				int deme = b + hit[0] > 19 ? 0 : b + hit[0] + hit[1] > 19 ? (pusher.TaskMode == 0 ? 1 : 3) : b + hit[0] + hit[1] + hit[2] > 19 ? 2 : 3;
				Assert.Equal(deme, reels.SetLotDeme);
				seen[deme]++;
			}else{
				// For other kinds only the range is checked: the draw must fall within the first
				// Length/2 entries of DemeData for that kind.
				Assert.InRange(reels.SetLotDeme, 0, reels.DemeData[expected].Length / 2 - 1);
			}
		}
		Assert.DoesNotContain(0, seen);
	}

	[Fact]
	public void AMissWithMatchingReelsNeverLinesUp(){
		Play();
		// With kind 0, demes 18 to 21 put the first two reels on one symbol and the third on
		// another, for every kind passed to StartReelSpin.
		for (int deme = 18; deme <= 21; deme++){
			for (int kind = 1; kind <= 4; kind++){
				reels.SetHitKind = 0;
				reels.SetLotDeme = deme;
				reels.StartReelSpin(kind);
				int[] symbols = new int[3];
				for (int i = 0; i < 3; i++){
					symbols[i] = reels.ReelSpinScript[i].Get_TargetSymbolPos();
				}
				Assert.Equal(symbols[0], symbols[1]);
				Assert.NotEqual(symbols[0], symbols[2]);
			}
		}
	}

	[Fact]
	public void ABigPaysOnlyWhenTheReelsLineUpAndAnRBPaysOnce(){
		Play();
		// Targets are set directly; over the two passes, with the third reel on 4 and then on 0,
		// only one pays: 20 Coin5, one BAR and counter 1.
		foreach (int third in new[]{ 4, 0 }){
			reels.ReelSpinScript[0].TargetSymbolPos = 0;
			reels.ReelSpinScript[1].TargetSymbolPos = 0;
			reels.ReelSpinScript[2].TargetSymbolPos = third;
			reels.SetHitKind = 1;
			reels.SpinMode = 2;
			reels.WaitStopEnd = 0;
			Frames(300);
		}
		Assert.Equal(1, reels.MaxBar);
		Assert.Equal(1, main.MissionNormaData[1]);
		Assert.Equal(20, Program.Spawned("Coin5"));

		reels.ReelSpinScript[0].TargetSymbolPos = 5;
		reels.ReelSpinScript[1].TargetSymbolPos = 0;
		reels.ReelSpinScript[2].TargetSymbolPos = 1;
		reels.SetHitKind = 2;
		reels.SpinMode = 2;
		reels.WaitStopEnd = 0;
		Frames(30);
		Assert.Equal(21, Program.Spawned("Coin5"));
	}

	[Fact]
	public void LampsAreCappedAtNineAndRecoloured(){
		for (int i = 0; i < 10; i++){
			reels.SetLampOn();
		}
		Assert.Equal(9, reels.LampColorList.Count);
		// Ten lamps are asked for but only nine kept; with three left, LampColorOverWrite(4)
		// recolours those three and leaves the rest dark.
		reels.LampColorList.RemoveRange(3, 6);
		reels.LampColorOverWrite(4);
		Assert.Contains("lamps 4 4 4 0 0 0 0 0 0", Program.Status());
	}

	[Fact]
	public void MissionRulesHoldAcrossLaunches(){
		main.MissionNumber = 20;
		main.MissionNormaData[0] = 99;
		// Mission 20 does not clear even with counter 0 at 99; mission 3 clears with counter 3 at
		// 2, shows the first medal and triggers its animation.
		Assert.False(main.CheckMissionClear());
		main.MissionNumber = 3;
		main.MissionNormaData[3] = 2;
		Assert.True(main.CheckMissionClear());
		Assert.True(Shown("CoinPusherBase_MissionCoin001"));
		Assert.Equal("ontriger", Script<Animator>("CoinPusherBase_MissionCoin001").lastTrigger);
		Program.Command("quit");
		Launch();
		Assert.Equal(4, main.MissionNumber);
		Assert.True(Shown("CoinPusherBase_MissionCoin001"));
		Assert.Null(Script<Animator>("CoinPusherBase_MissionCoin001").lastTrigger);
	}

	[Fact]
	public void RateDialogOnlyOnTheThirdLaunchAndOnce(){
		// The constructor's launch is the first, so this one is the second and shows no dialog;
		// the next is the third, and after RateNo no later launch shows it again.
		Launch();
		Assert.Null(GameObject.Find("ModalImg"));
		Launch();
		Program.Command("send GameMainControlMove RateNo");
		Assert.Null(GameObject.Find("ModalImg"));
		for (int i = 0; i < 3; i++){
			Launch();
			Assert.Null(GameObject.Find("ModalImg"));
		}
	}
}
