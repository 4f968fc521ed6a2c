using UnityEngine;

public class SpinLampMeshChange : MonoBehaviour {

	public void Init(){//ランプ消灯
		ColorSet (0);
	}

	/// <summary>
	/// Colour 0 is off, 1 to 4 are the lamp kinds; the sheet holds them side by side in five cells.
	/// </summary>
	public void ColorSet(int ColorNumber){
		Material material = GetComponent<Renderer> ().material;
		Vector2 uv = new Vector2 (ColorNumber * 0.2f, 0.0f);
		material.SetTextureOffset ("_MainTex", uv);
	}
}
