/*
 * Runs the menu and UI scripts without Build. Each test creates only the objects one script uses
 * and steps a frame so they start. It then reads the resulting text, sprites, scene loads, clips
 * or ad counters from Engine and master. The theories cover the opponent label, which depends on
 * both team and arena, and platform-dependent ads.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Table;

/// <summary>Menus, labels, badges, pause, fades, fast mode, ads and the touch tools.</summary>
public class ScreenTests : Host {
	[Fact]
	public void PickingATeamLoadsItsArenaAndMenuAndRetryClearTheScore () {
		GameObject button = Make("button");
		button.AddComponent<Image>();
		button.AddComponent<AudioSource>();
		teamSelect pick = button.AddComponent<teamSelect>();
		pick.myTeam = "SVL";
		pick.myArena = "SSC";
		pick.on = new Sprite();
		pick.mess = Make("message").AddComponent<Text>();
		pick.Gurd = Make("guard").AddComponent<Image>();
		Engine.Step();
		// The guard image starts disabled, and select turns it on along with the loading text and
		// the chosen sprite.
		Assert.False(pick.Gurd.enabled);
		pick.select();
		Assert.Equal(("SVL", "SSC"), (master.selectTeam, master.selectArena));
		Assert.Equal("Now Loading...", pick.mess.text);
		Assert.True(pick.Gurd.enabled);
		Assert.Same(pick.on, button.GetComponent<Image>().sprite);
		// GoMenu and Retry each zero the score and QTR, and respectively teamShot or Goal3Shot.
		// The scene log reads arena, menu, arena.
		master.gameScore = master.teamShot = master.QTR = 3;
		pick.GoMenu();
		Assert.Equal((0, 0, 0), (master.gameScore, master.teamShot, master.QTR));
		master.gameScore = master.Goal3Shot = master.QTR = 3;
		pick.Retry();
		Assert.Equal((0, 0, 0), (master.gameScore, master.Goal3Shot, master.QTR));
		Assert.Equal(new[] { "SSC", "menu", "SSC" }, Engine.Scenes);
	}

	/// <summary>
	/// The arena decides the opponent. SSC gives STS unless the team is STS, in which case it gives
	/// MIT. An unknown arena such as XYZ is shown as it is, after two spaces.
	/// </summary>
	[Theory]
	[InlineData("SVL", "SSC", "SVL  STS")]
	[InlineData("STS", "WAL", "STS  SVL")]
	[InlineData("STS", "MSG", "STS  MSR")]
	[InlineData("STS", "GRI", "STS  TDV")]
	[InlineData("STS", "XYZ", "STS  XYZ")]
	[InlineData("STS", "SSC", "STS  MIT")]
	public void TheMatchLabelNamesTheOpponent (string team, string arena, string shown) {
		master.selectTeam = team;
		master.selectArena = arena;
		GameObject label = Make("label");
		label.AddComponent<Text>();
		label.AddComponent<teamShow>();
		Engine.Step();
		Assert.Equal(shown, label.GetComponent<Text>().text);
	}

	[Fact]
	public void BadgesShowTheTeamsSpriteAnUnknownSavedTeamHidesAndResetClearsTheHighScore () {
		master.selectTeam = "MSR";
		// The saved team TDV drives the high-score badge, while selectTeam MSR drives the end
		// badge.
		PlayerPrefs.SetString("Team", "TDV");
		PlayerPrefs.SetInt("HIGHScore", 9000);
		Image end = Badge<endteam>();
		Image high = Badge<Hi_team>();
		Engine.Step();
		Assert.Same(end.GetComponent<endteam>().MSR, end.sprite);
		Assert.Same(high.GetComponent<Hi_team>().TDV, high.sprite);
		Assert.True(high.enabled);
		// resetSco zeroes master.HighScore. A saved team outside the four known ones leaves a new
		// badge disabled.
		high.SendMessage("resetSco");
		Assert.Equal(0, master.HighScore);
		PlayerPrefs.SetString("Team", "XYZ");
		Image unknown = Badge<Hi_team>();
		Engine.Step();
		Assert.False(unknown.enabled);
	}
	/// <summary>
	/// Fills the STS, SVL, MSR and TDV sprite fields of T by reflection. T must expose each one as
	/// a public field, or GetField returns null and SetValue throws.
	/// </summary>
	static Image Badge<T> () where T : MonoBehaviour, new() {
		GameObject badge = Make("badge");
		Image image = badge.AddComponent<Image>();
		T script = badge.AddComponent<T>();
		foreach (string team in new[] { "STS", "SVL", "MSR", "TDV" }) { typeof(T).GetField(team).SetValue(script, new Sprite()); }
		return image;
	}

	[Fact]
	public void PauseHoldsTimeFadesCrossAndFastModeEndsTwentySecondsIntoPlayUnlessStartedInADance () {
		timeOut pause = Make("pause").AddComponent<timeOut>();
		GameObject black = Make("fade");
		Image image = black.AddComponent<Image>();
		black.AddComponent<fade>().a = new Color(0, 0, 0, 1);
		GameObject fast = Make("seafs");
		fast.AddComponent<timeUp>().sound1 = Clip();
		Engine.Step();
		// The held timeUp is created while isDancing is on, and it survives the 20 s that remove
		// seafs.
		master.isDancing = true;
		Make("held").AddComponent<timeUp>();
		master.CalledFst = true;
		Engine.Step();
		master.isDancing = false;
		Assert.Equal(new Color(0, 0, 0, 1), image.color);
		// fadeIN drops alpha to 0, and fadeOut brings back alpha 1 with the image enabled.
		black.SendMessage("fadeIN");
		Assert.Equal(0, image.color.a);
		pause.timeOuts();
		// The image is still enabled after 5 s of pause and is off 3 s after play resumes.
		Engine.Run(5);
		Assert.True(image.enabled);
		pause.toPlay();
		Engine.Run(3);
		Assert.False(image.enabled);
		black.SendMessage("fadeOut");
		Assert.True(image.enabled);
		Assert.Equal(1, image.color.a);
		master.setTime = "run";
		// seafs goes between 19.9 and 20.1 s into run, playing sound1 and clearing CalledFst.
		Engine.Run(19.9f);
		Assert.True(GameObject.Find("seafs"));
		Engine.Run(0.2f);
		Assert.False(GameObject.Find("seafs"));
		Assert.Contains(fast.GetComponent<timeUp>().sound1, Engine.Clips);
		Assert.False(master.CalledFst);
		Assert.True(GameObject.Find("held"));
	}

	[Theory]
	[InlineData(RuntimePlatform.Android, "YOUR_ANDROID_GAME_ID", 2)]
	[InlineData(RuntimePlatform.IPhonePlayer, "YOUR_IOS_GAME_ID", 2)]
	[InlineData(RuntimePlatform.LinuxPlayer, null, 0)]
	public void AdsStartOnPhonesOnlyAndShowEveryOtherCall (RuntimePlatform platform, string id, int shown) {
		Application.platform = platform;
		PinAds ads = Make("ads").AddComponent<PinAds>();
		Engine.Step();
		// Four ShowAd calls show two ads on Android and iPhone, and ads start with that platform's
		// id. On Linux nothing starts and nothing shows.
		for (int i = 0; i < 4; i++) { ads.ShowAd(); }
		Assert.Equal(id, Engine.AdsGameId);
		Assert.Equal(shown, Engine.AdsShown);
	}

	[Fact]
	public void ATapRemovesHidenAndMFollowsADragAndIsThrownOnRelease () {
		Make("Main Camera", "MainCamera").AddComponent<Camera>();
		GameObject tap = Make("hiden");
		tap.AddComponent<hiden>();
		GameObject drag = Make("m");
		drag.transform.position = new Vector3(0, 0, -3);
		drag.AddComponent<Rigidbody>().useGravity = false;
		drag.AddComponent<m>();
		Engine.Step();
		// The hiden object is gone only after the following step.
		tap.SendMessage("OnMouseUp");
		Engine.Step();
		Assert.False(tap);
		Input.mousePosition = new Vector3(3, 4, 0);
		drag.SendMessage("OnMouseDrag");
		Assert.Equal(new Vector3(3, 4, -3), drag.transform.position);
		drag.SendMessage("OnMouseUp");
		Assert.Equal(new Vector3(0, 0, 10), drag.GetComponent<Rigidbody>().velocity);
		Assert.True(drag.GetComponent<Rigidbody>().useGravity);
	}
}
