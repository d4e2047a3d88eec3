using UnityEngine;

public class UpToGround : MonoBehaviour {
    public float top;
    public float distance;
    private Vector3 targPostion;
    GameObject Garen;

    void Start()
    {
        targPostion = new Vector3(transform.position.x, top, transform.position.z);
        Garen = GameObject.FindGameObjectWithTag("Player");

    }
    void Update()
    {
        if (transform.position.x - Garen.transform.position.x < distance)
        {
            FlayToSky();
        }
    }
	void FlayToSky () {
            transform.position = Vector3.Lerp(transform.position, targPostion, 4f * Time.deltaTime);  
	}
}
