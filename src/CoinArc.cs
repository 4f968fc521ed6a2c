using UnityEngine;

public class CoinArc : MonoBehaviour {

	/// <summary>
	/// Shows one cell of the arc's texture sheet, four columns by four rows.
	/// </summary>
	public void TexChange(int column, int row){
		Material material = GetComponent<Renderer> ().material;
		Vector2 uv = new Vector2 (column * 0.25f, row * 0.25f);
		material.SetTextureOffset ("_MainTex", uv);
	}

	public void RenderStart(){
		GetComponent<Renderer> ().enabled = true;
	}

	public void RenderStop(){
		GetComponent<Renderer> ().enabled = false;
	}
}
