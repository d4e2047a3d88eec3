using UnityEngine;

public class DebugTest : MonoBehaviour {

    int sum;
    // Use this for initialization
	void Start () {

        Debug.Log("DEBUG_START");
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnGUI() {
        if (GUILayout.Button("Add")) {


            // Sum is never reset here, so each press adds to the previous total until Clear.
            for (int i = 1; i < 10; i++) { 
                sum=sum+i;
               
            }
            Debug.Log("1+2+3+4+...+10 = " + sum);
            
        }
        if (GUILayout.Button("Clear")) {

            sum = 0;

        }
    
    }
}
