/*
 * A rune-slot button that, on click, fills a shared three-bar rune list with the rune family
 * chosen by one digit of its object name. Start caches the list's widgets and dresses this slot
 * from the value stored under its own name. OnClick stores the name under a shared key, hides the
 * bottom message and calls UpdateRune, which reads counts from PlayerPrefs and rewrites the bars.
 * Start must run before UpdateRune, since every widget reference is set there.
 */
using UnityEngine;

public class RuneButton : MonoBehaviour {
	public AudioClip runeOpenClip;
	private string clickName;
	private Transform runeGrid;
	private UISprite sign1;
	private UISprite effect1;
	private UILabel text1;
	private UILabel count1;
	private UISprite   sign2;
	private UISprite  effect2;
	private UILabel text2;
	private UILabel  count2;
	private UISprite sign3;
	private UISprite effect3;
	private UILabel text3;
	private UILabel   count3;

	/// <summary>
	/// Digit read from the object name: 0–3, 4–5, 6–8 and 9 each pick one rune family in
	/// UpdateRune.
	/// </summary>
	private int runeClickKind;
	private UISprite effect;
	private Color32 normalColor;
	private int runeCount1;
	private int runeCount2;
	private int runeCount3;
	private BoxCollider runeBar03;
	private GameObject runeBar04;
	private GameObject runeMessage;

	void Start () {
		clickName = gameObject.name;
		// The eleventh character of the name must be a digit; a shorter name or a non-digit makes
		// this throw and stops the rest of Start.
		runeClickKind = int.Parse(clickName.Substring(10,1));
		// The bag is found as a sibling under this button's parent, so both must share a parent in
		// the hierarchy.
		runeGrid = transform.parent.FindChild("RuneBag").FindChild("RuneScroll").FindChild("RuneGrid");
		sign1 = runeGrid.FindChild("runeBar01").FindChild("Sign").GetComponent<UISprite>();
		text1 = runeGrid.FindChild("runeBar01").FindChild("Text").GetComponent<UILabel>();
		count1 = runeGrid.FindChild("runeBar01").FindChild("Count").GetComponent<UILabel>();

		sign2 = runeGrid.FindChild("runeBar02").FindChild("Sign").GetComponent<UISprite>();
		text2 = runeGrid.FindChild("runeBar02").FindChild("Text").GetComponent<UILabel>();
		count2 = runeGrid.FindChild("runeBar02").FindChild("Count").GetComponent<UILabel>();

		sign3 = runeGrid.FindChild("runeBar03").FindChild("Sign").GetComponent<UISprite>();
		text3 = runeGrid.FindChild("runeBar03").FindChild("Text").GetComponent<UILabel>();
		count3 = runeGrid.FindChild("runeBar03").FindChild("Count").GetComponent<UILabel>();

		effect1 = runeGrid.FindChild("runeBar01").FindChild("Sign").FindChild("effect").GetComponent<UISprite>();

		effect2 = runeGrid.FindChild("runeBar02").FindChild("Sign").FindChild("effect").GetComponent<UISprite>();

		effect3 = runeGrid.FindChild("runeBar03").FindChild("Sign").FindChild("effect").GetComponent<UISprite>();
		effect = transform.FindChild("rune").FindChild("effect").GetComponent<UISprite>();
		// Only bar three's collider and bar four's object are toggled, because the 4–5 family has
		// two runes.
		runeBar03 = runeGrid.FindChild("runeBar03").GetComponent<BoxCollider>();
		runeBar04 = runeGrid.FindChild("runeBar04").gameObject;
		runeMessage = transform.parent.FindChild("BottomRuneMessage").gameObject;
		normalColor = new Color32(255,255,255,255);
		runeCount1 = 0;
		runeCount2 = 0;
		runeCount3 = 0;
		// Runs once here; later changes to the stored slot value are not shown again by this
		// method.
		DisplayRune();
	}

	void OnClick () {
		PlayUIAudio.PlayUISound(runeOpenClip);
		// Records which button was clicked last under one key shared by every RuneButton.
		PlayerPrefs.SetString("RuneOnClickButton",clickName);
		runeMessage.SetActive(false);
		UpdateRune();
	}
	/// <summary>
	/// Changes only the shared bars and never this button's own sprites; a kind digit outside 0–9
	/// matches no branch and changes nothing.
	/// </summary>
	public void UpdateRune () {
		if(runeClickKind < 4)
		{
			runeCount1 = PlayerPrefs.GetInt("FSZJ");
			runeCount2 = PlayerPrefs.GetInt("NLXH");
			runeCount3 = PlayerPrefs.GetInt("JBZJ");
			// The count is the stored value modulo the family base, so 1103 shows "3" and 1100
			// shows "0".
			count1.text = (runeCount1%1100).ToString();
			count2.text = (runeCount2%1200).ToString();
			count3.text = (runeCount3%1300).ToString();

			sign1.spriteName = "Rune_red";
			sign2.spriteName = "Rune_red";
			sign3.spriteName = "Rune_red";

			effect1.spriteName = "FSZJ";
			effect2.spriteName = "NLXH";			
			effect3.spriteName = "JBZJ";
			effect3.gameObject.SetActive(true);

			text1.text = "分数加成";
			text2.text = "能量消耗";
			text3.text = "金币暴击";
			runeBar03.enabled = true;
			runeBar04.SetActive(true);
		}
		else if(runeClickKind < 6)
		{
			runeCount1 = PlayerPrefs.GetInt("NLHF");
			runeCount2 = PlayerPrefs.GetInt("JSSH");
			count1.text = (runeCount1%2100).ToString();
			count2.text = (runeCount2%2200).ToString();
			// This family has two runes, so bar three shows zero and an empty name, and runeCount3
			// keeps its old value.
			count3.text = "0";

			sign1.spriteName = "Rune_yellow";
			sign2.spriteName = "Rune_yellow";
			sign3.spriteName = "Rune_null";
			
			effect1.spriteName = "NLHF";
			effect2.spriteName = "JSSH";			
			effect3.gameObject.SetActive(false);
			
			text1.text = "能量恢复";
			text2.text = "超强护甲";
			text3.text = "";


			// Disabling the collider stops clicks on the emptied third bar.
			runeBar03.enabled = false;
			runeBar04.SetActive(false);
		}
		else if(runeClickKind < 9)
		{
			runeCount1 = PlayerPrefs.GetInt("YDSD");
			runeCount2 = PlayerPrefs.GetInt("GZZB");
			runeCount3 = PlayerPrefs.GetInt("FXGD");
			count1.text = (runeCount1%3100).ToString();
			count2.text = (runeCount2%3200).ToString();
			count3.text = (runeCount3%3300).ToString();
			
			sign1.spriteName = "Rune_blue";
			sign2.spriteName = "Rune_blue";
			sign3.spriteName = "Rune_blue";
			
			effect1.spriteName = "YDSD";
			effect2.spriteName = "GZZB";			
			effect3.spriteName = "FXGD";
			effect3.gameObject.SetActive(true);

			text1.text = "移动速度";
			text2.text = "工资奖励";
			text3.text = "飞行力量";

			runeBar03.enabled = true;
			runeBar04.SetActive(true);
		}
		else if(runeClickKind == 9)
		{
			runeCount1 = PlayerPrefs.GetInt("FSJC");
			runeCount2 = PlayerPrefs.GetInt("JBJC");
			runeCount3 = PlayerPrefs.GetInt("CJCC");
			count1.text = (runeCount1%4100).ToString();
			count2.text = (runeCount2%4200).ToString();
			count3.text = (runeCount3%4300).ToString();
			
			sign1.spriteName = "Rune_big";
			sign2.spriteName = "Rune_big";
			sign3.spriteName = "Rune_big";

			effect1.spriteName = "FSJC";
			effect2.spriteName = "JBJC";			
			effect3.spriteName = "CJCC";
			effect3.gameObject.SetActive(true);

			text1.text = "得分加成";
			text2.text = "金币加成";
			text3.text = "超级冲刺";

			runeBar03.enabled = true;
			runeBar04.SetActive(true);
		}
	}
	/// <summary>
	/// Marks the slot as filled when its saved value is non-zero; PlayerPrefs.GetInt returns 0 for
	/// a missing key, so an unsaved slot keeps its default look.
	/// </summary>
	void DisplayRune()
	{
		int i = PlayerPrefs.GetInt(clickName);
		if(i != 0)
		{
			// Values are family base plus rune offset, matching the moduli in UpdateRune; a
			// non-zero value with no matching case leaves the effect sprite unchanged but still
			// runs the reset below.
			switch(i)
			{
			case 1100:effect.spriteName = "FSZJ";
				break;
			case 1200:effect.spriteName = "NLXH";
				break;
			case 1300:effect.spriteName = "JBZJ";
				break;
			case 2100:effect.spriteName = "NLHF";
				break;
			case 2200:effect.spriteName = "JSSH";
				break;
			case 3100:effect.spriteName = "YDSD";
				break;
			case 3200:effect.spriteName = "GZZB";
				break;
			case 3300:effect.spriteName = "FXGD";
				break;
			case 4100:effect.spriteName = "FSJC";
				break;
			case 4200:effect.spriteName = "JBJC";
				break;
			case 4300:effect.spriteName = "CJCC";
				break;
			}
			// Stopping the alpha tween first keeps it from overriding the full white colour set
			// next.
			transform.GetComponent<TweenAlpha>().enabled = false;
			transform.GetComponent<UISprite>().color = normalColor;
			transform.FindChild("rune").localScale = new Vector3(1f,1f,1f);
			transform.FindChild("rune").GetComponent<UISprite>().color = normalColor;
		}
	}
}
