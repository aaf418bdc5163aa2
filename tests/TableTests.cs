/*
 * Tests single table parts on the scene Build creates, sometimes adding a part by hand. Fouls
 * counts plays of the pinball object's clip as the foul count. Roll sets three slot faces and
 * waits for the reels to stop. Time limits are checked just short of and just past them, and
 * scores are read from master.gameScore after each contact.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Table;

/// <summary>The table's parts: ball, drain, bumpers, kickers, targets, pickups, guards, goals, sounds, slots.</summary>
public class TableTests : Host {
	/// <summary>
	/// The quarter tests show the gameReferee on pinball playing this clip on a foul, so its play
	/// count is the number of fouls.
	/// </summary>
	static int Fouls () { return Engine.Clips.Count(c => c == GameObject.Find("pinball").GetComponent<AudioSource>().clip); }
	/// <summary>
	/// Needs at least three slot-tagged reels and three faces, or the indexing throws. Reel i gets
	/// faces[i], and the 2.1 s run lets all three stop.
	/// </summary>
	static void Roll (params int[] faces) {
		GameObject[] reels = GameObject.FindGameObjectsWithTag("slot");
		for (int i = 0; i < 3; i++) { reels[i].SendMessage("Rolling", faces[i]); }
		Engine.Run(2.1f);
	}

	[Fact]
	public void TheBallEndsAShotOnTheFloorIsCappedCastsItsShadowAndCallsFouls () {
		Build();
		GameObject shadow = Make("shadow");
		shadow.AddComponent<Renderer>();
		shadow.AddComponent<ball_shadow>();
		Engine.Step();
		// With the ball at (1, 11, 2), the shadow sits under it at y 0.1 and scales to 1.1.
		Ball().transform.position = new Vector3(1, 11, 2);
		Engine.Step();
		Assert.Equal(new Vector3(1.1f, 1.1f, 1), shadow.transform.localScale);
		Assert.Equal(new Vector3(1, 0.1f, 2), shadow.transform.position);
		master.air = master.isShoot = master.onFoop = true;
		// A floor hit ends air, isShoot and onFoop and plays the ball's clip.
		Hit(Ball(), Make("floor", "floors"));
		Assert.False(master.air || master.isShoot || master.onFoop);
		Assert.Contains(Ball().GetComponent<AudioSource>().clip, Engine.Clips);
		// A speed of 100 is cut to 30 by the next step.
		Ball().GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 100);
		Engine.Step();
		Assert.Equal(30, Ball().GetComponent<Rigidbody>().velocity.magnitude, 3);
		Hit(Ball(), GameObject.Find("out lane"));
		Engine.Step();
		Assert.Equal(1, Fouls());
		Assert.False(shadow.GetComponent<Renderer>().enabled);
	}

	[Fact]
	public void RestingThreeSecondsOffTheFlipperIsAFoulButNotOnItOrDuringADanceCall () {
		Build();
		Engine.Step();
		Hit(Ball(), GameObject.Find("door"));
		// Once the ball is past the door, resting becomes a foul between 2.9 and 3.2 s.
		Engine.Run(2.9f);
		Assert.Equal(0, Fouls());
		Engine.Run(0.3f);
		Assert.Equal(1, Fouls());
		// No foul comes while the ball stays on a fripper-tagged object for 4 s, nor during
		// isDanceCall.
		Ball().SendMessage("OnCollisionStay", new Collision(Make("flipper", "fripper")));
		Engine.Run(4);
		Assert.Equal(1, Fouls());
		Ball().SendMessage("OnCollisionExit", new Collision(Make("flipper", "fripper")));
		master.isDanceCall = true;
		Engine.Run(4);
		Assert.Equal(1, Fouls());
	}

	[Fact]
	public void TheDrainStopsAndResetsTheBallAndFreesTheDoor () {
		Build();
		fall drain = Make("drain").AddComponent<fall>();
		drain.sound4 = Clip();
		Engine.Step();
		Ball().transform.position = new Vector3(0, 0, -12);
		Ball().GetComponent<Rigidbody>().velocity = new Vector3(0, 0, -5);
		// The drain stops the ball, returns it hidden to StartBallPos, frees the door and plays
		// sound4.
		Hit(drain.gameObject, Ball());
		Assert.Equal(Vector3.zero, Ball().GetComponent<Rigidbody>().velocity);
		Assert.Equal(master.StartBallPos, Ball().transform.position);
		Assert.False(Ball().GetComponent<Renderer>().enabled);
		Assert.False(GameObject.Find("door").GetComponent<Rigidbody>().isKinematic);
		Assert.Contains(drain.sound4, Engine.Clips);
	}

	[Fact]
	public void BumpersPushScoreLightTheirLampsAndThreeHitsPayTheLampBonus () {
		Build();
		GameObject check = Make("lamp check");
		check.AddComponent<AudioSource>();
		lampCheck bonus = check.AddComponent<lampCheck>();
		bonus.lampTag = "lamp_A";
		bonus.LampSound = Clip();
		// Slot 0 is Build's own bumper, made mains. The other two are tagged lamp_A, which
		// lampCheck watches, and each has its own lamp.
		Bumper[] bumpers = { GameObject.Find("bumper").GetComponent<Bumper>(), null, null };
		for (int i = 1; i < 3; i++) {
			bumpers[i] = Make("bumper", "lamp_A").AddComponent<Bumper>();
			bumpers[i].lamp = Make("icon");
			bumpers[i].lamp.AddComponent<Animator>();
			bumpers[i].lamp.AddComponent<Icons>();
		}
		bumpers[0].mains = true;
		Engine.Step();
		// With the ball at x 1, the push runs along +x at 1.5 × FrameTime.
		Ball().transform.position = new Vector3(1, 0, 0);
		Hit(bumpers[0].gameObject, Ball());
		Assert.Equal(new Vector3(1.5f * Engine.FrameTime, 0, 0), Ball().GetComponent<Rigidbody>().velocity);
		Assert.True(master.lampA);
		Assert.True(bumpers[0].lamp.GetComponent<Animator>().GetBool("on"));
		Hit(bumpers[1].gameObject, Ball());
		Engine.Step();
		Assert.Equal(4000, master.gameScore);
		// The third hit lifts the score from 4000 to 36000. Within 1.1 s every bumper's hits flag
		// and lamp are reset.
		Hit(bumpers[2].gameObject, Ball());
		Engine.Step();
		Assert.Equal(36000, master.gameScore);
		Engine.Run(1.1f);
		Assert.All(bumpers, b => Assert.False(b.hits || b.lamp.GetComponent<Animator>().GetBool("on")));
	}

	[Fact]
	public void AKickerAddsItsFixedForce () {
		Build();
		SlingShot kicker = Make("kicker").AddComponent<SlingShot>();
		kicker.power = new Vector3(50, 0, 0);
		// Power (50, 0, 0) leaves the ball at (1, 0, 0) on contact, with no step needed.
		Hit(kicker.gameObject, Ball());
		Assert.Equal(new Vector3(1, 0, 0), Ball().GetComponent<Rigidbody>().velocity);
	}

	[Fact]
	public void TargetsScoreTheBallAndMarksHide () {
		Build();
		GameObject light = Make("lamp");
		light.AddComponent<Animator>();
		light.AddComponent<AudioSource>();
		light.AddComponent<lamp>();
		GameObject target = Make("ckecer");
		target.AddComponent<AudioSource>();
		target.AddComponent<ckecer>();
		GameObject hit = Make("mark");
		hit.AddComponent<mark>().sc = 500;
		GameObject timed = Make("mark");
		timed.AddComponent<mark>();
		GameObject other = Make("other");
		other.AddComponent<Collider>();
		Engine.Step();
		// Two ball entries give 200 and two on triggers, while the entry by the other object does
		// nothing.
		Enter(light, Ball());
		Enter(light, Ball());
		Enter(light, other);
		Assert.Equal(200, master.gameScore);
		Assert.Equal(new[] { "on", "on" }, light.GetComponent<Animator>().triggers);
		// ckecer and the mark with sc 500 bring the score to 1000. That mark hides even though a
		// non-ball object entered it.
		Enter(target, Ball());
		Enter(hit, other);
		Assert.Equal(1000, master.gameScore);
		Assert.False(hit.activeSelf);
		// offs hides this mark between 14.9 and 15.1 s.
		timed.SendMessage("offs");
		Engine.Run(14.9f);
		Assert.True(timed.activeSelf);
		Engine.Run(0.2f);
		Assert.False(timed.activeSelf);
	}

	[Fact]
	public void APickupAddsABallUpToThreeAndTheCounterShowsThem () {
		Build();
		GameObject pickup = Make("addBall");
		pickup.AddComponent<addBall>();
		balls_ck counter = Make("balls").AddComponent<balls_ck>();
		counter.b1 = Make("b1").AddComponent<Image>();
		counter.b2 = Make("b2").AddComponent<Image>();
		counter.b3 = Make("b3").AddComponent<Image>();
		counter.onBall = new Sprite();
		counter.offBall = new Sprite();
		Engine.Step();
		// After go the pickup shows for 5 s and is gone by 5.1 s.
		pickup.SendMessage("go");
		Engine.Run(4.9f);
		Assert.True(pickup.activeSelf);
		Engine.Run(0.2f);
		Assert.False(pickup.activeSelf);
		// Each catch hides the pickup. Two catches add 20000 together, but Balls stops at 3
		// instead of reaching Build's 2 plus 2.
		for (int i = 0; i < 2; i++) {
			pickup.SetActive(true);
			pickup.SendMessage("go");
			Enter(pickup, Ball());
			Assert.False(pickup.activeSelf);
		}
		Assert.Equal(3, master.Balls);
		Assert.Equal(20000, master.gameScore);
		// For Balls 0 to 3, the k-th counter image shows onBall exactly when Balls is at least k.
		for (int n = 0; n <= 3; n++) {
			master.Balls = n;
			Engine.Step();
			Assert.Equal(new[] { n >= 1, n >= 2, n >= 3 }, new[] { counter.b1, counter.b2, counter.b3 }.Select(b => b.sprite == counter.onBall));
		}
	}

	[Fact]
	public void TheGuardShowsBothDoorsWhichPushScoreSwingLooseAndHide () {
		Build();
		GameObject[] doors = new GameObject[2];
		for (int i = 0; i < 2; i++) {
			doors[i] = Make("guard door");
			doors[i].AddComponent<Renderer>();
			doors[i].AddComponent<Collider>();
			doors[i].AddComponent<HingeJoint>();
			doors[i].AddComponent<guarddoor>();
		}
		guarder guard = Make("guarder").AddComponent<guarder>();
		guard.L = doors[0];
		guard.R = doors[1];
		Engine.Step();
		Assert.False(doors[0].GetComponent<Renderer>().enabled);
		// Entering the guarder shows both doors with colliders and hinge limits on.
		Enter(guard.gameObject, Ball());
		Assert.All(doors, d => Assert.True(d.GetComponent<Renderer>().enabled && d.GetComponent<Collider>().enabled && d.GetComponent<HingeJoint>().useLimits));
		Ball().transform.position = new Vector3(0, 0, 1);
		// With the ball at z 1, a door hit scores 1000, pushes the ball along +z at 30 × FrameTime
		// and frees that hinge.
		Hit(doors[0], Ball());
		Assert.Equal(1000, master.gameScore);
		Assert.Equal(new Vector3(0, 0, 30 * Engine.FrameTime), Ball().GetComponent<Rigidbody>().velocity);
		Assert.False(doors[0].GetComponent<HingeJoint>().useLimits);
		// Re-entering at once keeps the hinge free, and re-entering after 3 s restores its limit.
		// The doors hide 2.1 s after that.
		Enter(guard.gameObject, Ball());
		Assert.False(doors[0].GetComponent<HingeJoint>().useLimits);
		Engine.Run(3);
		Enter(guard.gameObject, Ball());
		Assert.True(doors[0].GetComponent<HingeJoint>().useLimits);
		Engine.Run(2.1f);
		Assert.False(doors[0].GetComponent<Renderer>().enabled);
	}

	[Fact]
	public void TheEnemyGoalCallsOuchAndDefendsAPinchAndTheHoopSetsOnFoop () {
		Build();
		GameObject goal = GameObject.Find("enemy goal");
		GameObject hoop = Make("hoop");
		hoop.AddComponent<Collider>();
		hoop.AddComponent<foopcheck>();
		Engine.Step();
		// The hoop's collider becomes a trigger, and entering it sets onFoop.
		Assert.True(hoop.GetComponent<Collider>().isTrigger);
		Enter(hoop, Ball());
		Assert.True(master.onFoop);
		Enter(goal, Ball());
		Assert.True(master.enemyShot);
		Assert.Equal("OUCH!", master.coments);
		// The ball at the origin is a pinch, as the quarter tests show, and the goal's defSound
		// plays once within 2 s.
		Ball().transform.position = Vector3.zero;
		Engine.Run(2);
		Assert.Equal(1, Engine.Clips.Count(c => c == goal.GetComponent<enemyGoal>().defSound));
	}

	[Fact]
	public void BallContactsPlayTheirSoundsAndEachSetsItsGravity () {
		Build();
		OnPlaySounds rim = Make("rim").AddComponent<OnPlaySounds>();
		rim.sound4 = Clip();
		PlaySounds net = Make("net").AddComponent<PlaySounds>();
		net.sound4 = Clip();
		GameObject check = Make("cheker");
		check.AddComponent<Collider>();
		check.AddComponent<cheker>();
		// Contacts from non-ball objects play nothing. Ball contacts then play the rim clip and
		// then the net clip.
		Hit(rim.gameObject, Make("other"));
		Enter(net.gameObject, GameObject.Find("door"));
		Assert.Empty(Engine.Clips);
		Hit(rim.gameObject, Ball());
		Enter(net.gameObject, Ball());
		Assert.Equal(new[] { rim.sound4, net.sound4 }, Engine.Clips);
		Engine.Step();
		// cheker makes its collider a trigger and sets Rgravity. Adding testG switches back to
		// master.gravity on the next step.
		Assert.True(check.GetComponent<Collider>().isTrigger);
		Assert.Equal(master.Rgravity, Physics.gravity);
		Make("tilt").AddComponent<testG>();
		Engine.Step();
		Assert.Equal(master.gravity, Physics.gravity);
	}

	[Fact]
	public void AJackpodHitRollsTheSlotsWhichPayTheirFaceOnceAllThreeStop () {
		// RandMax is set before Build. Here the reels pay Chance!, which is face 1's result in
		// EachFacePaysItsOwn.
		master.RandMax = 2;
		Build();
		Engine.Step();
		GameObject jack = GameObject.Find("jackpod");
		slot[] reels = GameObject.FindGameObjectsWithTag("slot").Select(s => s.GetComponent<slot>()).ToArray();
		// A hit scores 400, sends the ball off at 40 × FrameTime and starts every reel rolling.
		Hit(jack, Ball());
		Assert.Equal(400, master.gameScore);
		Assert.Equal(40 * Engine.FrameTime, Ball().GetComponent<Rigidbody>().velocity.magnitude, 3);
		Assert.All(reels, r => Assert.True(r.GetComponent<Animator>().GetBool("roll")));
		Engine.Run(2.2f);
		Assert.Equal("Chance!", master.coments);
		Assert.Equal(6400, master.gameScore);
		// A hit soon after the stop sets every panel to 1, and one 0.4 s later sets them to 0.
		Hit(jack, Ball());
		Assert.All(reels, r => Assert.Equal(1, r.panel));
		Engine.Run(0.4f);
		Hit(jack, Ball());
		Assert.All(reels, r => Assert.Equal(0, r.panel));
	}

	[Theory]
	[InlineData(1, 6000, "Chance!")]
	[InlineData(2, 4500, "yeah!")]
	[InlineData(3, 10000, null)]
	[InlineData(4, 16700 + 7700, "777")]
	[InlineData(5, 5000, "ATTACK!")]
	[InlineData(6, 3300 + 3300, "333")]
	public void EachFacePaysItsOwn (int face, int pays, string says) {
		Build();
		Engine.Step();
		// Three equal faces each pay their own amount, and only faces 4 and 5 start DanceTime.
		Roll(face, face, face);
		Engine.Run(0.5f);
		Assert.Equal(pays, master.gameScore);
		Assert.Equal(says, master.coments);
		Assert.Equal(face == 4 || face == 5, master.DanceTime);
	}

	[Fact]
	public void UnequalFacesPayNothingFaceFiveWaitsForTheDanceAndFaceTwoLoadsFastOnce () {
		Build();
		Engine.Step();
		// Unequal faces 1, 1, 2 pay nothing.
		Roll(1, 1, 2);
		Assert.Equal(0, master.gameScore);
		// Face 5 during a dance says nothing and leaves DanceTime off.
		master.isDancing = true;
		Roll(5, 5, 5);
		Assert.Null(master.coments);
		Assert.False(master.DanceTime);
		// With CalledFst false, two rolls of face 2 load fast only once more, making two loads
		// with Build's own.
		master.CalledFst = false;
		Roll(2, 2, 2);
		Roll(2, 2, 2);
		Assert.Equal(2, Engine.Scenes.Count(s => s == "fast"));
	}
}
