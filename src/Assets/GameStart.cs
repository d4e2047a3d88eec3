/*
 * On click, advances the menu Animator: from state Out it fires Pull_In, and from state In it
 * fires GameStart.
 */
using UnityEngine;

public class GameStart : MonoBehaviour {
	public GameObject menu;
	private Animator anim;
	// Use this for initialization
	void  Awake ()
	{
		anim = menu.GetComponent<Animator>();
	}
	
	
	void  OnClick ()
	{
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("Out"))
			{
				anim.SetTrigger("Pull_In");
			}
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("In"))
			{
				anim.SetTrigger("GameStart");
			}
	}
}
