/*
 * Shows the mission list and counts up the coin total after a run. UpdateMissions fills the grid
 * rows from the Task mission ids and must run first, because MissionIsCompleted matches completed
 * ids against that list. For each match, MissionIsCompleted plays a timed sequence and adds the
 * row's coin label to allMissionCoins, and it sets isCompleted at the end. Update then counts the
 * money label up over changeTime and adds the sum to the "Player Coins" pref.
 */
using UnityEngine;
using System.Collections;

public class UpdateMission : MonoBehaviour {
	public AudioClip missionCompletedClip;
	public AudioClip missionMoveClip;

	Transform missionGrid;
	GameObject missionCompleted;
	ArrayList missions;
	ArrayList completedMissions;

	TweenScale tweenS;
	GameObject mission_blackScreen;
	UILabel money;
	UILabel coinLabel;

	bool isCompleted;
	float passTime;
	float changeTime;
	float ratio;
	int coinSum;
	int moneySum;
	int allMissionCoins;
	int allPlayerCoins;
	int addCoins;
	Data data;
	GameObject nomission;

	void Start () {
		tweenS = transform.GetComponent<TweenScale>();
		mission_blackScreen = transform.parent.FindChild("Mission_BlackScreen").gameObject;
		money = transform.parent.FindChild("Menu").FindChild("Money").GetComponent<UILabel>();
		missionGrid = transform.FindChild("MissionScroll").FindChild("MissionGrid");
		nomission = transform.FindChild("NoMission").gameObject;
		data = Data.GetData();
		isCompleted = false;
		passTime = 0;
		changeTime = 1;
		coinSum = 0;
		moneySum = 0;
		ratio = 0;
		allMissionCoins = 0;
		allPlayerCoins = 0;
		addCoins = 0;
		completedMissions = new ArrayList();
	}

	void Update () {
		// When missions were completed, counting waits for isCompleted and adds mission coins plus
		// run coins. Otherwise it runs while Data's game-over flag is set and adds only run coins.
		if (completedMissions.Count > 0) {
			if (isCompleted) {
				allPlayerCoins = allMissionCoins + data.GetCoins();
				passTime += Time.deltaTime;
				ratio = passTime / changeTime;
				// Mathf.Lerp clamps its ratio at 1, so after one second addCoins equals the total
				// and the sum is saved. For example, 200 coins read 100 at half a second, and a
				// total of 0 is saved on the first frame.
				addCoins = (int) Mathf.Lerp(0, allPlayerCoins, ratio);
				money.text = (PlayerPrefs.GetInt("Player Coins") + addCoins) + "";
				if (addCoins == allPlayerCoins) {
					PlayerPrefs.SetInt("Player Coins", PlayerPrefs.GetInt("Player Coins") + allPlayerCoins);
					isCompleted = false;
					allMissionCoins = 0;
					passTime = 0;
					data.SetGameOver(false);
					// A new empty list sends later frames to the game-over branch, which stays
					// idle because the flag was just cleared.
					completedMissions = new ArrayList();
				}
			}
		} else if (data.GetGameOver()) {
			allPlayerCoins = data.GetCoins();
			passTime += Time.deltaTime;
			ratio = passTime / changeTime;
			addCoins = (int) Mathf.Lerp(0, allPlayerCoins, ratio);
			money.text = (PlayerPrefs.GetInt("Player Coins") + addCoins) + "";
			if (addCoins == allPlayerCoins) {
				PlayerPrefs.SetInt("Player Coins", PlayerPrefs.GetInt("Player Coins") + allPlayerCoins);
				passTime = 0;
				data.SetGameOver(false);
			}
		}
	}

	public void UpdateMissions() {
		missions = GameObject.FindGameObjectWithTag("Data").GetComponent<Task>().getMissions();
		if (missions.Count < 1) {
			missionGrid.parent.gameObject.SetActive(false);
			nomission.SetActive(true);
		}else {
			missionGrid.parent.gameObject.SetActive(true);
			nomission.SetActive(false);
		}
		// Row i is the child named Startmission0 plus i. Its text comes from the pref keyed by the
		// id, and its coin reward from the id plus "2".
		for (int i = 1; i < missions.Count + 1; i++) {
			missionGrid.FindChild("Startmission0" + i).FindChild("Coin_Label").GetComponent<UILabel>().text = PlayerPrefs.GetInt(missions[i-1].ToString()+"2").ToString();
			missionGrid.FindChild("Startmission0" + i).FindChild("Mission_Label").GetComponent<UILabel>().text = PlayerPrefs.GetString(missions[i-1].ToString());
			missionGrid.FindChild("Startmission0" + i).FindChild("MissionSign").GetComponent<UISprite>().spriteName = MissionSign(missions[i-1].ToString());
			missionGrid.FindChild("Startmission0" + i).gameObject.SetActive(true);
		}
	}

	public IEnumerator MissionIsCompleted(ArrayList Cmission) {
		completedMissions = Cmission;
		if (completedMissions.Count > 0) {
			tweenS.Play();
			mission_blackScreen.SetActive(true);
			// The black screen's collider stays off while the sequence runs and is turned back on
			// at the end.
			mission_blackScreen.GetComponent<BoxCollider>().enabled = false;
			for (int i = 0; i < completedMissions.Count; i++) {
				for (int j = 0; j < missions.Count; j++) {
					// A completed entry is a mission id with one extra trailing character, dropped
					// before comparing, so "1011" matches "101".
					if(completedMissions[i].ToString().Substring(0, completedMissions[i].ToString().Length - 1) == missions[j].ToString()) {			
						PlayUIAudio.PlayUISound(missionCompletedClip);

	                    GameObject mm = missionGrid.FindChild("Startmission0" + (j + 1)).gameObject;
						//转换顺序
						mm.name = "Startmission00";
						missionGrid.GetComponent<UIGrid>().repositionNow = true;
						yield return new WaitForSeconds(0.5f);
						//添加完成图片
						mm.GetComponent<UISprite>().spriteName = "Startmission_daily";
						yield return new WaitForSeconds(0.2f);
						//添加高亮的金币

						coinLabel = mm.transform.FindChild("Coin_Label").GetComponent<UILabel>();
						// int.Parse throws if the coin label does not hold a whole number.
						coinSum = int.Parse(coinLabel.text);
						allMissionCoins += coinSum;
						//添加deco
						mm.transform.FindChild("CompleteShadow").gameObject.SetActive(true);
						yield return new WaitForSeconds(0.2f);
						mm.transform.FindChild("Complete").gameObject.SetActive(true);
						yield return new WaitForSeconds(0.3f);

						//开始移动 音效
						PlayUIAudio.PlayUISound(missionMoveClip);
						yield return new WaitForSeconds(0.1f);
					
						TweenPosition.Begin(mm, 0.2f, new Vector3(-665, 0, 0));
						yield return new WaitForSeconds(0.2f);
						mm.SetActive(false);
						mm.name = "Startmission06";
						missionGrid.GetComponent<UIGrid>().repositionNow = true;

						// Each completed entry handles only the first row it matches.
						break;
					}
				}
			}
			// When every listed mission completed, the no-mission panel replaces the grid and
			// stays for a second before the panel closes.
			if(missions.Count == completedMissions.Count) {
				missionGrid.parent.gameObject.SetActive(false);
				nomission.SetActive(true);
				yield return new WaitForSeconds(1.0f);
			}
			isCompleted = true;
			yield return new WaitForSeconds(0.2f);
			tweenS.PlayReverse();
			mission_blackScreen.GetComponent<BoxCollider>().enabled = true;
			mission_blackScreen.SetActive(false);
		}
	}

	string MissionSign(string mission) {
		int id = int.Parse(mission);
		// Ids 101 to 108 get DistanceSign; any other id below 124 gets SoldierSign. Ids 124 to 129
		// get DeadSign, 130 to 135 get CoinSign, and higher ids get an empty name.
		if(id > 100 && id < 109) {
			return "DistanceSign";
		}else if(id < 124) {
			return "SoldierSign";
		}else if(id < 130){
			return "DeadSign";
		}else if(id < 136){
			return "CoinSign";
		}
		return string.Empty;
	}
}
