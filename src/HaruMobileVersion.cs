using UnityEngine;

public class HaruMobileVersion : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}
	/// <summary>
	/// Only the Renderer is toggled; the object and its scripts stay active.
	/// </summary>
	public void RenderStop(){//描画オフ
		GetComponent<Renderer>().enabled = false;
	}
	public void RenderStart(){//描画オン
		GetComponent<Renderer>().enabled = true;
	}
}
