/*
 * Signs the player in as soon as the component starts, then loads friends and their scores from
 * leaderboard "111" through a chain of callbacks. It ends with userName and scores sorted from
 * high to low and index-aligned with each other. These two arrays are public but hidden in the
 * inspector, so other scripts can read or replace them. If the login panel is active, the loading
 * bar replaces it.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
//登陆游戏服务器体系
public class Login : MonoBehaviour {
	//定义加载条
	public GameObject loadingBar;
	//定义加载界面
	public GameObject login;
	public ILeaderboard m_Leaderboard = Social.CreateLeaderboard();
	private string[]  myFriends;
	//用于显示的名字
	[HideInInspector]
	public string[] userName;
	//用于显示的分数
	[HideInInspector]
	public string[] scores;
	
	/// <summary>
	/// Nothing else happens if sign-in fails, so userName and scores stay null.
	/// </summary>
	void Start () {
		//开始执行登陆服务器的操作
		Social.localUser.Authenticate(HandleAuthenticated);
	}
	
	//登陆服务器成功之后
	void HandleAuthenticated(bool success) {
		//如果成功之后
		if(success){
			//从游戏服务器加载好友列表
			Social.localUser.LoadFriends(HandleFriendsLoaded);
		}
	}
	//加载完好友列表之后执行的回调方法
	void HandleFriendsLoaded (bool success){
		Debug.Log("*** HandleFriendsLoaded: success = " + success);
		//加载完好友列表之后加载自己的游戏进度和游戏分数
		//新建名字数组，大小为点击登陆好友数组大小+1（因为要加上自己）
		myFriends = new string[Social.localUser.friends.Length + 1];
		//新建名字数组，大小为myfirends的大小
		userName = new string[myFriends.Length];
		//新建游戏比分数组，大小为myfirends的大小
		scores = new string[myFriends.Length];
		//把Social.localUser.friends数组里的好友ID号与名字赋给myfriends与username
		for(int i = 0;i < Social.localUser.friends.Length;i++){
			IUserProfile friend = Social.localUser.friends[i];
			myFriends[i] = friend.id.ToString();
			userName[i] = friend.userName;
		}
		//最后的数据存储自己的ID与名字
		myFriends[myFriends.Length - 1] = Social.localUser.id;
		// The player's own ID and name fill the final slot, so the list has friends.Length + 1
		// entries.
		userName[myFriends.Length - 1] = Social.localUser.userName;
		//开始读取分数
		DoLeaderboard();
		
	}
	//进行读取分数排行榜
	void DoLeaderboard(){
		//得到id为111的游戏排行榜
		m_Leaderboard.id = "111";
		//将好友ID号选入排行榜过虑器
		m_Leaderboard.SetUserFilter(myFriends);
		//加载分数（事件好友名字与分数）
		m_Leaderboard.LoadScores((bool result) =>   {  
			DidLoadLeaderboard(result);  });
		
	}
	
	//读取完好友分数从高到低排序
	void DidLoadLeaderboard (bool result)   {  
		
		int i = 0;
		// Scores are placed by matching userID into myFriends, not in the order they are returned.
		foreach(IScore score in m_Leaderboard.scores){
			Debug.Log(i + "  sssssssss  "+ score.value);
			//读取分数
			scores[System.Array.IndexOf(myFriends, score.userID)] = score.value + "";
			i += 1;
		}
		//开始排序
		sort();
	}
	
	//排序分数
	void sort(){
		string temp = string.Empty;
		//排序分数为从高到低
		for(int i = 0;i < scores.Length;i++){
			for(int j = 0;j < scores.Length - 1;j++){
				// Missing (null) scores are pushed toward the end, and numeric strings are
				// compared as integers, so "10" ranks above "9".
				if(scores[j+1] != null && (scores[j] == null || int.Parse(scores[j]) < int.Parse(scores[j + 1]))){
					temp = scores[j];
					scores[j] = scores[j + 1];
					scores[j + 1] = temp;
					
					// The names are moved in step with the scores so that each index still pairs a
					// name with its score.
					temp = userName[j];
					userName[j] = userName[j + 1];
					userName[j + 1] = temp;
				}
			}
		}
		//如果登陆界面是打开状态则开始加载场景
		//如果登陆界面是关闭状态则表示从商店跳到好友排行榜
		if(login.activeInHierarchy){
			// When the login panel is already hidden, the arrays are refreshed without starting
			// the loading bar.
			loadingBar.SetActive(true);
			login.SetActive(false);
		}
	}
}
