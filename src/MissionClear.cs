using UnityEngine;

public class MissionClear : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Toggles visibility only; the GameObject and its scripts stay active.
	/// </summary>
	public void RenderStart(){
		GetComponent<Renderer>().enabled = true;
	}
	public void RenderStop(){
		GetComponent<Renderer>().enabled = false;
	}
}
