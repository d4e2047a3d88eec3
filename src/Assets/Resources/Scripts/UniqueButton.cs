/*
 * Starts the ultimate skill when this button is clicked with a full fever bar during normal play
 * (gameMode 0), and ends it later. OnClick records the use, shows the effects, drains the bar,
 * raises the speed level by 5, sets gameMode 3 and schedules ToChange after allTime. Meanwhile
 * TimeAdd fills the time bar and hands over to TimeReduce, which drains it. StopChange ends the
 * skill early and cancels those timers. Both routes go through ChangeGameMode, which undoes the +5
 * and returns to gameMode 0.
 */
using UnityEngine;

public class UniqueButton : MonoBehaviour {

	private GameObject garen;
	private FeverBar feverBar;
	public int SpeedLevelNow = 0;
	private GarenControl control;
	private GameObject utral;
	private GameObject tapFullBar;
	public GameObject feverRender;
	private GameObject feverRender1;

	private GameObject timeBar;
	private float amount;
	private float sTime;
	private float aTime;
	private float allTime;
	
	void Start () {
		this.garen = GarenControl.GetGaren ();
		this.control = GarenControl.GetGarenControl ();
		this.feverBar = base.transform.parent.FindChild ("PowerBar").FindChild ("FeverBar").GetComponent<FeverBar> ();
		this.utral = this.garen.transform.FindChild ("Effect").FindChild ("Garen_utral").gameObject;
		this.tapFullBar = base.transform.parent.FindChild ("TapFullBar").gameObject;
		this.timeBar = GameObject.FindGameObjectWithTag ("UI_Root").transform.FindChild ("PlayMenu").FindChild ("Fevertime").gameObject;
		// The exact value 4300 under "RuneButton9" selects the longer timings, an 8.2 s drain and
		// 9 s total, instead of 5.2 s and 6 s.
		if (PlayerPrefs.GetInt ("RuneButton9") == 4300) {
			sTime = 8.2f;
			aTime = 8.2f;
			allTime = 9f;
		} else {
			sTime = 5.2f;
			aTime = 5.2f;
			allTime = 6f;
		}
	}
	
	private void OnClick(){
		// The comparison with 1f is exact, so the bar must report exactly full.
		if (this.feverBar.getValue() == 1f && control.gameMode == 0) {
			//如果是开局，把Task_tapFullBar隐藏
			//经测hide效率更高
			if(GameObject.Find("Map_Begin") != null){
                GarenControl.GetGarenControl().ChangeVelocityX(2);
				this.tapFullBar.SetActive(false);
			}
			//大招次数记录
			Data.GetData().SetBig();
			
			control.isInjury = true;
			// The speed level is captured at the click; ChangeGameMode subtracts the same 5 from
			// this field, which restores that level.
			this.SpeedLevelNow = control.speedLevel;
			
			//特效生成
			this.utral.gameObject.SetActive(true);
			this.utral.GetComponent<Animator>().Play("Garen_Utral");
			this.feverRender1 = (GameObject)Instantiate(feverRender, new Vector3(garen.transform.position.x, garen.transform.position.y + 0.8f, garen.transform.position.z), garen.transform.rotation);
			this.feverRender1.transform.parent = garen.transform;
			//fever条清空
			//根据真正关系，不会出现mansha后，越界加速的问题
			feverBar.SubEnergy (0.94f);

            this.garen.transform.FindChild ("Effect").FindChild ("UniqueSkill").gameObject.SetActive (true);
			this.SpeedLevelNow += 5;
			control.ChangeVelocityX (SpeedLevelNow);
			control.gameMode = 3;
			this.Invoke ("ToChange", allTime);
			//0时间条计数
			timeBar.GetComponent<UISprite> ().fillAmount = 0;
			timeBar.SetActive (true);
			// The fill runs every 0.01 s in steps of 0.02, so 50 ticks reach 1 before TimeReduce
			// takes over.
			this.InvokeRepeating ("TimeAdd", 0.1f, 0.01f);
		}
	}

	public void StopChange() {
		ChangeGameMode (true);
	}

	private void ToChange(){
		ChangeGameMode (false);
	}

	private void ChangeGameMode (bool cancel) {
		if (cancel) {
			// Stops the scheduled normal end, so the skill is not ended a second time.
			CancelInvoke ("ToChange");
			if (IsInvoking ("TimeAdd")) {
				CancelInvoke("TimeAdd");
				this.amount = 0f;
				sTime = aTime;
				timeBar.SetActive (false);
			}
			if (IsInvoking ("TimeReduce")) {
				CancelInvoke("TimeReduce");
				sTime = aTime;
				timeBar.SetActive (false);
			}
		}
		this.control.isInjury = false;
		this.utral.gameObject.SetActive(false);
		Destroy (this.feverRender1);
		
		this.garen.transform.FindChild ("Effect").FindChild ("UniqueSkill").gameObject.SetActive (false);
		this.SpeedLevelNow -= 5;
		control.ChangeVelocityX(SpeedLevelNow);
		control.gameMode = 0;
		//技能结束提醒
		if (!control.isDeath) {
            GameObject.Find("Track").transform.FindChild("Killall").gameObject.GetComponent<Animator>().Play("Ukillall");
		}
	}
	
	
	private void TimeAdd(){
		this.timeBar.GetComponent<UISprite> ().fillAmount = this.amount;
		this.amount += 0.02f;
		if (amount >= 1) {
			this.amount = 0f;
			this.InvokeRepeating("TimeReduce", 0.1f, 0.1f);
			CancelInvoke ("TimeAdd");
		}
		
	}
	
	private void TimeReduce(){
		// Shows the remaining fraction: with aTime 5.2, each 0.1 s tick takes 0.1 off, about 52
		// ticks from full to empty, and then sTime resets for the next use.
		this.timeBar.transform.GetComponent<UISprite> ().fillAmount = this.sTime / this.aTime;
		if (this.sTime > 0.04f) {
			this.sTime -= 0.1f;
		} else {
			this.sTime = this.aTime;
			this.timeBar.SetActive (false);
			CancelInvoke ("TimeReduce");
		}
		
	}

}
