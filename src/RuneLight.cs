/*
 * Puts the nested rune light's shared material in render queue 5000, so it draws after lower
 * queues.
 */
using UnityEngine;

public class RuneLight : MonoBehaviour {

	void Start () {
		transform.FindChild("Runelight").FindChild("Rune_light").renderer.sharedMaterial.renderQueue = 5000;
	}
}
