/*
 * Implements Death by spawning the optional particle prefab half a unit left of this object, with
 * the prefab's own rotation, and destroying it after one second.
 */
using UnityEngine;

public class ToDeath : Deathable {

    public GameObject particle;
    
    
    public override void Death()
    {


        if (particle != null)
        {
            Vector3 particlePos = new Vector3(gameObject.transform.position.x - 0.5f, gameObject.transform.position.y, gameObject.transform.position.z);
            GameObject obj = (GameObject)Instantiate(particle, particlePos, particle.transform.rotation);
            Destroy(obj, 1);
        }
    
    }
}
