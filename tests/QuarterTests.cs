/*
 * Plays through a quarter on the full table that Build creates. It covers the quarter's start-up
 * resets, the plunger launch and door, fouls and the quarter's end, hint loading, the saved high
 * score, the game text and the three-pointer bumper. EnemyFoul produces one enemy foul, and tests
 * repeat it to count master.Balls down. Scene loads, played clips and key presses are read and
 * driven through Engine.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Table;

/// <summary>A quarter on the whole table: its start, the launch, fouls, the end, the high score, messages, the three-pointer.</summary>
public class QuarterTests : Host {
	/// <summary>
	/// Entering the enemy goal before the out-lane hit is what counts against Balls; a plain
	/// out-lane hit leaves Balls at 2. With Balls at 0, one call ends the quarter.
	/// </summary>
	static void EnemyFoul () {
		Enter(GameObject.Find("enemy goal"), Ball());
		Hit(Ball(), GameObject.Find("out lane"));
		Engine.Step();
	}

	[Theory]
	[InlineData(0, true)]
	[InlineData(1, false)]
	public void AQuarterStartsReadyOnTheTiltedTableAndFadesIn (int quarters, bool charr) {
		// The flags set before Build must all be cleared by the first step, which also sets Balls
		// to 2 and ready and raises QTR by one.
		master.QTR = quarters;
		master.air = master.isFoul = master.lampA = true;
		Build();
		Assert.Equal(new[] { "SVL", "fast" }, Engine.Scenes);
		gameReferee referee = GameObject.Find("pinball").GetComponent<gameReferee>();
		// Turning the shot wall off after Build lets the test see the start turn it back on.
		GameObject.Find("Shot_wall").GetComponent<Collider>().enabled = false;
		Engine.Step();
		Assert.Equal((2, quarters + 1, "ready"), (master.Balls, master.QTR, master.setTime));
		Assert.False(master.air || master.isFoul || master.lampA);
		Assert.Equal(master.gravity, Physics.gravity);
		Assert.True(GameObject.Find("Shot_wall").GetComponent<Collider>().enabled);
		Assert.False(referee.endLamp.GetComponent<Renderer>().enabled);
		Assert.True(referee.fades.enabled);
		// By 3.5 s the fade is done, with alpha 0 and the fade disabled. The charr clip has played
		// only when QTR started at 0.
		Engine.Run(3.5f);
		Assert.Equal(charr, Engine.Clips.Contains(referee.charr));
		Assert.False(referee.fades.enabled);
		Assert.Equal(0, referee.fades.color.a);
	}

	[Fact]
	public void TheLaunchKeyPullsAndLetsGoAndTheBallThroughTheDoorStartsPlay () {
		Build();
		Engine.Step();
		GameObject plunger = GameObject.Find("plunger");
		Rigidbody door = GameObject.Find("door").GetComponent<Rigidbody>();
		// Holding Slash pulls the plunger, kinematic, to z -2. After release over two frames it is
		// dynamic again and its clip has played once.
		Engine.Press(KeyCode.Slash);
		Engine.Step();
		Assert.True(plunger.GetComponent<Rigidbody>().isKinematic);
		Assert.Equal(new Vector3(0, 0, -2), plunger.transform.position);
		for (int i = 0; i < 2; i++) {
			Engine.Release(KeyCode.Slash);
			Engine.Step();
		}
		Assert.False(plunger.GetComponent<Rigidbody>().isKinematic);
		Assert.Equal(1, Engine.Clips.Count(c => c == plunger.GetComponent<AudioSource>().clip));
		// The plunger hit unlocks the door while setTime stays ready. Only the ball touching the
		// door moves play to run, and leaving the door locks it again.
		Hit(plunger, Ball());
		Assert.False(door.isKinematic);
		Assert.Equal("ready", master.setTime);
		Hit(Ball(), door.gameObject);
		Assert.Equal("run", master.setTime);
		door.SendMessage("OnCollisionExit", new Collision(Ball()));
		Assert.True(door.isKinematic);
	}

	[Fact]
	public void APlainFoulResetsTheBallAndTheThirdEnemyFoulEndsTheQuarter () {
		Build();
		Engine.Step();
		gameReferee referee = GameObject.Find("pinball").GetComponent<gameReferee>();
		Ball().transform.position = new Vector3(0, 0, 3);
		// A plain foul plays the referee clip, keeps Balls at 2 and returns the ball hidden to
		// StartBallPos with the door free. The ball shows again between 0.74 s and the next frame.
		Hit(Ball(), GameObject.Find("out lane"));
		Engine.Step();
		Assert.Contains(referee.GetComponent<AudioSource>().clip, Engine.Clips);
		Assert.Equal(2, master.Balls);
		Assert.Equal(master.StartBallPos, Ball().transform.position);
		Assert.False(Ball().GetComponent<Renderer>().enabled);
		Assert.False(GameObject.Find("door").GetComponent<Rigidbody>().isKinematic);
		Engine.Run(0.74f);
		Assert.False(Ball().GetComponent<Renderer>().enabled);
		Engine.Step();
		Assert.True(Ball().GetComponent<Renderer>().enabled);
		// Each enemy foul costs one ball: 2, then 1, then 0. The third ends the quarter with Qend
		// and the ball's collider off.
		EnemyFoul();
		Assert.Equal(1, master.Balls);
		EnemyFoul();
		EnemyFoul();
		Assert.Equal(3, Engine.Clips.Count(c => c == referee.ahaa));
		Assert.Equal("Qend", master.setTime);
		Assert.False(Ball().GetComponent<Collider>().enabled);
		Engine.Run(1.5f);
		Assert.True(referee.endLamp.GetComponent<Renderer>().enabled);
		// The end scene loads between 6.4 and 6.6 s after the last foul, counting the 1.5 s
		// already run.
		Engine.Run(4.9f);
		Assert.DoesNotContain("end", Engine.Scenes);
		Engine.Run(0.2f);
		Assert.Contains("end", Engine.Scenes);
	}

	[Fact]
	public void HintsLoadOnceInReadyThePinchFollowsTheBallAndTheAirHasRealGravity () {
		Build();
		// Hints load by 7.1 s and are not loaded again in the next 7 s.
		Engine.Run(7.1f);
		Assert.Contains("hints", Engine.Scenes);
		Engine.Run(7);
		Assert.Equal(1, Engine.Scenes.Count(s => s == "hints"));
		// isPinch is on with the ball at the origin and off at z -6.
		Ball().transform.position = Vector3.zero;
		Engine.Step();
		Assert.True(master.isPinch);
		Ball().transform.position = new Vector3(0, 0, -6);
		Engine.Step();
		Assert.False(master.isPinch);
		// Setting air switches gravity to Rgravity and turns off Area_wall.
		master.air = true;
		Engine.Step();
		Assert.Equal(master.Rgravity, Physics.gravity);
		Assert.False(GameObject.Find("Area_wall").GetComponent<Collider>().enabled);
	}

	[Theory]
	[InlineData(4000, 4500, "MSR")]
	[InlineData(5000, 5000, "")]
	public void AQuarterEndingAboveTheHighScoreSavesItAndItsTeam (int saved, int kept, string team) {
		// A saved 4000 is beaten by 4500, so 4500 and team MSR are written. A saved 5000 is kept
		// and no team is written, so reading it back gives the empty default.
		PlayerPrefs.SetInt("HIGHScore", saved);
		master.selectTeam = "MSR";
		Build();
		Engine.Step();
		master.gameScore = 4500;
		// With Balls at 0, the next enemy foul ends the quarter, and the high score is compared
		// then.
		master.Balls = 0;
		EnemyFoul();
		Assert.Equal(kept, PlayerPrefs.GetInt("HIGHScore"));
		Assert.Equal(team, PlayerPrefs.GetString("Team"));
		GameObject board = Make("high score");
		board.AddComponent<Text>();
		board.AddComponent<highSco>();
		Engine.Step();
		// D7 pads to seven digits, so 4500 shows as 0004500.
		Assert.Equal(kept.ToString("D7"), board.GetComponent<Text>().text);
	}

	[Theory]
	[InlineData(0, "Tip-Off")]
	[InlineData(1, "")]
	public void TipOffShowsWhenPlayStartsInTheFirstQuarterAndFinalAtItsEnd (int quarters, string tipOff) {
		master.QTR = quarters;
		Build();
		Engine.Step();
		Text text = GameObject.Find("gameText").GetComponent<Text>();
		// Play starting at the door shows Tip-Off only when QTR was 0. FINAL appears at the end
		// either way.
		Hit(Ball(), GameObject.Find("door"));
		Engine.Step();
		Assert.Equal(tipOff, text.text);
		master.Balls = 0;
		EnemyFoul();
		Engine.Step();
		Assert.Equal("FINAL", text.text);
	}

	[Fact]
	public void TheThreePointerKnocksTheBallBackThenShootsItOverTheBumper () {
		Build();
		Make("backboad").transform.position = new Vector3(0, 3, 10);
		Make("Score").AddComponent<score>();
		GameObject bumper = Make("three pointer");
		bumper.transform.position = new Vector3(0, 0, 2);
		bumper.AddComponent<Renderer>();
		// The bumper at (0, 0, 2) carries scr 3.
		bumper.AddComponent<ThreePointer>().scr = 3;
		Engine.Step();
		Ball().transform.position = new Vector3(0, 1, 0);
		// The first two hits knock the ball back flat and turn the bumper red.
		Hit(bumper, Ball());
		Hit(bumper, Ball());
		Assert.Equal(0, Ball().GetComponent<Rigidbody>().velocity.y);
		Assert.NotEqual(Vector3.zero, Ball().GetComponent<Rigidbody>().velocity);
		Assert.Equal(new Color(1, 0, 0, 1), bumper.GetComponent<Renderer>().material.color);
		// The third hit shoots for three points under Rgravity, lifting the ball to (0, 2, 2) on
		// an upward path. The bumper is white again afterwards.
		Hit(bumper, Ball());
		Assert.True(master.isShoot && master.air);
		Assert.Equal(3, master.NowScore);
		Assert.Equal(master.Rgravity, Physics.gravity);
		Assert.Equal(new Vector3(0, 2, 2), Ball().transform.position);
		Assert.True(Ball().GetComponent<Rigidbody>().velocity.y > 0);
		Assert.Equal(Color.white, bumper.GetComponent<Renderer>().material.color);
	}
}
