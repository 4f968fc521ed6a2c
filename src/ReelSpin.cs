/*
 * Rotates one reel about its Z axis through a frame-driven Mode machine and stops it on one of
 * eight symbol angles 45° apart. StartRotateReel sets the target index (0..7) and three frame
 * counts and enters Mode 1, where the reel spins at zSpeed_A until a caller requests
 * SetNeedStopSpin (Mode 2). After its remaining fast frames the reel slows to zSpeed_B and enters
 * Mode 3 within 5° of the target. It may linger at zSpeed_B, then creeps at zSpeed_C and returns
 * to Mode 0 with a stop sound within 0.5°. GetMode and GetRotateSpinCnt let a caller sequence
 * several reels.
 */
using UnityEngine;

public class ReelSpin : MonoBehaviour {
	public int id;
	public int Mode;
	public int RotateSpinCnt;
	public int RotateSpinCntAfterFirstStop;
	public int RotateSpinCntForReach;
	public float TargetPos;
	public float[] TargetPosTable;
	public int TargetSymbolPos;

	/// <summary>
	/// Euler angles captured by Init; z then keeps decreasing without wrapping, and the rotation is
	/// rebuilt from these three values every frame.
	/// </summary>
	float x;
	float y;
	float z;

	//スロットが止まるときに音だす

    public float zSpeed_A = 180.0f;		//コマの回転速度

    public float zSpeed_B = 60.0f;		//コマの回転速度

    public float zSpeed_C = 30.0f;		//コマの回転速度

   	AudioSource StopReelSE;

	void Start () {
		//StopReelSEを取ってくる
		StopReelSE = GetComponent<AudioSource> ();

		TargetPosTable = new float[8];
		TargetPosTable [0] = 45.0f;
		TargetPosTable [1] = 90.0f;
		TargetPosTable [2] = 135.0f;
		TargetPosTable [3] = 180.0f;

		TargetPosTable [4] = 225.0f;
		TargetPosTable [5] = 270.0f;
		TargetPosTable [6] = 315.0f;
		TargetPosTable [7] = 360.0f;

		Init ();
	}

	public void SetID(int pid){
		id = pid;
	}

	public void Init () {
		Mode = 0;
		RotateSpinCnt = 0;
		RotateSpinCntAfterFirstStop = 0;

		x = this.transform.eulerAngles.x;
		y = this.transform.eulerAngles.y;
		z = this.transform.eulerAngles.z;
	}

 
	void Update ()
	{
		if (Mode == 0){
			return;
		}
		switch (Mode){
		case 1:		//回転スタート
			ReelRotate_Euler(zSpeed_A);
			// Only counts down; Mode 1 never ends by itself, the caller waits for this to reach 0
			// and then calls SetNeedStopSpin.
			if (RotateSpinCnt > 0){
				RotateSpinCnt--;
			}
			break;
		case 2:		//止まるとき
			if (RotateSpinCntAfterFirstStop > 0){
				ReelRotate_Euler(zSpeed_A);
				RotateSpinCntAfterFirstStop--;
			}else{
				ReelRotate_Euler(zSpeed_B);

				if (DistanceReel(5.0f)){
					Mode = 3;
				}
			}
			break;
		case 3:		//寸前
			if (RotateSpinCntForReach > 0){
				ReelRotate_Euler(zSpeed_B);
				RotateSpinCntForReach--;
			}else{
				ReelRotate_Euler(zSpeed_C);

				if (DistanceReel(0.5f)){
					Mode = 0;
					StopReelSE.PlayOneShot(StopReelSE.clip);
				}
			}
			break;
		}
	}
 
	public void SetNeedStopSpin(){
		Mode = 2;
	}
	public int GetMode(){
		return Mode;
	}
	public int GetRotateSpinCnt(){
		return RotateSpinCnt;
	}

	public void StartRotateReel(int pTargetPos, int pAddRotateSpinCnt, int pAddSecRotateSpinCnt, int pAddThdRotateSpinCntForReach){
		TargetPos = TargetPosTable [pTargetPos]-5.0f;
		TargetSymbolPos = pTargetPos;
		RotateSpinCnt = pAddRotateSpinCnt;
		RotateSpinCntAfterFirstStop = pAddSecRotateSpinCnt;
		RotateSpinCntForReach = pAddThdRotateSpinCntForReach;
		Mode = 1;
	}

	public int Get_TargetSymbolPos(){
		return TargetSymbolPos;
	}

	//リールを止めるためづ度
	public void ReelRotate_Euler(float speed){
    	z -= speed * Time.deltaTime;
		Quaternion angle = Quaternion.Euler (x,y,z);

		transform.rotation = angle;
	}

	public float ReelEulerAngles(){
		return this.transform.eulerAngles.z;
	}

	public bool DistanceReel(float Dist){
		// eulerAngles.z reads back in 0..360, so the 360° target is also reached near 0: with Dist
		// 5, both 357° and 3° match. Other targets compare directly, e.g. index 2 (135°) matches
		// 130..140°.
		if (TargetSymbolPos == 7){	//ななのとき
			if (this.transform.eulerAngles.z > 180.0f){
				if (Mathf.Abs(360.0f - this.transform.eulerAngles.z ) <= Dist){
					return true;
				}
			}else{
				if (this.transform.eulerAngles.z  <= Dist){
					return true;
				}
			}
		}else{
			if (Mathf.Abs(TargetPosTable [TargetSymbolPos]- this.transform.eulerAngles.z) <= Dist){
				return true;
			}
		}

		return false;
	}

}
