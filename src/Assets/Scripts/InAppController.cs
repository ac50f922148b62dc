using UnityEngine;

using CodeStage.AntiCheat.ObscuredTypes;

public class InAppController : MonoBehaviour
{
	// 쿠폰, 인 앱 아이템 보유 기록
	public void SetInApp(int iParam1, int iParam2)
	{
		ObscuredPrefs.SetBool("InApp" + iParam1 + "_" + iParam2, true);
		ObscuredPrefs.Save();
	}
}
