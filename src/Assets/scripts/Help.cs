/*
 * Opens an external help web page in the device browser when clicked.
 */
using UnityEngine;

//帮助与反馈按钮点击事件
public class Help : MonoBehaviour {

	private void OnClick(){
		//跳转到网站
		Application.OpenURL("http://www.game-help.example");
	}
	
}
