// The start: it does the host's part, as the Unity engine would, for one quarter on one table. It
// builds the objects that the arena's scene would hold, steps the frames, presses the launch key and
// delivers the contacts that Unity's physics would, all with the game's own scripts on the engine
// stand-in (stubs/). Scenes are not written; clips and sprites are blank placeholders.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Table {
	public static GameObject Make (string name, string tag = "Untagged", GameObject parent = null) {
		GameObject go = new GameObject(name) { tag = tag };
		if (parent) { go.transform.parent = parent.transform; }
		return go;
	}
	/// <summary>
	/// Only target's scripts receive the contact; a script on other hears nothing unless a second
	/// call is made the other way round. If no script on target has the method, the stub prints a
	/// line instead.
	/// </summary>
	public static void Hit (GameObject target, GameObject other) { target.SendMessage("OnCollisionEnter", new Collision(other)); }
	/// <summary>
	/// Passes other's first Collider, so other needs one for the handler to get anything but null;
	/// the ball has one.
	/// </summary>
	public static void Enter (GameObject target, GameObject other) { target.SendMessage("OnTriggerEnter", other.GetComponent<Collider>()); }
	public static AudioClip Clip () { return new AudioClip { length = 1 }; }

	/// <summary>One table for master.selectTeam.</summary>
	public static void Build () {
		// Tagged MainCamera so that the stub's Camera.main finds it.
		Make("Main Camera", "MainCamera").AddComponent<Camera>();
		GameObject b = Make("basketball", "ball");
		b.AddComponent<Rigidbody>();
		b.AddComponent<Collider>();
		b.AddComponent<Renderer>();
		b.AddComponent<AudioSource>().clip = Clip();
		b.AddComponent<ball>();
		b.AddComponent<BallSpeed>();
		GameObject door = Make("door", "shatter");
		door.AddComponent<Rigidbody>().isKinematic = true;
		door.AddComponent<Collider>();
		door.AddComponent<shatter>();
		Make("Shot_wall").AddComponent<Collider>();
		Make("Area_wall").AddComponent<Collider>();
		Make("out lane", "fouls");
		GameObject goal = Make("enemy goal");
		goal.AddComponent<AudioSource>();
		goal.AddComponent<enemyGoal>().defSound = Clip();

		GameObject pin = Make("pinball");
		pin.AddComponent<AudioSource>().clip = Clip();
		gameReferee referee = pin.AddComponent<gameReferee>();
		// AddComponent has already run the referee's Awake, so these fields are still unset there;
		// its Start comes on the first Engine.Step, after all of Build has run.
		referee.fades = Make("fade").AddComponent<Image>();
		referee.endLamp = Make("end lamp");
		referee.endLamp.AddComponent<Renderer>();
		referee.ahaa = Clip();
		referee.charr = Clip();

		// The referee has set the team by now.
		GameObject mascot = Make("X_" + master.selectTeam, "mascot");
		// The Animator is added before mascot because mascot's Awake looks it up once and keeps
		// it; the same order holds for the reels below.
		mascot.AddComponent<Animator>();
		mascot.AddComponent<mascot>();
		// Taken out of the scene, so this copy gets no Start or Update and Find misses it;
		// Resources.Load under X_SVL hands it out, and the stub's Instantiate clones it and runs
		// Awake on the clone.
		Engine.AddPrefab(mascot.name, mascot);
		GameObject marker = Make("attackMK");
		marker.AddComponent<SpriteRenderer>();
		marker.AddComponent<hop>();
		Engine.AddPrefab(marker.name, marker);

		GameObject hole = Make("Gold-hole");
		hole.AddComponent<Animator>();
		hole.AddComponent<Collider>();
		hole.AddComponent<AudioSource>().clip = Clip();
		holl h = hole.AddComponent<holl>();
		h.targetOBJ = Make("hole target");
		h.targetOBJ.transform.position = new Vector3(0, 0, 5);
		h.sound1 = h.sound2 = h.BGMs = h.yha = Clip();

		GameObject plunger = Make("plunger");
		plunger.AddComponent<Rigidbody>();
		plunger.AddComponent<AudioSource>().clip = Clip();
		plunger.AddComponent<Plunger>().pullPower = 2;

		GameObject icon = Make("lamp icon");
		icon.AddComponent<Animator>();
		icon.AddComponent<Icons>();
		Bumper bumper = Make("bumper", "lamp_A").AddComponent<Bumper>();
		bumper.lamp = icon;

		GameObject jack = Make("jackpod");
		jack.AddComponent<AudioSource>();
		jack.AddComponent<jackpod>().Pusher = Make("Pusher");
		jack.GetComponent<jackpod>().Pusher.AddComponent<Animator>();
		GameObject reels = Make("slot machine");
		reels.AddComponent<AudioSource>();
		reels.AddComponent<SlotCheker>();
		// The reels are children of the slot machine because slot's Rolling sends isCheck to its
		// parent when it stops, and that parent holds SlotCheker.
		for (int i = 0; i < 3; i++) {
			GameObject reel = Make("slot", "slot", reels);
			reel.AddComponent<Animator>();
			reel.AddComponent<slot>();
		}

		GameObject text = Make("gameText");
		text.AddComponent<Text>();
		text.AddComponent<Animator>();
		text.AddComponent<gameText>();
		GameObject high = Make("highSco");
		high.AddComponent<Text>();
		high.AddComponent<highSco>();
	}
}

public static class Program {
	static void Show (string step) {
		Console.WriteLine(step.PadRight(30) + "score " + master.gameScore + ", balls " + master.Balls + ", " + master.setTime);
	}

	public static void Main () {
		// Seeds the stub's generator, so a run that makes the same calls in the same order draws
		// the same numbers each time.
		UnityEngine.Random.InitState(2);
		// Both are set before Build, which names the mascot from selectTeam.
		master.selectTeam = "SVL";
		master.selectArena = "SSC";
		Table.Build();
		GameObject b = GameObject.Find("basketball");
		// One second is 50 frames of 0.02 seconds; the first of them calls Start on every live
		// script.
		Engine.Run(1);
		Show("ready");
		// A pressed key shows in GetKeyDown for the next Step only, since Step clears the key sets
		// at its end; the release likewise lands in the frame after it.
		Engine.Press(KeyCode.Slash);
		Engine.Step();
		Engine.Release(KeyCode.Slash);
		Engine.Step();
		Show("launch key pulled, let go");
		Table.Hit(GameObject.Find("plunger"), b);
		Table.Hit(b, GameObject.Find("door"));
		// No Step runs between the hit and the exit, and shatter's exit handler makes the door
		// kinematic again.
		GameObject.Find("door").SendMessage("OnCollisionExit", new Collision(b));
		Engine.Step();
		Show("ball through the door");
		Table.Hit(GameObject.Find("bumper"), b);
		Show("bumper");
		Table.Hit(GameObject.Find("jackpod"), b);
		// 2.5 seconds is 125 frames, longer than a reel's default 2-second roll.
		Engine.Run(2.5f);
		Show("jackpod, the slots stopped");
		Table.Hit(GameObject.Find("Gold-hole"), b);
		Engine.Run(1.5f);
		Show("into the hole and out");
		for (int i = 1; i <= 3; i++) {
			Table.Enter(GameObject.Find("enemy goal"), b);
			Table.Hit(b, GameObject.Find("out lane"));
			Engine.Run(1);
			Show("enemy goal " + i + ", its foul");
		}
		Engine.Run(7);
		Show("quarter over");
		Console.WriteLine("scenes loaded: " + string.Join(", ", Engine.Scenes));
		// Read from the stub's in-memory PlayerPrefs; an int key never saved gives 0.
		Console.WriteLine("high score saved: " + PlayerPrefs.GetInt("HIGHScore") + " (" + PlayerPrefs.GetString("Team") + ")");
	}
}
