using UnityEngine;

public class Medal : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Toggles only the Renderer; the object itself stays active.
	/// </summary>
	public void RenderStart(){
		GetComponent<Renderer> ().enabled = true;
	}

	public void RenderStop(){
		GetComponent<Renderer> ().enabled = false;
	}
}
