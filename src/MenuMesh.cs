using UnityEngine;

public class MenuMesh : MonoBehaviour {

	GameMainControl GameMainControlScript;
	// Use this for initialization
	void Start () {
		// Found once by name; renaming that object leaves this null.
		GameMainControlScript = GameObject.Find ("GameMainControlMove").GetComponent<GameMainControl>();
	}
	
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Needs a Collider; still clickable while the renderer is off.
	/// </summary>
	void OnMouseDown(){	// ゲーム開始
		GameMainControlScript.GameMode = 0;
	}
	public void RenderStart(){//描画オン
		GetComponent<Renderer>().enabled = true;
	}
	public void RenderStop(){//描画オフ
		GetComponent<Renderer>().enabled = false;
	}
}
