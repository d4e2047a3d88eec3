/*
 * Sets this renderer's shared material to render queue 4002 at start.
 */
using UnityEngine;

public class RunePurchaselight : MonoBehaviour {
	void Start () {
		transform.renderer.sharedMaterial.renderQueue = 4002;
	}
}
