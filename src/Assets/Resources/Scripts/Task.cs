/*
 * Keeps a daily set of up to five missions in PlayerPrefs, keyed by mission number N: "N" holds
 * the description, "N0" the target, "N1" the progress and "N2" the coin reward. Awake writes the
 * fixed tables once and groups the numbers into five kinds. Start finds the two mission grids in
 * the UI, then loads or creates the list saved under "Task". When a day has passed since the saved
 * time, it replaces that list with one mission per kind, and then fills both grids. FinishTask
 * takes a run's Data, adds its counts to progress, drops missions that reach their target and
 * returns their progress keys.
 */
using UnityEngine;
using System.Collections;
using System;


public class Task : MonoBehaviour {
	
	/// <summary>
	/// After a reload from the "Task" string its entries are strings; right after the first-launch
	/// setup they are boxed ints. Comparisons and key building therefore go through ToString.
	/// </summary>
	private ArrayList TaskList;//任务编号集
	/// <summary>
	/// Progress keys, each mission number with "1" appended as an int (112 becomes 1121), kept in
	/// the same order as TaskList while FinishTask scans.
	/// </summary>
	private ArrayList TaskTempList;//任务临时键集
	/// <summary>
	/// Target keys, each mission number with "0" appended (112 becomes 1120), in the same order as
	/// TaskList.
	/// </summary>
	private ArrayList TaskTotalList;//任务目标值键集
	private Transform missionGrid;
	private Transform pauseMissionGrid;
	/// <summary>
	/// Progress keys, as strings, of the missions that reached their target in the last FinishTask
	/// call.
	/// </summary>
	private ArrayList FinishList;
	private GameObject nomission;
	/// <summary>
	/// Reward choices: AddTask5 draws from all four, AddTask only from the first three.
	/// </summary>
	private int[] missionCoins;
	
	private Data data;
	
	private int[] num;
	
	//以任务种类索引任务编号
    private ArrayList TaskIndexG ;
	private int[] task1;
	private int[] task2;
	private int[] task3;
	private int[] task4;
	private int[] task5;
	/// <summary>
	/// Kind indices already drawn by AddTask5; it must be empty before a draw, which Start ensures
	/// by replacing it.
	/// </summary>
	private ArrayList EmptykindG ;

	void Awake() {
		// 任务表
		this.missionCoins = new int[] {800, 1000, 1500, 2000};
		// The "first1" flag makes this seeding run once per install, so later launches keep the
		// descriptions and targets already stored in PlayerPrefs.
		if (!PlayerPrefs.HasKey ("first1")) {
			PlayerPrefs.SetInt ("first1", 1);

			//任务描述
			PlayerPrefs.SetString ("101", "到达1000米");
			PlayerPrefs.SetString ("102", "到达2000米");
			PlayerPrefs.SetString ("103", "到达3000米");
			PlayerPrefs.SetString ("104", "累计跑到5000米");
			PlayerPrefs.SetString ("105", "游戏分数达到52000");
			PlayerPrefs.SetString ("106", "完成8局游戏");
			PlayerPrefs.SetString ("107", "完成5局游戏");
			PlayerPrefs.SetString ("108", "游戏中连段星达到5颗");

			PlayerPrefs.SetString ("109", "击杀100个小兵");
			PlayerPrefs.SetString ("110", "击杀150个小兵");
			PlayerPrefs.SetString ("111", "击杀200个小兵");
			PlayerPrefs.SetString ("112", "单轮击杀30个小兵");
			PlayerPrefs.SetString ("113", "单轮击杀50个小兵");
			PlayerPrefs.SetString ("114", "单轮击杀80个小兵");

			PlayerPrefs.SetString ("115", "杀死提莫5次");
			PlayerPrefs.SetString ("116", "杀死机器人3次");
			PlayerPrefs.SetString ("117", "杀死石头人5次");
			PlayerPrefs.SetString ("118", "累计杀死100只羊");
			PlayerPrefs.SetString ("119", "累计打碎50个木桶");
			PlayerPrefs.SetString ("120", "杀死金克斯5次");
			PlayerPrefs.SetString ("121", "单局使用2次大招");
			PlayerPrefs.SetString ("122", "单局击杀50个敌人");
			PlayerPrefs.SetString ("123", "开局500米内不杀生");

			PlayerPrefs.SetString ("124", "被豹女插死2次");
			PlayerPrefs.SetString ("125", "被金克斯打死2次");
			PlayerPrefs.SetString ("126", "被李青踢死2次");
			PlayerPrefs.SetString ("127", "被李青波杀死2次");
			PlayerPrefs.SetString ("128", "被蘑菇毒死3次");
			PlayerPrefs.SetString ("129", "被地刺杀死3次");

			PlayerPrefs.SetString ("130", "收集1000个金币");
			PlayerPrefs.SetString ("131", "收集2000个金币");
			PlayerPrefs.SetString ("132", "收集5000个金币");
			PlayerPrefs.SetString ("133", "单轮收集300个金币");
			PlayerPrefs.SetString ("134", "单轮收集500个金币");
			PlayerPrefs.SetString ("135", "单轮收集800个金币");

			//任务目标值
			PlayerPrefs.SetInt ("1010", 1000);
			PlayerPrefs.SetInt ("1020", 2000);
			PlayerPrefs.SetInt ("1030", 3000);
			PlayerPrefs.SetInt ("1040", 5000);
			PlayerPrefs.SetInt ("1050", 52000);
			PlayerPrefs.SetInt ("1060", 8);
			PlayerPrefs.SetInt ("1070", 5);
			PlayerPrefs.SetInt ("1080", 1);

			PlayerPrefs.SetInt ("1090", 100);
			PlayerPrefs.SetInt ("1100", 150);
			PlayerPrefs.SetInt ("1110", 200);
			PlayerPrefs.SetInt ("1120", 30);
			PlayerPrefs.SetInt ("1130", 50);
			PlayerPrefs.SetInt ("1140", 80);

			PlayerPrefs.SetInt ("1150", 5);
			PlayerPrefs.SetInt ("1160", 3);
			PlayerPrefs.SetInt ("1170", 5);
			PlayerPrefs.SetInt ("1180", 100);
			PlayerPrefs.SetInt ("1190", 50);
			PlayerPrefs.SetInt ("1200", 5);
			PlayerPrefs.SetInt ("1210", 2);
			PlayerPrefs.SetInt ("1220", 50);
			PlayerPrefs.SetInt ("1230", 1);

			PlayerPrefs.SetInt ("1240", 2);
			PlayerPrefs.SetInt ("1250", 2);
			PlayerPrefs.SetInt ("1260", 2);
			PlayerPrefs.SetInt ("1270", 2);
			PlayerPrefs.SetInt ("1280", 3);
			PlayerPrefs.SetInt ("1290", 3);

			PlayerPrefs.SetInt ("1300", 1000);
			PlayerPrefs.SetInt ("1310", 2000);
			PlayerPrefs.SetInt ("1320", 5000);
			PlayerPrefs.SetInt ("1330", 300);
			PlayerPrefs.SetInt ("1340", 500);
			PlayerPrefs.SetInt ("1350", 800);

			// Starts every progress counter at zero, so the first FinishTask adds to known values.
			ReTemp ();
		}

		// Built on every Awake, outside the guard, because AddTask5 indexes it and it is not
		// saved.
		this.TaskIndexG = new ArrayList ();
		this.EmptykindG = new ArrayList ();

		this.task1 = new int[]{101, 102, 103,  104,  105,  106, 107, 108};
		this.task2 = new int[]{109, 110, 111,  112,  113,  114 };
		this.task3 = new int[]{115, 116, 117,  118,  119,  120, 121, 122, 123};
		this.task4 = new int[]{124, 125, 126,  127, 128, 129};
		this.task5 = new int[]{130, 131, 132,  133,  134,  135};
		this.TaskIndexG.Add(this.task1);
		this.TaskIndexG.Add(this.task2);
		this.TaskIndexG.Add(this.task3);
		this.TaskIndexG.Add(this.task4);
		this.TaskIndexG.Add(this.task5);
	}
	
	void Start () {
		//所有任务列表
		TaskList = new ArrayList();
		//对应显示临时量的列表
		TaskTempList = new ArrayList();
		//对应显示目标量的列表
		TaskTotalList = new ArrayList(); 
		FinishList = new ArrayList();
		
		//数据获得
        nomission = GameObject.FindGameObjectWithTag("UI_Root").transform.FindChild("Pause").FindChild("PauseBG").FindChild("NoMission").gameObject;
		missionGrid = GameObject.FindGameObjectWithTag("UI_Root").transform
						.FindChild("MainMenu")
							.FindChild("BG_Menu")
								.FindChild("MissionPanel")
									.FindChild("MissionScroll")
										.FindChild("MissionGrid");
		pauseMissionGrid = GameObject.FindGameObjectWithTag("UI_Root").transform
						.FindChild("Pause")
							.FindChild("PauseBG")
								.FindChild("MissionScroll")
									.FindChild("MissionGrid");
		// First launch sets one fixed mission of each kind, writes their rewards directly and
		// saves the list with a base time; later launches take the else branch.
		if(!PlayerPrefs.HasKey("first")){
			PlayerPrefs.SetInt("first",1);
			//列表初始化

			this.TaskList.Add (101);
			this.TaskList.Add (112);
			this.TaskList.Add (119);
			this.TaskList.Add (128);
			this.TaskList.Add (133);

			//依次绑定
			PlayerPrefs.SetInt("1012",800);
			PlayerPrefs.SetInt("1122",2000);
			PlayerPrefs.SetInt("1192",1500);
			PlayerPrefs.SetInt("1282",800);
			PlayerPrefs.SetInt("1332",1000);

			//保存系统日期
			SaveSysTime();

			PlayerPrefs.SetString("Task",ListToStringT (TaskList));
			} else {
				//更新任务列表
				TaskList = StringToList(PlayerPrefs.GetString("Task"));
				//获得系统日期，一天更新一次任务
				string str_time = PlayerPrefs.GetString("time");
				DateTime timeQ = Convert.ToDateTime(str_time);
				TimeSpan distance = DateTime.Now - timeQ;
				// The cast binds before the division, so whole hours are divided by 24: 30.5 hours
				// gives 30 / 24 = 1 and a refresh, while 23.9 hours gives 0.
				int day = (int)distance.TotalHours / 24;
				if (day > 0) {
                    TaskList = new ArrayList ();
                    TaskTempList = new ArrayList ();
                    // Fresh lists let AddTask5 start with no drawn kinds and append to an empty
                    // mission list; ReTemp then zeroes every progress key, so a mission drawn
                    // again starts from 0.
                    this.EmptykindG = new ArrayList ();

//                    消除数值
                    ReTemp();
				
					//列表初始化	
                    AddTask5();
					SaveSysTime ();
					Debug.Log (TaskList.Count);
					//更新任务列表
					PlayerPrefs.SetString("Task",ListToStringT (TaskList));
					// Reloading from the saved string turns the entries into strings, which is the
					// form FinishTask later reads.
					TaskList = StringToList(PlayerPrefs.GetString("Task"));
				}
		}
		//任务条件显示
		UpdateMissions ();
	}
	
	//根据已随机的数据生成新的任务
	void AddTask(){
		// Range with int bounds excludes the upper bound, so the candidates are 101 to 120.
		// Setting i to -1 after a redraw restarts the scan, so the number finally added differs
		// from every entry already in the list.
		int num = UnityEngine.Random.Range(101,121);
		//match TaskList
		for (int i = 0; i < TaskList.Count; i++) {
			string lockNum = TaskList[i].ToString();
			int realLockNum = Convert.ToInt32(lockNum);
			if(num == realLockNum){
				num = UnityEngine.Random.Range(101,121);
				i = -1;
			}
		}
			//have got matched task index, then ...
			TaskList.Add(num);
			// Index 0 to 2, so the reward is 800, 1000 or 1500.
			PlayerPrefs.SetInt(num+"2",missionCoins[UnityEngine.Random.Range(0,3)]);
	}

    //根据难度抽取任务 5选
    void AddTask5(){
        // Draws kind indices 0 to 4 without repeats. Five distinct values out of five means every
        // kind appears once, in random order. A collision redraws, and i = -1 restarts the scan.
        while (EmptykindG.Count<5) {
            int emptykind = UnityEngine.Random.Range (0, 5);
            //match TaskList
            for (int i = 0; i < EmptykindG.Count; i++) {
                string lockNum = EmptykindG [i].ToString ();
                int realLockNum = Convert.ToInt32 (lockNum);
                if (emptykind == realLockNum) {
                    emptykind = UnityEngine.Random.Range (0,5);
                    i = -1;
                }
            }
            //have got matched task index, then ...
            EmptykindG.Add (emptykind);
        }
        // Picks one random mission of each kind, e.g. kind 3 picks from 124 to 129, with a reward
        // of any of the four values, giving five missions.
        for (int emptynum = 0; emptynum < EmptykindG.Count; emptynum++) {
			//匹配任务条件（类型）
			int typeindex = (int)EmptykindG[emptynum];//任务类型索引
        	int[] temp = (int[])TaskIndexG[typeindex];//任务类型数组
			//匹配任务具体条件
			int taskindex = temp[UnityEngine.Random.Range(0, temp.Length)];//任务内容索引

            TaskList.Add (taskindex);
            //任务奖金数
            PlayerPrefs.SetInt(taskindex+"2",missionCoins[UnityEngine.Random.Range(0,4)]);
            }
    }
	
	void SaveSysTime(){
		// Stores today's date at a fixed 08:00, so Start measures from 08:00 of the saving day:
		// saved at 23:00, a launch at 09:00 the next day counts as 25 hours and refreshes.
		string time = DateTime.Now.ToShortDateString() + " 08:00:00";
		PlayerPrefs.SetString("time",time);
	}
	
	//对比任务要求，存储未完成的有关内容
	public ArrayList FinishTask(Data from){
		// Reads the saved list rather than the field, so it matches what Start or an earlier call
		// saved; the entries are strings here.
		TaskList = StringToList(PlayerPrefs.GetString("Task"));
		TaskTempList = new ArrayList(); TaskTotalList = new ArrayList(); FinishList = new ArrayList();
		//初始化临时任务量的key列表
		for (int i = 0; i < TaskList.Count; i++) {
			
			string str = TaskList[i].ToString();
			
			str += "1";
			
			int num = Convert.ToInt32(str);
			
			TaskTempList.Add(num);
			
		}
		// "TaskTemp" and "TaskTotalL" store the derived key lists next to "Task".
		PlayerPrefs.SetString ("TaskTemp", ListToStringT (TaskTempList));
		//初始化任务量（目标值）的key列表
		for (int i = 0; i < TaskList.Count; i++) {
			string str = TaskList[i].ToString();
			
			str += "0";
			
			int num = Convert.ToInt32(str);
			
			TaskTotalList.Add(num);
		}

		PlayerPrefs.SetString ("TaskTotalL", ListToStringT (TaskTotalList));
		
		//更新当前游戏中的任务临时数值
		for(int i = 0;i < TaskList.Count;i++){
			
			// Single-run goals and distances (e.g. 1121, 1011) overwrite progress with this run's
			// value; totals (e.g. 1091, 1041) add to the stored value, so 1091 at 80 plus 30 kills
			// becomes 110.
			int tempV = PlayerPrefs.GetInt(TaskTempList[i].ToString());
            //计算
            if (TaskTempList [i].ToString ().Equals ("1011")) {
                tempV = from.GetDis ();
            }else if (TaskTempList [i].ToString ().Equals ("1021")) {
                tempV = from.GetDis ();
            }else if (TaskTempList [i].ToString ().Equals ("1031")) {
                tempV = from.GetDis ();
            }else if (TaskTempList [i].ToString ().Equals ("1041")) {
					tempV += from.GetDis ();
            }else if (TaskTempList [i].ToString ().Equals ("1051")) {
					tempV = int.Parse(from.GetScore ());
            }else if (TaskTempList [i].ToString ().Equals ("1061")) {
					tempV += from.GetGameO ();
            }else if (TaskTempList [i].ToString ().Equals ("1071")) {
					tempV += from.GetGameO ();
            }else if (TaskTempList [i].ToString ().Equals ("1081")) {
                    tempV = from.GetBonus ();
            }else if (TaskTempList [i].ToString ().Equals ("1091")) {
					tempV += from.GetSoldier ();
            }else if (TaskTempList [i].ToString ().Equals ("1101")) {
					tempV += from.GetSoldier ();
            }else if (TaskTempList [i].ToString ().Equals ("1111")) {
					tempV += from.GetSoldier ();
            }else if (TaskTempList [i].ToString ().Equals ("1121")) {
					tempV = from.GetSoldier ();
            }else if (TaskTempList [i].ToString ().Equals ("1131")) {
					tempV = from.GetSoldier ();
            }else if (TaskTempList [i].ToString ().Equals ("1141")) {
					tempV = from.GetSoldier ();
            }else if (TaskTempList [i].ToString ().Equals ("1151")) {
					tempV += from.GetTimo ();
            }else if (TaskTempList [i].ToString ().Equals ("1161")) {
					tempV += from.GetRobot ();
            }else if (TaskTempList [i].ToString ().Equals ("1171")) {
					tempV += from.GetMalphite ();
            }else if (TaskTempList [i].ToString ().Equals ("1181")) {
					tempV += from.GetSheep ();
            }else if (TaskTempList [i].ToString ().Equals ("1191")) {
					tempV += from.GetWood ();
            }else if (TaskTempList [i].ToString ().Equals ("1201")) {
					tempV += from.GetJinx ();
            }else if (TaskTempList [i].ToString ().Equals ("1211")) {
					tempV = from.GetBig ();
            }else if (TaskTempList [i].ToString ().Equals ("1221")) {
					tempV = from.GetEnemy ();
            }else if (TaskTempList [i].ToString ().Equals ("1231")) {
					tempV = from.GetKillZero ();
            }else if (TaskTempList [i].ToString ().Equals ("1241")) {
					tempV += from.GetDartlike ();
            }else if (TaskTempList [i].ToString ().Equals ("1251")) {
					tempV += from.GetDeadJinx ();
            }else if (TaskTempList [i].ToString ().Equals ("1261")) {
					tempV += from.GetDeadLee ();
            }else if (TaskTempList [i].ToString ().Equals ("1271")) {
					tempV += from.GetDeadLee ();
            }else if (TaskTempList [i].ToString ().Equals ("1281")) {
					tempV += from.GetMushroom ();
            }else if (TaskTempList [i].ToString ().Equals ("1291")) {
					tempV += from.GetSpine ();
            }else if (TaskTempList [i].ToString ().Equals ("1301")) {
					tempV += from.GetCoins ();
            }else if (TaskTempList [i].ToString ().Equals ("1311")) {
					tempV += from.GetCoins ();
            }else if (TaskTempList [i].ToString ().Equals ("1321")) {
					tempV += from.GetCoins ();
            }else if (TaskTempList [i].ToString ().Equals ("1331")) {
					tempV = from.GetCoins ();
            }else if (TaskTempList [i].ToString ().Equals ("1341")) {
					tempV = from.GetCoins ();
				}else if (TaskTempList [i].ToString ().Equals ("1351")) {
					tempV = from.GetCoins ();
				}

            PlayerPrefs.SetInt(TaskTempList[i].ToString(),tempV);

            int totalV = PlayerPrefs.GetInt(TaskTotalList[i].ToString());
            // Example: 1091 at 110 against "1090" = 100 is finished, so its progress resets to 0
            // and "1091" goes to FinishList.
            if (tempV >= totalV) {
                //解除任务
                PlayerPrefs.SetInt (TaskTempList [i].ToString (), 0);
                FinishList.Add (TaskTempList [i].ToString ());
            }
		}
        // TaskTempList holds ints, so the key is converted back before Remove. TaskList holds
        // strings here, so the key minus its last character ("1091" to "109") matches by string
        // equality.
        for (int j = 0; j < FinishList.Count; j++) {
            int num = Convert.ToInt32(FinishList[j]);
            TaskTempList.Remove(num);

            TaskList.Remove(FinishList[j].ToString().Substring(0,FinishList[j].ToString().Length-1));
			Debug.Log (TaskList.Count);
			Debug.Log (TaskTempList.Count);
        }
        PlayerPrefs.SetString ("Task", ListToStringT (TaskList));
        PlayerPrefs.SetString ("TaskTemp", ListToStringT (TaskTempList));

		// The returned keys carry the "1" suffix, not the bare mission number.
		return FinishList;
	}
	
	/// <summary>
	/// Joins the entries with commas and drops the trailing one: [101, 112] gives "101,112", and an
	/// empty list gives "".
	/// </summary>
	static string ListToStringT(ArrayList list){
		string res = string.Empty;
		for (int i = 0; i < list.Count; i++) {

			res = res + list[i] + ",";
		}
		
		if (list.Count > 0)
		{
			res = res.Substring(0, res.Length - 1);
		}
		
		return res;
	}
	
	/// <summary>
	/// Reverses ListToStringT. "" gives an empty list rather than one empty entry, and "101,112"
	/// gives the strings "101" and "112", not ints.
	/// </summary>
	static ArrayList StringToList(string s){
		if (s == string.Empty) {
			return new ArrayList ();
		}
		string[] temp = s.Split (',');
		ArrayList arr = new ArrayList(temp);
		return arr;
	}
	
	//更新界面任务栏
	void UpdateMissions(){
		// With no missions, both scroll areas are hidden and the completion notices are shown.
		if(TaskList.Count<=0){
			missionGrid.parent.gameObject.SetActive(false);
			missionGrid.parent.parent.FindChild("missionCompleted").gameObject.SetActive(true);
			pauseMissionGrid.parent.gameObject.SetActive(false);
            nomission.SetActive(true);
		}else{
			missionGrid.parent.gameObject.SetActive(true);
			pauseMissionGrid.parent.gameObject.SetActive(true);
            nomission.SetActive(false);
		}
		// Slots are children named "Startmission0" plus a 1-based index, e.g. "Startmission01".
		// Each index used needs a matching child in both grids, and the name pattern fits up to
		// nine missions.
		for(int i = 1;i < this.TaskList.Count+1;i++){
				missionGrid.FindChild("Startmission0"+i).FindChild("Mission_Label").GetComponent<UILabel>().text = PlayerPrefs.GetString(TaskList[i-1].ToString());
				
				missionGrid.FindChild("Startmission0"+i).FindChild("Coin_Label").GetComponent<UILabel>().text = PlayerPrefs.GetInt(TaskList[i-1].ToString()+"2").ToString();
				missionGrid.FindChild("Startmission0"+i).FindChild("MissionSign").GetComponent<UISprite>().spriteName = MissionSign (this.TaskList [i - 1].ToString ());
				
				pauseMissionGrid.FindChild("Startmission0"+i).FindChild("Mission_Label").GetComponent<UILabel>().text = PlayerPrefs.GetString(TaskList[i-1].ToString());
				
				pauseMissionGrid.FindChild("Startmission0"+i).FindChild("Coin_Label").GetComponent<UILabel>().text = PlayerPrefs.GetInt(TaskList[i-1].ToString()+"2").ToString();
				pauseMissionGrid.FindChild("Startmission0"+i).FindChild("MissionSign").GetComponent<UISprite>().spriteName = MissionSign (this.TaskList [i - 1].ToString ());
				
				missionGrid.FindChild("Startmission0"+i).gameObject.SetActive(true);
				pauseMissionGrid.FindChild("Startmission0"+i).gameObject.SetActive(true);

		}
	}
	
	//获得此时有关任务编号
	public ArrayList getMissions(){
		// Returns the field itself, so callers see later changes; the entry type depends on how
		// the list was last loaded.
		return TaskList;
	}
	
	//按任务编号取任务图标
	private string MissionSign(string mission){
		//target类型	任务总数	0
		//temp类型	任务临时量	1
		//bonus类型	任务奖励		2
		int missionNum = int.Parse (mission);
		// Ranges: 101 to 108 distance, 109 to 123 soldier, 124 to 129 dead, 130 to 135 coin;
		// numbers above 135 yield an empty sprite name.
		if (missionNum > 100 && missionNum < 109) {
			//101 102 103 104 105 106 107 108
			return "DistanceSign";
		} else if (missionNum < 124) {
			//109 - 123
			return "SoldierSign";
		} else if (missionNum < 130) {
			//124 125 126 127 128 129
			return "DeadSign";
		} else if (missionNum < 136) {
			//130 131 132 133 134 135
			return "CoinSign";
		}
		return string.Empty;
	}


    //初始化任务量，特有减法使用
    private void ReTemp(){
        // Zeroes the progress key "N1" of every mission from 101 to 135, so accumulated counts
        // start over.
        PlayerPrefs.SetInt ("1011", 0);
        PlayerPrefs.SetInt ("1021", 0);
        PlayerPrefs.SetInt ("1031", 0);
        PlayerPrefs.SetInt ("1041", 0);
        PlayerPrefs.SetInt ("1051", 0);
        PlayerPrefs.SetInt ("1061", 0);
        PlayerPrefs.SetInt ("1071", 0);
        PlayerPrefs.SetInt ("1081", 0);

        PlayerPrefs.SetInt ("1091", 0);
        PlayerPrefs.SetInt ("1101", 0);
        PlayerPrefs.SetInt ("1111", 0);
        PlayerPrefs.SetInt ("1121", 0);
        PlayerPrefs.SetInt ("1131", 0);
        PlayerPrefs.SetInt ("1141", 0);

        PlayerPrefs.SetInt ("1151", 0);
        PlayerPrefs.SetInt ("1161", 0);
        PlayerPrefs.SetInt ("1171", 0);
        PlayerPrefs.SetInt ("1181", 0);
        PlayerPrefs.SetInt ("1191", 0);
        PlayerPrefs.SetInt ("1201", 0);
        PlayerPrefs.SetInt ("1211", 0);
        PlayerPrefs.SetInt ("1221", 0);
        PlayerPrefs.SetInt ("1231", 0);

        PlayerPrefs.SetInt ("1241", 0);
        PlayerPrefs.SetInt ("1251", 0);
        PlayerPrefs.SetInt ("1261", 0);
        PlayerPrefs.SetInt ("1271", 0);
        PlayerPrefs.SetInt ("1281", 0);
        PlayerPrefs.SetInt ("1291", 0);

        PlayerPrefs.SetInt ("1301", 0);
        PlayerPrefs.SetInt ("1311", 0);
        PlayerPrefs.SetInt ("1321", 0);
        PlayerPrefs.SetInt ("1331", 0);
        PlayerPrefs.SetInt ("1341", 0);
        PlayerPrefs.SetInt ("1351", 0);
    }
}
