using UnityEngine;

//初始化可以改变的值
public class InitKey : MonoBehaviour {
	void Awake(){
	}
	
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	}
}
