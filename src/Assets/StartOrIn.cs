/*
 * On click, reads the y component of the flag's rotation quaternion. At exactly 0 it disables
 * every UIPlayTween on target, and at about -1 it enables them.
 */
using UnityEngine;


public class StartOrIn : MonoBehaviour {
	public GameObject flag;
	public GameObject target;
	private TweenPosition tp;
	private UIPlayTween []playT;
	// Use this for initialization
	void Awake()
	{
		playT = target.GetComponents<UIPlayTween>();
		 
	}

	void OnClick()
	{
		if(flag.transform.rotation.y == 0 )
			{
				print("GameStart");
				foreach(var x in playT)
				{
					x.enabled = false;
				}
			}
		
		if(flag.transform.rotation.y <= -0.9999999)
			{
				print("Pull_In");
				foreach(var x in playT)
				{
					x.enabled = true;
				}
			}
	}

}
