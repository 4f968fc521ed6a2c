/*
 * Moves a board along Z on request; MovePusher's coin-tower sequence calls SetPushMode and
 * SetPullMode. MoveMode 0 holds still, 1 moves toward negative Z at 1.65 units per second, and 2
 * moves back at 0.4125. Each moving mode switches itself to stop once past its Z limit, which
 * GetMove then reports as false.
 */
using UnityEngine;

public class MoveUnderBoard : MonoBehaviour {


	//動きするかどうか
	public int MoveMode;
	public Vector3 moveVector;

	// Use this for initialization
	void Start () {
		SetStopMode ();
	}

	// Update is called once per frame
	void Update () {
		switch (MoveMode) {
		case 1://前に移動
			GetComponent<Rigidbody> ().MovePosition (GetComponent<Rigidbody> ().transform.position + moveVector * Time.deltaTime);

			if (GetComponent<Rigidbody> ().transform.position.z < -3.164874f) {
				SetStopMode ();
			}
			break;
		case 2://後ろに移動
			GetComponent<Rigidbody> ().MovePosition (GetComponent<Rigidbody> ().transform.position + moveVector * Time.deltaTime);

			//後ろ端
			if (GetComponent<Rigidbody> ().transform.position.z > 1.571794f) {
				SetStopMode ();
			}
			break;
		}
	}

	public void SetStopMode(){
		MoveMode = 0;
		moveVector = new Vector3(0.0f,0.0f,0.0f);
	}

	public void SetPushMode(){
		MoveMode = 1;
		moveVector = new Vector3(0.0f,0.0f,-1.65f);
	}
	
	public void SetPullMode(){
		MoveMode = 2;
		// 0.4125 is a quarter of the 1.65 push speed, so covering the same distance back takes
		// four times as long.
		moveVector = new Vector3(0.0f,0.0f,0.4125f);
	}

	public bool GetMove(){

		if (MoveMode == 0) {
			return false;

		}else{
			return true;

		}

	}
}
