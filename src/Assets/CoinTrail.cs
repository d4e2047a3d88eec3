/*
 * Spawns a coin each time this object has moved at least `between` units along x from the last
 * spawn point. Each new coin is placed exactly `between` past that point, and that position
 * becomes the new reference.
 */
using UnityEngine;

/// <summary>
/// 金币生成
/// </summary>
public class CoinTrail : MonoBehaviour {

	public GameObject[]coins;

	public float between;

	float lastCoinX;
	Animator anim;

	int mode;

	GameObject lastCoin;

	// Use this for initialization
	void Start () {

		anim = GetComponent<Animator>();
		 if(coins.Length == 1){
			mode = 1;
		} else{
			mode = 2;
		}

		lastCoinX = transform.position.x;

	}
	
	// Update is called once per frame
	void Update () {

		if (Mathf.Abs(transform.position.x-lastCoinX)>=between) {

			AddCoin();
			print("添加金币");
			
		}
		
	}

	void AddCoin(){
		Vector3 coinPosition = new Vector3(lastCoinX+between,transform.position.y,transform.position.z);
		// With a single prefab index 0 is used; otherwise the int form of Random.Range excludes
		// its upper bound, so any entry may be picked.
		lastCoin = Instantiate(coins[mode == 1 ? 0 : Random.Range(0, coins.Length)],coinPosition,transform.rotation)as GameObject;
		lastCoin.tag = "Untagged";
		lastCoinX = coinPosition.x;
	}

}
