using UnityEngine;

public class ToWarning : MonoBehaviour {
	
	public GameObject obj;
	
	void OnTriggerEnter2D(Collider2D coll) {
		var trig = coll.GetComponent<TriggerWarning>();
		if(trig && trig.Trigger()){
			GameObject tempgameobj = Instantiate(obj, new Vector3 (transform.position.x - 20f, coll.transform.position.y, 5f), transform.rotation) as GameObject;
			tempgameobj.transform.parent = GameObject.FindGameObjectWithTag("UI_Root").transform.FindChild("Warning");
			tempgameobj.transform.localPosition = new Vector3 (0, tempgameobj.transform.localPosition.y, tempgameobj.transform.localPosition.z);
			Destroy(tempgameobj,1);
		}
	}
	
	void ToInvoke () {
		obj.SetActive (false); 
	}
}
