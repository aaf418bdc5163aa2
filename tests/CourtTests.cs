/*
 * Runs the court pieces through small scenes built on top of what Build creates. Player assembles
 * a Shot-carrying player, Spot makes a kick spot with call_bln, and Mascots collects the spawned
 * X_SVL objects. Each test drives objects with Hit, Enter and SendMessage, moves time with
 * Engine.Step or Engine.Run, and reads the shared master statics. Host restores those statics
 * before every test. Timed behaviour is usually checked by running just short of a limit and then
 * just past it.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Table;

/// <summary>The court: players, mascots, the hole and dance time.</summary>
public class CourtTests : Host {
	/// <summary>
	/// Gives the player what the Shot tests read back: an Animator whose trigger log is asserted, a
	/// Collider that gets toggled, a LOW-basketman child whose renderer is hidden by hiden, and a
	/// hand the ball is parented to while shooting.
	/// </summary>
	static Shot Player () {
		// The foop-x object is placed apart from the player at (0, 3, 15).
		Make("foop-x").transform.position = new Vector3(0, 3, 15);
		GameObject p = Make("player", "Player");
		p.transform.position = new Vector3(2, 0, 5);
		p.AddComponent<Animator>();
		p.AddComponent<Collider>();
		Make("LOW-basketman", "Untagged", p).AddComponent<Renderer>();
		Make("shadow", "Untagged", p).AddComponent<SpriteRenderer>();
		Shot s = p.AddComponent<Shot>();
		s.hand = Make("hand", "Untagged", p);
		s.nomber = Make("number");
		s.nomber.AddComponent<SpriteRenderer>();
		s.shotPow = 1;
		return s;
	}
	/// <summary>
	/// Each spot carries a Renderer and call_bln and is tagged kick, and the tests send calls to
	/// it.
	/// </summary>
	static GameObject Spot () {
		GameObject spot = Make("kick spot", "kick");
		spot.AddComponent<Renderer>();
		spot.AddComponent<call_bln>();
		return spot;
	}
	/// <summary>
	/// The guard from the first spot is still alive when the dancer is looked up by the mascot tag,
	/// and that lookup finds one object. So the spawned X_SVL mascots are searched by name among
	/// Untagged objects instead.
	/// </summary>
	static GameObject[] Mascots () { return GameObject.FindGameObjectsWithTag("Untagged").Where(g => g.name == "X_SVL").ToArray(); }

	[Fact]
	public void APlayerPassesUntilIsShotThenShootsFromTheHand () {
		Build();
		Shot s = Player();
		// One frame runs before any hit so the new objects have started.
		Engine.Step();
		Animator anim = s.GetComponent<Animator>();
		// The first contact is a pass. It scores 200, sends the ball off flat with no vertical
		// speed, and turns the player's collider off.
		Hit(s.gameObject, Ball());
		Assert.Equal(200, master.gameScore);
		Assert.Equal(0, Ball().GetComponent<Rigidbody>().velocity.y);
		Assert.NotEqual(Vector3.zero, Ball().GetComponent<Rigidbody>().velocity);
		Assert.False(s.GetComponent<Collider>().enabled);
		// Ending the pass state directly is what turns the collider back on and sets isAnim, so
		// every later hit in this test needs it first.
		new exitPass().OnStateExit(anim, new AnimatorStateInfo(), 0);
		Assert.True(s.GetComponent<Collider>().enabled && s.isAnim);
		Hit(s.gameObject, Ball());
		// Before the shooting hit below, the log holds two passes followed by isHEY.
		Assert.Equal(new[] { "isPASS", "isPASS", "isHEY" }, anim.triggers);
		new exitPass().OnStateExit(anim, new AnimatorStateInfo(), 0);
		Hit(s.gameObject, Ball());
		// The third hit shoots instead of passing: the ball goes airborne and two points are
		// pending in NowScore.
		Assert.True(master.isShoot && master.air);
		Assert.Equal(2, master.NowScore);
		// After 0.4 s the ball is held in the hand and isSHOT has fired. shooot then frees it
		// under gravity, raising the score from 200 to 700 and counting one team shot.
		Engine.Run(0.4f);
		Assert.Same(s.hand.transform, Ball().transform.parent);
		Assert.Equal("isSHOT", anim.triggers.Last());
		s.SendMessage("shooot", "");
		Assert.Null(Ball().transform.parent);
		Assert.True(Ball().GetComponent<Rigidbody>().useGravity);
		Assert.Equal(700, master.gameScore);
		Assert.Equal(1, master.teamShot);
	}

	/// <summary>
	/// With Dunker on and isDunk 5, this test checks that hey readies a shot and that the shot
	/// becomes a dunk.
	/// </summary>
	[Fact]
	public void HeyReadiesAShotAndADunkerAboveIsDunkDunks () {
		Build();
		Shot s = Player();
		s.Dunker = true;
		s.isDunk = 5;
		Engine.Step();
		s.SendMessage("hey");
		// hey sets nowShot straight to isShot and DunkPoint to 9, so the very next hit shoots.
		Assert.Equal((s.isShot, 9), (s.nowShot, s.DunkPoint));
		Hit(s.gameObject, Ball());
		Engine.Run(0.4f);
		// Taking the dunk path drops DunkPoint back to 0.
		Assert.Equal("isDunk", s.GetComponent<Animator>().triggers.Last());
		Assert.Equal(0, s.DunkPoint);
		Engine.Run(0.5f);
		// duunk sets master.isDunk and raises the score to 1600, and the flag is cleared within
		// the next four seconds.
		s.SendMessage("duunk", "");
		Assert.True(master.isDunk);
		Assert.Equal(1600, master.gameScore);
		Engine.Run(4);
		Assert.False(master.isDunk);
	}

	[Fact]
	public void APlayerPastIsShotResetsAStuckOneIsFreedAndOneHidesAndRises () {
		Build();
		Shot s = Player();
		Engine.Step();
		// Forcing nowShot to 3 makes the next hit reset it to 0 and trigger idling, with the
		// collider left on.
		s.nowShot = 3;
		Hit(s.gameObject, Ball());
		Assert.Equal(0, s.nowShot);
		Assert.Equal("idling", s.GetComponent<Animator>().triggers.Last());
		Assert.True(s.GetComponent<Collider>().enabled && s.isAnim);
		Hit(s.gameObject, Ball());
		// This brackets six seconds for a player whose pass state never exits. At 5.9 s the
		// collider is still off, and by 6.1 s it is back on with isAnim set.
		Engine.Run(5.9f);
		Assert.False(s.GetComponent<Collider>().enabled);
		Engine.Run(0.2f);
		Assert.True(s.GetComponent<Collider>().enabled && s.isAnim);
		// hiden lifts the player to at least y 2 and hides LOW-basketman. Unhide returns it to y 0
		// with the collider on.
		s.SendMessage("hiden");
		Engine.Run(0.5f);
		Assert.True(s.transform.position.y >= 2);
		Assert.False(s.transform.FindChild("LOW-basketman").GetComponent<Renderer>().enabled);
		s.SendMessage("Unhide");
		Engine.Run(0.5f);
		Assert.Equal(0, s.transform.position.y);
		Assert.True(s.GetComponent<Collider>().enabled);
		// Ups drops the player to y -2 at once, and within 1.6 s it is back at 0 to three
		// decimals.
		s.SendMessage("Ups");
		Assert.Equal(-2, s.transform.position.y);
		Engine.Run(1.6f);
		Assert.Equal(0, s.transform.position.y, 3);
	}

	/// <summary>
	/// Four helpers share one scene: playerCheck, looker, linker and anima.
	/// </summary>
	[Fact]
	public void CourtHelpersShowCatchingTurnToHoldAndAnimate () {
		Build();
		Shot s = Player();
		GameObject check = Make("check");
		check.AddComponent<SpriteRenderer>();
		playerCheck pc = check.AddComponent<playerCheck>();
		pc.player = s.gameObject;
		pc.ON = new Sprite();
		pc.OFF = new Sprite();
		GameObject look = Make("looker");
		look.AddComponent<looker>();
		GameObject link = Make("linker");
		link.transform.position = new Vector3(1, 1, 1);
		link.AddComponent<linker>();
		GameObject shot = Make("anima");
		shot.AddComponent<Animation>();
		shot.AddComponent<anima>();
		Engine.Step();
		Assert.Same(pc.ON, check.GetComponent<SpriteRenderer>().sprite);
		// The check sprite changes once the player's isAnim is cleared, and changes back once the
		// check's own coll is set.
		s.isAnim = false;
		Engine.Step();
		Assert.Same(pc.OFF, check.GetComponent<SpriteRenderer>().sprite);
		pc.coll = true;
		Engine.Step();
		Assert.Same(pc.ON, check.GetComponent<SpriteRenderer>().sprite);
		// Yaw is rounded to two places to absorb float error in eulerAngles, while x must be
		// exactly 0.
		Assert.Equal(new Vector3(0, 150.64f, 0), new Vector3(look.transform.eulerAngles.x, (float)System.Math.Round(look.transform.eulerAngles.y, 2), 0));
		// cacth parents the ball to the linker and moves it to the linker's position.
		link.SendMessage("cacth");
		Assert.Same(link.transform, Ball().transform.parent);
		Assert.Equal(link.transform.position, Ball().transform.position);
		Assert.Equal("shot", shot.GetComponent<Animation>().playing);
	}

	/// <summary>
	/// Only the first spot has fst set, and one step later it holds an invincible X_SVL child.
	/// </summary>
	[Fact]
	public void ACallSpawnsTheMascotOnceUntilItPopsAndADanceCallMakesTheDanceMaster () {
		Build();
		GameObject first = Spot();
		first.GetComponent<call_bln>().fst = true;
		GameObject second = Spot();
		second.transform.position = new Vector3(3, 0, 0);
		Engine.Step();
		GameObject guard = first.transform.FindChild("X_SVL").gameObject;
		Assert.True(guard.GetComponent<mascot>().invin);
		// Five hits and isExplo leave the invincible guard in place.
		for (int i = 0; i < 5; i++) { Hit(guard, Ball()); }
		guard.SendMessage("isExplo");
		// Two calls on the second spot produce only one new mascot, placed at that spot's position
		// (3, 0, 0).
		second.SendMessage("calls");
		second.SendMessage("calls");
		Engine.Step();
		Assert.True(guard);
		Assert.Equal(2, Mascots().Length);
		GameObject called = Mascots().Single(g => g != guard);
		Assert.Equal(new Vector3(3, 0, 0), called.transform.position);
		// Three hits remove the called mascot, and the removal is visible after the following
		// step.
		for (int i = 0; i < 3; i++) { Hit(called, Ball()); }
		Engine.Step();
		Assert.False(called);
		Engine.Step();
		// With isDanceCall set, a call instead makes one mascot-tagged dancer at (0, 0, -6.5). It
		// has DanceMaster set and its dance flag is off again within 4.1 s.
		master.isDanceCall = true;
		second.SendMessage("calls");
		GameObject dancer = GameObject.FindGameObjectsWithTag("mascot").Single();
		Assert.Equal(new Vector3(0, 0, -6.5f), dancer.transform.position);
		Assert.True(dancer.GetComponent<mascot>().DanceMaster && dancer.GetComponent<Animator>().GetBool("dance"));
		Engine.Run(4.1f);
		Assert.False(dancer.GetComponent<Animator>().GetBool("dance"));
	}

	/// <summary>
	/// The hole hides the ball at (0, 0.5, 0) and disables its own collider.
	/// </summary>
	[Fact]
	public void TheHoleHoldsTheBallHiddenThenPushesItOutTowardTheTarget () {
		Build();
		Engine.Step();
		GameObject hole = GameObject.Find("Gold-hole");
		Hit(hole, Ball());
		Assert.False(Ball().GetComponent<Renderer>().enabled);
		Assert.Equal(new Vector3(0, 0.5f, 0), Ball().transform.position);
		Assert.False(hole.GetComponent<Collider>().enabled);
		// After one second the ball is visible again, moving along +z at 50 × FrameTime, and the
		// score is 2000. The collider is back on 0.3 s later.
		Engine.Run(1);
		Assert.True(Ball().GetComponent<Renderer>().enabled);
		Assert.Equal(new Vector3(0, 0, 50 * Engine.FrameTime), Ball().GetComponent<Rigidbody>().velocity);
		Assert.Equal(2000, master.gameScore);
		Engine.Run(0.3f);
		Assert.True(hole.GetComponent<Collider>().enabled);
	}

	[Fact]
	public void OkDanceInTheHoleHidesThePlayersForSixDancersThenBringsThemBack () {
		Build();
		Shot s = Player();
		GameObject hole = GameObject.Find("Gold-hole");
		// OK_dance together with DanceTime makes a hole hit start a dance.
		hole.GetComponent<holl>().OK_dance = true;
		Engine.Step();
		master.DanceTime = true;
		Hit(hole, Ball());
		Assert.True(master.isDancing);
		Engine.Run(2.4f);
		Assert.False(s.GetComponent<Collider>().enabled);
		Assert.Equal(6, GameObject.FindGameObjectsWithTag("mascot").Length);
		Assert.False(master.isDanceCall);
		// By 2.4 s the player is hidden, six mascots exist and isDanceCall is clear. Build already
		// loads fast once, so a count of two means the dance loaded it once more.
		Assert.Equal(2, Engine.Scenes.Count(n => n == "fast"));
		// Four seconds later every mascot is gone, isDancing is off and the player's collider is
		// back.
		Engine.Run(4);
		Assert.Empty(GameObject.FindGameObjectsWithTag("mascot"));
		Assert.False(master.isDancing);
		Assert.True(s.GetComponent<Collider>().enabled);
	}

	[Fact]
	public void InDanceTimeTheHoleAddsABalloonPushButDuringADanceOnlyPushes () {
		Build();
		Engine.Step();
		GameObject hole = GameObject.Find("Gold-hole");
		// While isDancing is on, a hole hit only pushes: the score reaches 2000 and DanceTime
		// stays on.
		master.DanceTime = master.isDancing = true;
		Hit(hole, Ball());
		Engine.Run(1.3f);
		Assert.Equal(2000, master.gameScore);
		Assert.True(master.DanceTime);
		master.isDancing = false;
		// Seeding Random fixes the outcome of the next hit. Out of a dance it brings the score to
		// 8000, ends DanceTime and adds a myBaloon child.
		Random.InitState(1);
		Hit(hole, Ball());
		Engine.Run(1.3f);
		Assert.Equal(8000, master.gameScore);
		Assert.False(master.DanceTime);
		Assert.True(hole.transform.FindChild("myBaloon"));
	}

	[Fact]
	public void HollAtkAddsItsPointsWithADancingBalloonAndAttacksShowTheMarkerUntilDanceTimeEnds () {
		Build();
		Engine.Step();
		GameObject hole = GameObject.Find("Gold-hole");
		// hollAtk adds its argument, 7700 here, within half a second and sets the balloon's dance
		// flag.
		hole.SendMessage("hollAtk", 7700);
		Engine.Run(0.5f);
		Assert.Equal(7700, master.gameScore);
		Assert.True(hole.transform.FindChild("myBaloon").GetComponent<Animator>().GetBool("dance"));
		GameObject marker = GameObject.Find("attackMK");
		marker.GetComponent<hop>().gold = new Sprite();
		hole.GetComponent<holl>().OK_dance = true;
		master.DanceTime = true;
		// With OK_dance and DanceTime on, attacks shows the attackMK marker with hop.gold.
		hole.SendMessage("attacks");
		Assert.True(marker.GetComponent<Renderer>().enabled);
		Assert.Same(marker.GetComponent<hop>().gold, marker.GetComponent<SpriteRenderer>().sprite);
		Engine.Run(1);
		Assert.True(marker.GetComponent<Renderer>().enabled);
		// The marker stays while DanceTime lasts and is hidden within 0.1 s of it ending.
		master.DanceTime = false;
		Engine.Run(0.1f);
		Assert.False(marker.GetComponent<Renderer>().enabled);
	}
}
