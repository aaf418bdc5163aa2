using UnityEngine;

/// <summary>
/// The game's shared state, read and set by every script of the table and the menus.
/// </summary>
public class master {
	//team//
	public static string selectTeam;
	public static string selectArena;
	//score//
	public static int gameScore;
	public static int myScore;
	public static int NowScore;
	public static int teamShot;
	public static int team3Shot;
	public static int GoalShot;
	public static int Goal3Shot;
	public static int QTR;
	public static int Balls;
	public static int addtime;
	public static string coments;
	// "ready" until the ball first meets the door, "run" in play, "Qend" once the quarter ends.
	public static string setTime = "ready";
	//play flags//
	public static bool air;
	public static bool isFoul;
	public static bool enemyShot;
	public static bool onFoop;
	public static bool isShoot;
	public static bool isPinch;
	public static bool isDunk;
	public static bool lampA;
	public static bool lampB;
	public static bool CalledFst;
	public static bool DanceTime;
	public static bool isDancing;
	public static bool isDanceCall;
	public static GameObject hall;
	// Slot faces run from 1 to RandMax - 1.
	public static int RandMax = 7;
	// The tilted table pulls toward the player; real gravity is for a ball in the air.
	public static Vector3 gravity = new Vector3(0, -17f, -4f);
	public static Vector3 Rgravity = new Vector3(0, -16.3f, 0);
	// A point in the plunger lane.
	public static Vector3 StartBallPos = new Vector3(4.5f, 0.5f, -8f);

	public static int HighScore {
		get { return PlayerPrefs.GetInt("HIGHScore"); }
	}
}
