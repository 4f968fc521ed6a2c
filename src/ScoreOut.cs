/*
 * Shows one decimal digit by shifting the renderer's main texture horizontally to that digit's
 * textable offset; digits outside 0..9 throw.
 */
using UnityEngine;

public class ScoreOut : MonoBehaviour {

	Material material;
	int ScoreCount;
	float[] textable = new float[]{0.0f,0.09f,0.182f,0.274f,0.366f,0.458f,0.55f,0.642f,0.734f,0.826f};


	void Start () {
		
	}
	
	void Update () {
		
	}

	public void SetScore(int ScoreNumber)
	{
		material = GetComponent<Renderer> ().material;
		Vector2 uv = new Vector2 (textable[ScoreNumber], -0.001f);
		material.SetTextureOffset ("_MainTex", uv);
	}
}
