/*
 * A title button: once Start has found GameMainControl, a tap sets its GameMode to 1, and
 * RenderStart and RenderStop switch the button's Renderer on or off.
 */
using UnityEngine;

public class StartBtn : MonoBehaviour {

	GameMainControl GameMainControlScript;
	// Use this for initialization
	void Start () {
		GameMainControlScript = GameObject.Find ("GameMainControlMove").GetComponent<GameMainControl>();
	}

	void OnMouseDown(){	// ゲーム開始
		GameMainControlScript.GameMode = 1;
	}
	public void RenderStart(){//描画オン
		GetComponent<Renderer>().enabled = true;
	}
	public void RenderStop(){//描画オフ
		GetComponent<Renderer>().enabled = false;
	}
}
