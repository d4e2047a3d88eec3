/*
 * Spins this object while the ranking scroll is hidden and fills that scroll from the Login
 * component three parents up. Each row takes a name and score, marks the local player, and gets
 * grade and level sprites from score bands. loadRank returns true, so the first hidden frame shows
 * the scroll and hides this bar.
 */
using UnityEngine;

public class CircleBar : MonoBehaviour {
	public GameObject rankScroll; 
	public GameObject bar; 
	public GameObject rankMessage; 
	public Transform tag;

	string[] userName ;
	string[] scores ;
	Login login;
	int z;
	UILabel name;
	UILabel score;
	UISprite grade;
	UISprite level;
	string[] gradenames;

	void Start () {
		login = transform.parent.parent.parent.GetComponent<Login>();
		gradenames = new string[2];
	}

	void Update () {
		if(!rankScroll.activeInHierarchy){
			z += 5;
			transform.localEulerAngles = new Vector3(0,0,-z);
			if(loadRank()){
				rankScroll.SetActive(true);
				bar.SetActive(false);		
			}
		}else{
			bar.SetActive(false);
		}
	}

	bool loadRank(){
		userName = login.userName;
		scores = login.scores;

		// scores is read with the same index, so it must be at least as long as userName.
		for(int i=0;i<userName.Length;i++){
			GameObject rankInstance=(GameObject)Instantiate(rankMessage,tag.position,tag.rotation);
				if(userName[i].Equals(Social.localUser.userName)){
				rankInstance.GetComponent<UISprite>().spriteName="Startmission2";
			}
			name = rankInstance.transform.FindChild("Name").GetComponent<UILabel>();
			name.text = userName[i];
			score = rankInstance.transform.FindChild("Score").GetComponent<UILabel>();
			score.text = scores[i];
			grade = rankInstance.transform.FindChild("Grade").GetComponent<UISprite>();
			level = grade.transform.FindChild("level").GetComponent<UISprite>();
			// A blank score is graded as 0 (copper, level5); any other score text must parse as an
			// integer.
			if(score.text.Trim()==string.Empty)
				gradenames = gradeName(0);
			else
				gradenames = gradeName(int.Parse (scores[i]));
			grade.spriteName = gradenames[0];
			level.spriteName = gradenames[1];

			rankInstance.transform.parent=tag;
			rankInstance.transform.localScale = new Vector3(1,1,1);
			// Rows step down 100 units from y 187: row 0 sits at 187 and row 1 at 87.
			rankInstance.transform.localPosition = new Vector3(0,187-i*100,0);
		}
		return true;
	}

	string[] gradeName(int score) {
		string[] gradeNames = new string[2];
		if (score < 50000) {
			gradeNames[0] = "copper";
			gradeNames[1] = GetLevel(score/10000);
		} else if (score < 150000) {
			gradeNames[0] = "silver";
			// Silver covers 50000 to 149999 in 20000-point steps; 120000 gives 70000/20000 = 3, so
			// level2.
			gradeNames[1] = GetLevel((score - 50000)/20000);
		} else if (score < 300000) {
			gradeNames[0] = "golden";
			gradeNames[1] = GetLevel((score - 150000)/30000);
		} else if (score < 500000) {
			gradeNames[0] = "platinum";
			gradeNames[1] = GetLevel((score - 300000)/40000);
		} else if (score < 1000000) {
			gradeNames[0] = "diamond";
			if(score < 750000)
				gradeNames[1] = GetLevel((score - 500000)/50000);
			else
				gradeNames[1] = GetLevel(4);
		} else { 
			gradeNames[0] = "king";
			gradeNames[1] = string.Empty;
		}
		return gradeNames;
	}

	string GetLevel(int num) {
		// Maps 0 to level5 up through 4 to level1; any other value gives an empty name.
		switch (num) {
		  case 4: return "level1";
		  case 3: return "level2";
	      case 2: return "level3";
	      case 1: return "level4";
		  case 0: return "level5";
		  default : return string.Empty; 
		}
	}
}
