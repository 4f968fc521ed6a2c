/// <summary>
/// One mission: its name, the coins it pays, and the MissionNormaData slot that must reach the target.
/// </summary>
public class MissionData {

	string MissionName;
	int GetCoins;
	int NormaDataPos;
	int NormaDataPosData;

	public MissionData(string pMissionName, int pGetCoins){
		MissionName = pMissionName;
		GetCoins = pGetCoins;
	}

	public void Set_MissionCnt(int pNormaDataPos, int pNormaDataPosData){
		NormaDataPos = pNormaDataPos;
		NormaDataPosData = pNormaDataPosData;
	}

	public string GetMissionName(){
		return MissionName;
	}

	public int Get_NormaDataPos(){
		return NormaDataPos;
	}

	public int Get_NormaDataPosData(){
		return NormaDataPosData;
	}

	public int Get_GetCoins(){
		return GetCoins;
	}
}
