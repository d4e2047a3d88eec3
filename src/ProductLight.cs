/*
 * Moves two named children's shared materials to render queue 3002, which affects every renderer
 * using those materials.
 */
using UnityEngine;

public class ProductLight : MonoBehaviour {

	void Start () {
		transform.FindChild("storstufflight01").renderer.sharedMaterial.renderQueue = 3002;
		transform.FindChild("storstufflight02").renderer.sharedMaterial.renderQueue = 3002;
	}
}
