using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Scene buttons for team pick, menu return and retry; each shows the touch guard so a second tap
/// can't fire before the scene loads.
/// </summary>
public class teamSelect : MonoBehaviour {

	public string myTeam; // 선택한 자신의 팀
	public string myArena; // 싸울 팀
	public Image myImage;
	public Text mess;
	public Sprite on; // 선택했을때 활성화 이미지
	public Image Gurd; // 버튼 누를때까지 터치막아줌

	// Use this for initialization
	void Start () {
		Gurd.enabled = false;
	}
	
	public void select(){
		Gurd.enabled = true;
		GetComponent<Image> ().sprite = on; // 클릭한 버튼 빛나게 하기
		master.selectTeam = myTeam; // 내팀
		master.selectArena = myArena; // 상대팀
		GetComponent<AudioSource> ().Play ();
		mess.alignment = TextAnchor.MiddleRight;
		mess.text = "Now Loading...";
		// The arena string doubles as the scene name, so it must match a scene in the build.
		SceneManager.LoadScene (master.selectArena);
	}
	public void GoMenu(){ // 메뉴씬으로 가기 - 점수 리셋
		master.myScore = 0;
		master.gameScore = 0;
		master.NowScore = 0;
		master.teamShot = 0;
		master.GoalShot = 0;
		master.team3Shot = 0;
		master.Goal3Shot = 0;
		master.QTR = 0;
		GetComponent<AudioSource> ().Play ();
		SceneManager.LoadScene ("menu");
	}
	/// <summary>
	/// Same score reset as GoMenu, but reloads the last chosen arena instead of the menu.
	/// </summary>
	public void Retry(){
		Gurd.enabled = true;
		//리셋
		master.myScore = 0;
		master.gameScore = 0;
		master.NowScore = 0;
		master.teamShot = 0;
		master.GoalShot = 0;
		master.team3Shot = 0;
		master.Goal3Shot = 0;
		master.QTR = 0;
		GetComponent<AudioSource> ().Play ();
		SceneManager.LoadScene (master.selectArena);
	}
}
