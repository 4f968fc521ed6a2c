// The host: Unity's part and no more. It lays out the scene's objects under the names that the scripts
// look up, runs the frames, and takes a player's taps and the scene's messages as typed commands, one
// a line: click NAME, send NAME METHOD [INT], run SECONDS, quit.
using System;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

public class Program {

	// The frames of a run keep to real time, so that GameMainControl's clock sees the time pass; the
	// tests turn it off.
	public static bool RealTime = true;

	/// <summary>
	/// Command has already called PlayerLoop.Quit when it returns false, so that path returns at
	/// once; only the end of input reaches the Quit below, so either way the loop quits exactly
	/// once.
	/// </summary>
	public static void Main(){
		Launch();
		Console.WriteLine(Status());
		string line;
		while ((line = Console.ReadLine()) != null){
			if (!Command(line)){
				return;
			}
		}
		PlayerLoop.Quit();
	}

	/// <summary>
	/// Only the pusher and the under board are given a z, their resting depths, which the tests'
	/// pusher and tower checks measure against.
	/// </summary>
	static GameObject Make(string name, float z = 0.0f){
		GameObject obj = new GameObject(name);
		obj.transform.position = new Vector3(0.0f, 0.0f, z);
		return obj;
	}

	// An object that the scripts show, hide or texture, with its script.
	static T Shown<T>(string name) where T : Component, new(){
		GameObject obj = Make(name);
		// Status reads every shown object through GetComponent<Renderer>(), both for Shows and for
		// Cell's texture offset, so the Renderer must be there.
		obj.AddComponent<Renderer>();
		return obj.AddComponent<T>();
	}

	// The scene as the game's scene file lays it out, then its first frame.
	public static void Launch(){
		// Clearing lets Launch run again after a quit, as the tests do; otherwise the old objects
		// stay in PlayerLoop.Objects, and SceneObject returns the first object whose name matches.
		PlayerLoop.Clear();
		GameObject main = Make("GameMainControlMove");
		main.AddComponent<GameMainControl>();
		main.AddComponent<AudioSource>();

		ReelSpinMain reels = Make("ReelSpinMainMove").AddComponent<ReelSpinMain>();
		for (int i = 0; i < 9; i++){
			reels.gameObject.AddComponent<AudioSource>();
		}
		// The scripts clone these; Spawned counts only names with (Clone) added, so these objects
		// themselves never count.
		reels.Coin5Base = Make("Coin5");
		reels.ADDBALLBase = Make("AddBall");
		reels.CoinBase = Make("Coin");
		reels.BallMeshScript = Shown<BallMesh>("BallMesh");

		for (int i = 1; i <= 3; i++){
			Make("CoinPusherBase_005_Reel_" + i).AddComponent<ReelSpin>().gameObject.AddComponent<AudioSource>();
		}
		for (int i = 1; i <= 9; i++){
			Shown<SpinLampMeshChange>("CoinPusherBase_SpinLamp_" + i);
		}
		// Status reads SCORE_7 first, so it is the leftmost digit and SCORE_1 the units.
		for (int i = 1; i <= 7; i++){
			Shown<ScoreOut>("CoinPusherBase_005_SCORE_" + i);
		}

		GameObject pusher = Make("CoinPusherBase_005_PusherBox", 4.433073f);
		pusher.AddComponent<Rigidbody>();
		MovePusher movePusher = pusher.AddComponent<MovePusher>();
		movePusher.Coin20Tower = Make("Coin20Tower");
		movePusher.BallMainMove = Make("BallMain");
		GameObject board = Make("CoinPusherBase_005_DownBox", 1.571794f);
		board.AddComponent<Rigidbody>();
		board.AddComponent<MoveUnderBoard>();

		for (int i = 0; i < 3; i++){
			Shown<CoinArc>("CoinPusherBase_005_arch_" + i);
		}
		for (int i = 1; i <= 5; i++){
			Shown<Medal>("CoinPusherBase_MissionCoin00" + i).gameObject.AddComponent<Animator>();
			Shown<Medal>("CoinPusherBase_MissionCoin006_00" + i).gameObject.AddComponent<Animator>();
		}
		Shown<StartBtn>("CoinPusherBase_Title_Start_5_06");
		Shown<Mission>("CoinPusherBase_Title_Mission_5_05");
		Shown<MissionClear>("CoinPusherBase_MissionClear").gameObject.AddComponent<Animator>();
		Shown<MenuBackMove>("CoinPusherBase_MenuBack");
		Shown<MenuMesh>("CoinPusherBase_Menu");
		Shown<HaruMobileVersion>("HaruMobileVersion");
		// These carry no script and only their active flag is read; since GameObject.Find misses
		// inactive objects, the tests use it to see them hidden.
		Make("ModalImg");
		Make("Bingo");
		Make("Button");

		// Every object must exist before this frame, because the scripts find each other by name,
		// as StartBtn's Start does with GameMainControlMove.
		PlayerLoop.RunFrame();
	}

	// One command; false once the game has quit.
	public static bool Command(string line){
		// Runs of spaces count as one, and a blank line does nothing and prints no status.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0){
			return true;
		}
		GameObject target = words.Length > 1 ? GameObject.Find(words[1]) : null;
		int number = 0;
		if (words[0] == "quit"){
			PlayerLoop.Quit();
			return false;
		}else if (words[0] == "run" && words.Length == 2 && int.TryParse(words[1], out number)){
			Run(number);
		}else if ((words[0] == "click" || words[0] == "send") && words.Length > 1 && target == null){
			Console.WriteLine("no active object " + words[1]);
			return true;
		}else if (words[0] == "click" && words.Length == 2){
			PlayerLoop.Tap(target);
		}else if (words[0] == "send" && words.Length == 3){
			target.SendMessage(words[2]);
		}else if (words[0] == "send" && words.Length == 4 && int.TryParse(words[3], out number)){
			target.SendMessage(words[2], number);
		}else{
			Console.WriteLine("unknown command: " + line + " (click NAME, send NAME METHOD [INT], run SECONDS, quit)");
			return true;
		}
		Console.WriteLine(Status());
		return true;
	}

	static void Run(int seconds){
		Stopwatch clock = Stopwatch.StartNew();
		for (int frame = 1; frame <= seconds * 30; frame++){
			PlayerLoop.RunFrame();
			if (RealTime){
				// The loop sleeps until frame*1000/30 ms have passed since the start, so slow
				// frames are made up rather than stretching the run: at frame 30 with 940 ms gone
				// it sleeps 60. Math.Max stops a negative wait, which Thread.Sleep would reject
				// or, at -1, take as endless.
				Thread.Sleep(Math.Max(0, (int)(frame * 1000 / 30 - clock.ElapsedMilliseconds)));
			}
		}
	}

	/// <summary>
	/// Unlike GameObject.Find, this sees inactive objects too, so Status can report the dialog and
	/// promotion objects while hidden; a name not found gives null, and the callers below then
	/// throw.
	/// </summary>
	static GameObject SceneObject(string name){
		foreach (GameObject obj in PlayerLoop.Objects){
			if (obj.name == name){
				return obj;
			}
		}
		return null;
	}

	// The cell of the object's texture sheet, counted in cells of that size.
	public static int Cell(string name, float width, bool row = false){
		Vector2 offset = SceneObject(name).GetComponent<Renderer>().material.GetTextureOffset("_MainTex");
		// The offset along one axis, divided by the cell size and rounded to absorb float error: a
		// score digit at x offset 0.2754 with width 0.0918 gives 3.
		return (int)Math.Round((row ? offset.y : offset.x) / width);
	}

	static string Shows(string name){
		return SceneObject(name).GetComponent<Renderer>().enabled ? "1" : "0";
	}

	// How many clones of the prefab the game has made.
	public static int Spawned(string name){
		int count = 0;
		foreach (GameObject obj in PlayerLoop.Objects){
			// An exact match, so Spawned("Coin") leaves out Coin5 clones.
			if (obj.name == name + "(Clone)"){
				count++;
			}
		}
		return count;
	}

	// What a player would see.
	public static string Status(){
		// The tests match exact pieces of this text, such as digits 0000300, so a change to its
		// wording, spacing or order must be made in GameTests as well.
		GameMainControl main = SceneObject("GameMainControlMove").GetComponent<GameMainControl>();
		ReelSpinMain reels = SceneObject("ReelSpinMainMove").GetComponent<ReelSpinMain>();
		string digits = "";
		for (int i = 7; i >= 1; i--){
			digits += Cell("CoinPusherBase_005_SCORE_" + i, 0.0918f);
		}
		string lamps = "";
		for (int i = 1; i <= 9; i++){
			lamps += " " + Cell("CoinPusherBase_SpinLamp_" + i, 0.2f);
		}
		string reel = "";
		for (int i = 1; i <= 3; i++){
			ReelSpin spin = SceneObject("CoinPusherBase_005_Reel_" + i).GetComponent<ReelSpin>();
			reel += " " + spin.TargetSymbolPos + (spin.Mode == 0 ? " stopped" : " spins") + (i < 3 ? "," : "");
		}
		string arcs = "";
		for (int i = 0; i < 3; i++){
			string arc = "CoinPusherBase_005_arch_" + i;
			arcs += " " + Shows(arc) + " (" + Cell(arc, 0.25f) + "," + Cell(arc, 0.25f, true) + ")";
		}
		string medals = "";
		string masks = "";
		for (int i = 1; i <= 5; i++){
			medals += Shows("CoinPusherBase_MissionCoin00" + i);
			masks += Shows("CoinPusherBase_MissionCoin006_00" + i);
		}
		MovePusher pusher = SceneObject("CoinPusherBase_005_PusherBox").GetComponent<MovePusher>();
		return "GameMode " + main.GameMode + "  CoinHave " + reels.CoinHave + "  digits " + digits + "  BallIng " + reels.BallIng + "  ball look " + Cell("BallMesh", 0.2f) + "\n"
			+ "lamps" + lamps + "  reels" + reel + "\n"
			+ "pusher task " + pusher.TaskMode + " z " + pusher.transform.position.z.ToString("0.000")
			+ "  under board z " + SceneObject("CoinPusherBase_005_DownBox").transform.position.z.ToString("0.000") + "\n"
			+ "mission line \"" + GUI.lastText + "\"  mission " + main.MissionNumber + "\n"
			+ "shown: arcs" + arcs + "  start " + Shows("CoinPusherBase_Title_Start_5_06") + "  mission " + Shows("CoinPusherBase_Title_Mission_5_05")
			+ "  medals " + medals + "  masks " + masks + "  clear " + Shows("CoinPusherBase_MissionClear") + "  menu back " + Shows("CoinPusherBase_MenuBack") + "\n"
			+ "active: rate dialog " + SceneObject("ModalImg").activeSelf + "  promotion buttons " + SceneObject("Bingo").activeSelf + " " + SceneObject("Button").activeSelf + "\n"
			+ "spawned: coins " + Spawned("Coin") + "  five-coins " + Spawned("Coin5") + "  tower coins " + Spawned("Coin20Tower") + "  balls " + (Spawned("AddBall") + Spawned("BallMain"));
	}
}
