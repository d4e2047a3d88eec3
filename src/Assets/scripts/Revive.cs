/*
 * Handles a revive button that ends the revive countdown and puts the player back at once.
 */
using UnityEngine;


public class Revive : MonoBehaviour {

	public GameObject revive;
	
	GameObject garen;
	TweenPosition tweenPosition;
	Animator anim;
	
	void Start () {
		garen = GameObject.FindGameObjectWithTag("Player");
		tweenPosition = GameObject.FindGameObjectWithTag("UI_Root").transform.FindChild("Resurgence").gameObject.GetComponent<TweenPosition>();
		anim = garen.GetComponent<Animator>();
	}
	
	void OnClick()
    {
		// Stops the ResurgenceTime countdown first, then slides the panel back and respawns the
		// player at y 20 with zero velocity.
		GameObject.FindGameObjectWithTag("UI_Root").transform.FindChild("Resurgence").FindChild("ResurgenceBG").FindChild("ResurgenceTime").GetComponent<ResurgenceTime>().SetIsTimeUp(true);
		tweenPosition.PlayReverse();
		
		Instantiate(revive, new Vector3(garen.transform.position.x,6.5f,0), garen.transform.rotation);
		// Sets an alpha-0 tint on the shared material, so every object using that material changes
		// too.
		garen.renderer.sharedMaterial.SetColor("_TintColor",new Color(0.5f,0.5f,0.5f,0f));
		garen.rigidbody2D.velocity = new Vector2(0,0);
		garen.transform.position = new Vector3(garen.transform.position.x,20f,garen.transform.position.z);

		anim.SetBool("isStart",false);
		anim.Play("Garendance");
		
		
    }
}
