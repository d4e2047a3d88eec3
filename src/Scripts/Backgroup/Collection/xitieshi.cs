/*
 * Pulls every Coin-tagged object whose x is less than distance ahead of this object toward it,
 * searching the scene each frame and logging the coin count.
 */
using UnityEngine;

public class xitieshi : MonoBehaviour {

    public float distance = 50.0f;
    public float moveSpeed;
    private Vector3 moveDirection;
    GameObject[] coin;
    void Update()
    {
        Xijin();
    }
    void Xijin()
    {
        coin = GameObject.FindGameObjectsWithTag("Coin");
        Debug.Log(coin.Length);
        foreach (GameObject go in coin)
        {
            if (go.transform.position.x - gameObject.transform.position.x < distance)
            {

                Vector3 IP = go.transform.position;
                Vector3 BoxPos = gameObject.transform.position;
                moveDirection = BoxPos - IP;
                moveDirection.z = 0;
                moveDirection.Normalize();

                // Lerping by deltaTime toward a point moveSpeed away moves each coin about
                // moveSpeed units per second.
                Vector3 newPos = moveDirection * moveSpeed + IP;
                go.transform.position = Vector3.Lerp(IP, newPos, Time.deltaTime);

            }
        }
    }
}
