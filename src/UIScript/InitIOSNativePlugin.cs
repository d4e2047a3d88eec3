/*
 * On Awake it only prints a fixed string to the Unity console.
 */
using UnityEngine;

public class InitIOSNativePlugin : MonoBehaviour {

	void Awake()
	{
		print("ssss");
	}
}
