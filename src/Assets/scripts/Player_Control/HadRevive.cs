/*
 * ReGo passes on to HadRevive on the GarenAnimationEvent attached to the player's animator.
 */
using UnityEngine;

public class HadRevive : MonoBehaviour {

	private void ReGo () {
		GarenControl.GetGarenControl().anim.gameObject.GetComponent<GarenAnimationEvent>().HadRevive();
	}
}
