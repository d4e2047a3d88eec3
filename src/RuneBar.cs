/*
 * One entry in the rune list, with a count label. Every 0.1 seconds it greys itself out while that
 * label reads "0". When clicked with stock left, it puts its rune into the slot named by the
 * "RuneOnClickButton" pref: it lowers the count, saves a coded value for the slot, takes one from
 * the stock pref named after its effect sprite, and plays light effects. With no stock it opens
 * the purchase dialog instead.
 */
using UnityEngine;
using System.Collections;

public class RuneBar : MonoBehaviour {
	public AudioClip runeIntoClip;
	public AudioClip buttonClip;

	private GameObject intolight;
	private UISprite rune;
	private GameObject  afterlight,selected,back;
	private TweenAlpha tweenAlp;
	private string clickBar;
	private UILabel count;
	private Color32 color;
	private Color32 normalColor;
	private UISprite effect;
	private GameObject getRune;
	private GameObject bottomRuneMessage;
	private UISprite buyMessage;
	private UILabel costMoney;

	private Transform runeButton;
	private string runeButtonName;
	private string replacedRuneName;
	private int had;
	/// <summary>
	/// q and s are added to give rnum: q comes from the slot's digit, s from this bar's name.
	/// </summary>
	private int q;
	private int s;
	private int rnum;
	private GameObject runelight;
	void Start () {
		clickBar = base.gameObject.name;
		getRune = transform.parent.parent.parent.parent.FindChild("GetRune").gameObject;
		back = getRune.transform.parent.parent.FindChild("BackScreen").gameObject;
		bottomRuneMessage = transform.parent.parent.parent.parent.FindChild("BottomRuneMessage").gameObject; 
		buyMessage = getRune.transform.FindChild("BuyMessage").GetComponent<UISprite>();
		costMoney = getRune.transform.FindChild("Buy").FindChild("costMoney").GetComponent<UILabel>();
		count = transform.FindChild("Count").GetComponent<UILabel>();
		effect = transform.FindChild("Sign").FindChild("effect").GetComponent<UISprite>();
		color = new Color32(128,128,128,128);
		normalColor = new Color32(255,255,255,255);
		q = 0;
		s = 0;
		rnum = 0;
		had = 0;
		runeButtonName = string.Empty;
		replacedRuneName = string.Empty;

		
		// The first poll runs after 0.1 seconds, then one runs every 0.1 seconds, so the tint
		// follows the label text whatever changed it.
		InvokeRepeating("UpdateMyself",0.1f,0.1f);
	}

	void UpdateMyself()
	{
		if(count.text == "0")
		{
			transform.GetComponent<UISprite>().color = color;
		}
		else{
			transform.GetComponent<UISprite>().color = normalColor;
		}
	}
	IEnumerator OnClick() {
		runeButtonName = PlayerPrefs.GetString("RuneOnClickButton");
		// A non-zero value means the selected slot already holds a rune, which picks the replace
		// branch below over the first-insert branch.
		had = PlayerPrefs.GetInt(runeButtonName);
		bottomRuneMessage.SetActive(false);
		if(count.text != "0")
		{
			PlayUIAudio.PlayUISound(runeIntoClip);
			runeButton = transform.parent.parent.parent.parent.FindChild(runeButtonName);
			afterlight = runeButton.FindChild("afterlight").gameObject;
			runelight = runeButton.FindChild("Runelight").gameObject;
			intolight = runeButton.FindChild("intolight").gameObject;
			rune = runeButton.FindChild("rune").GetComponent<UISprite>();
			// This is read before the slot's effect sprite is overwritten, so the rune being
			// replaced can be added back to its stock.
			replacedRuneName = rune.transform.FindChild("effect").GetComponent<UISprite>().spriteName;
			int i = int.Parse(count.text) - 1;
			count.text = i.ToString();
			// The eleventh character of the slot name picks the colour. For example, "RuneButton1"
			// gives kind 1, which is red with q = 1000. Kinds 4 and 5 are yellow, 6 to 8 blue and
			// 9 big. That character must be a digit, or int.Parse throws.
			int kind = int.Parse(runeButtonName.Substring(10,1));
			if(kind < 4)
			{
				rune.spriteName = "Rune_red";
				q = 1000;
			}
			else if(kind < 6){
				rune.spriteName = "Rune_yellow";
				q = 2000;
			}
			else if(kind <9){
				rune.spriteName = "Rune_blue";
				q = 3000;
			}
			else if(kind == 9){
				rune.spriteName = "Rune_big";
				q = 4000;
			}
			// Bar names other than these three leave s at its previous value.
			if(clickBar == "runeBar01")
			{
				s = 100;
			}else if( clickBar == "runeBar02" ){
				s = 200;
			}
			else if(clickBar == "runeBar03"){
				s = 300;
			}
			// Example: slot "RuneButton5" with bar "runeBar02" gives 2000 + 200 = 2200, saved
			// under the slot name; Rune later sets that key back to 0.
			rnum = q+s;
			PlayerPrefs.SetInt(runeButtonName,rnum);
			// The stock is keyed by the effect sprite name, the same key that Rune increments when
			// it removes a rune.
			PlayerPrefs.SetInt(effect.spriteName,PlayerPrefs.GetInt(effect.spriteName) - 1);
			tweenAlp = runeButton.GetComponent<TweenAlpha>();
			// Stops the slot's alpha tween, which Rune enables on removal, and brings the slot
			// back to full colour.
			tweenAlp.enabled = false;
			runeButton.GetComponent<UISprite>().color = normalColor;
			rune.color = normalColor;
			rune.transform.FindChild("effect").GetComponent<UISprite>().spriteName = effect.spriteName;
			// On a replace, the previous rune goes back to its stock, the Rune click count is
			// reset, and the rune light shows for two seconds.
			if(had != 0)
			{
				PlayerPrefs.SetInt(replacedRuneName,PlayerPrefs.GetInt(replacedRuneName)+1);
				rune.GetComponent<Rune>().count = 0;
				runeButton.GetComponent<RuneButton>().UpdateRune();
				runelight.SetActive(true);
				yield return new WaitForSeconds(2f);
				runelight.SetActive(false);
			}
			else{
				intolight.SetActive(true);
				rune.color = normalColor;
				rune.GetComponent<TweenScale>().PlayForward();
				afterlight.SetActive(true);
				yield return new WaitForSeconds(1f);
				runelight.SetActive(true);
				yield return new WaitForSeconds(3f);
				afterlight.SetActive(false);
				runelight.SetActive(false);
			}
		}
		else{
			// Each listed effect sprite sets a message sprite of its name plus "buy" and a price.
			// An unlisted name leaves the previous message and price on screen.
			if(effect.spriteName == "FSZJ"){
				buyMessage.spriteName = "FSZJbuy";
				costMoney.text = "40000";
			}
			else if(effect.spriteName == "NLXH"){
				buyMessage.spriteName = "NLXHbuy";
				costMoney.text = "40000";
			}
			else if(effect.spriteName == "JBZJ"){
				buyMessage.spriteName = "JBZJbuy";
				costMoney.text = "40000";
			}
			else if(effect.spriteName == "NLHF"){
				buyMessage.spriteName = "NLHFbuy";
				costMoney.text = "50000";
			}
			else if(effect.spriteName == "JSSH"){
				buyMessage.spriteName = "JSSHbuy";
				costMoney.text = "50000";
			}
			else if(effect.spriteName == "YDSD"){
				buyMessage.spriteName = "YDSDbuy";
				costMoney.text = "30000";
			}
			else if(effect.spriteName == "GZZB"){
				buyMessage.spriteName = "GZZBbuy";
				costMoney.text = "30000";
			}
			else if(effect.spriteName == "FXGD"){
				buyMessage.spriteName = "FXGDbuy";
				costMoney.text = "30000";
			}
			else if(effect.spriteName == "FSJC"){
				buyMessage.spriteName = "FSJCbuy";
				costMoney.text = "100000";
			}
			else if(effect.spriteName == "JBJC"){
				buyMessage.spriteName = "JBJCbuy";
				costMoney.text = "100000";
			}
			else if(effect.spriteName == "CJCC"){
				buyMessage.spriteName = "CJCCbuy";
				costMoney.text = "100000";
			}
			PlayUIAudio.PlayUISound(buttonClip);
			getRune.SetActive(true);
			back.SetActive(true);
			// The value is saved as "<effect>-<slot>", so the pending purchase records both the
			// rune and the slot.
			PlayerPrefs.SetString("NameOfBuyRune",effect.spriteName+"-"+runeButtonName);
		}
	}
}
