using UnityEngine;

public class MenuBackMove : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}
	/// <summary>
	/// Needs a Renderer on this object, else GetComponent returns null and throws.
	/// </summary>
	public void RenderStart(){
		GetComponent<Renderer>().enabled = true;
	}
	public void RenderStop(){
		GetComponent<Renderer>().enabled = false;
	}
}
