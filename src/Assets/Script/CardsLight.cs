/*
 * Stops the sprite's alpha tween about one second after Start and then holds a fixed sprite
 * colour.
 */
using UnityEngine;

public class CardsLight : MonoBehaviour {
    private float myTime;
    private TweenAlpha tweenA;
    private UISprite cardslight;
	// Use this for initialization
	void Start () {
        myTime = 0f;
        tweenA = transform.GetComponent<TweenAlpha>();
        cardslight = transform.GetComponent<UISprite>();

	}
	
	// Update is called once per frame
	void Update () {
        myTime += Time.deltaTime;
        // myTime keeps growing, so this runs every frame after the first second.
        if(myTime > 1)
        {
            tweenA.enabled = false;
            cardslight.color = new Color(255f, 255f, 255f, 255f);
        }

	}
}
