using UnityEngine;

public class BallMesh : MonoBehaviour {

	public void Init(){
		SetTexture (0);
	}

	/// <summary>
	/// The sheet holds the looks of 0 to 3 waiting balls side by side in five cells; the fifth is the
	/// full-push look.
	/// </summary>
	public void SetTexture(int BallCount){
		Material material = GetComponent<Renderer> ().material;
		Vector2 uv = new Vector2 (BallCount * 0.2f, 0.0f);
		material.SetTextureOffset ("_MainTex", uv);
	}

	public void FullPushTextureChg(){
		SetTexture (4);
	}

	public void ResetFullPushTextureChg(){
		SetTexture (0);
	}
}
