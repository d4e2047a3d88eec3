/*
 * Once the player's x is within distance of this object, eases it each frame toward height top at
 * its starting x and z, closing a 4×deltaTime fraction of the gap.
 */
using UnityEngine;

public class UpToGround : MonoBehaviour {
    public float top;
    public float distance;
    private Vector3 targetPosition;
    GameObject Garen;

    void Start()
    {
        targetPosition = new Vector3(transform.position.x, top, transform.position.z);
        Garen = GameObject.FindGameObjectWithTag("Player");

    }
    void Update()
    {
        if (transform.position.x - Garen.transform.position.x < distance)
        {
            FlyToSky();
        }
    }
	void FlyToSky () {
            transform.position = Vector3.Lerp(transform.position, targetPosition, 4f * Time.deltaTime);  
	}
}
