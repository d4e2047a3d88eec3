/*
 * Runs a fever gauge on a UISlider. toValue is the target level and feverBar.value is the level
 * shown. Change is called from Update each frame: it moves the target by auto-gain or drain, then
 * eases the shown value toward the target. Update then shows one power segment per filled quarter
 * and switches the wing animations when the bar is full. Other scripts move the gauge through
 * BruiseValue, SubEnergy, AddEnergy and AutoAdd. Start must call GetFW before it derives the
 * per-frame rates from the stats.
 */
using UnityEngine;

public class FeverBar : MonoBehaviour {
	GameObject[] power;
	Animator wingR;
	Animator wingL;
	UISlider feverBar;
	float toValue;
	[HideInInspector]
	public float changed;
	bool isChange;
	float beginTime;
	float changeTime;

	bool isAutoAdd;

	float fw_RecoverValue;
	private float fw_UpperLimit;
	float fw_Consume;
	float upValue;
	float downValue;
	ResetData data;

	void Start () {
		power = new GameObject[4];
		power[0] = transform.FindChild("Power01").gameObject;
		power[1] = transform.FindChild("Power02").gameObject;
		power[2] = transform.FindChild("Power03").gameObject;
		power[3] = transform.FindChild("Power04").gameObject;
		wingR = transform.parent.FindChild("Fever_wingR").GetComponent<Animator>();
		wingL = transform.parent.FindChild("Fever_wingL").GetComponent<Animator>();
		feverBar = transform.GetComponent<UISlider>();
		changed = 0f;
		changeTime = 1;
		isChange = false;
		isAutoAdd = false;
		feverBar.value = 0.5f;
		toValue = feverBar.value;
		GetFW();
		// upValue is the recover stat taken as a percent per frame. Each consume point cuts the
		// drain by 15%; for example, consume 2 gives (1-0.3)/300, about 0.0023 per frame.
		upValue = fw_RecoverValue/100f;
		downValue = (1-fw_Consume*0.15f)/300f;

	}

	void GetFW() {
		     data = GameObject.FindGameObjectWithTag("MainCamera").transform.parent.GetComponent<ResetData>();
			fw_UpperLimit = 1f;
			fw_RecoverValue=data.NLHF();
		fw_Consume=data.NLXH();
		fw_Defense = data.JSSH();
	}

	void Update () {
		if(toValue < 0)
			Debug.Log(toValue);
		Change();

		// Segment i shows once the value reaches (i+1)*0.25. At 0.6 the first two segments are
		// scaled up and animated, and the last two sit at zero scale.
		for (int i = 0; i < 4; i++) {
			if(feverBar.value >= (i + 1) * 0.25f){
				power[i].GetComponent<Animator>().enabled = true;
				power[i].transform.localScale = new Vector3(830, 1100, 1);
			}else {
				power[i].GetComponent<Animator>().enabled = false;
				power[i].transform.localScale = new Vector3(0, 0, 1);
			}
		}

		if (feverBar.value == 1 ) {
			if (!wingL.gameObject.activeInHierarchy) {
				wingL.gameObject.SetActive(true);
				wingR.gameObject.SetActive(true);
			}
			wingR.Play("Feverwing");
			wingL.Play("Feverwing");
		} else {
			wingR.Play("Feverwing02");
			wingL.Play("Feverwing02");
		}
	}

	void Change () {
		if(isAutoAdd){
			// Auto-gain applies only while the player animator has isStart set and isPause
			// cleared. Drain is skipped in gameMode 3 or after death.
			if(GarenControl.GetGarenControl ().anim.GetBool("isStart") && !GarenControl.GetGarenControl ().anim.GetBool("isPause")){
				toValue += upValue;
				feverBar.value += upValue;
			}
		}else{
			if (GarenControl.GetGarenControl().gameMode != 3 && !GarenControl.GetGarenControl().isDeath) {
				toValue -= downValue;
				feverBar.value -= downValue;
				if(toValue < 0)
					toValue = 0;
		    }
		}

		
		// Gaps under 0.05 snap shut; larger gaps close by a sixth per frame. From 0.5 toward 0.8
		// the bar shows 0.55, then about 0.59.
		if( toValue != feverBar.value) {
			if(Mathf.Abs(toValue-feverBar.value) < 0.05 ){
				feverBar.value = toValue;
			}else{
				feverBar.value += (toValue - feverBar.value)/6;
			}
		}
	}

	public void BruiseValue () {
			if (power[0].transform.localScale.x != 0 ) {
				
				power[0].GetComponent<Animator>().Play("Power02");
				// A hit costs 0.25 minus 0.025 per defense point, so defense 4 costs 0.15. The
				// first segment's Power02 animation plays only while that segment is visible.
				feverBar.value -= 0.25f - fw_Defense*0.025f;
				toValue -= 0.25f - fw_Defense*0.025f;
			} else {
				feverBar.value -= 0.25f - fw_Defense*0.025f;
				toValue -= 0.25f - fw_Defense*0.025f;
			}
			if(toValue < 0){
				toValue = 0;
			}
	}

	public void  SubEnergy(float f)
	{
		toValue -= f;
		if(toValue < 0)
		{
			toValue = 0;
		}
	}

	public void AddEnergy(float f,bool isimm)
	{
		// Moves both the bar and the target, so the change shows at once. Only the target is
		// capped at 1.
		feverBar.value += f;
		toValue += f;
		if(toValue > 1){
			toValue = 1;
		}
	}

	public void AddEnergy(float f){
		// Changes only the target, so the bar climbs over the next frames through Change.
		toValue += f;
		if(toValue > 1){
			toValue = 1f;
		}
	}

	public void AutoAdd(bool isAdd){
		isAutoAdd = isAdd;
	}

	public float getValue(){
		return feverBar.value;
	}

	public int fw_Defense
	{
		get;
		set;
	}

	public void ISNewPlayer (){
		upValue=0;
		feverBar.value=0.5f;
	}
}
