/*
 * Clicking wipes all saved PlayerPrefs and reloads the Test_Main_00 scene.
 */
using UnityEngine;

public class ShopControl : MonoBehaviour {

	void  OnClick ()
	{
        PlayerPrefs.DeleteAll();//删除关卡记录
		Application.LoadLevel("Test_Main_00");
	}
}
