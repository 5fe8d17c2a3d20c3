/*
 * Holds game-wide static flags and counters and resets them to defaults when a scene with this
 * component starts, since static fields keep their values across scene loads.
 */
using UnityEngine;

public class Constants : MonoBehaviour 
{
	/// <summary>
	/// Other scripts read and write these through the class without an instance.
	/// </summary>
	public static bool gamePause = false;
	public static int rateuscounter;
	public static bool BikeCrash;
	public static bool wrongwaycheck;
	public static bool enemyhit;
	public static bool enemyremoved;
	public static bool AllcoinPicked;
	public static bool dialogeanimCompletion;
    public static bool gameplaynow;
	public static int laps;
	public static bool tutorial;
	public static bool gameStart;
	// Use this for initialization
	void Start () 
	{
        gameplaynow = false;
		gamePause = false;
		rateuscounter = 0;
		BikeCrash = false;
		wrongwaycheck = false;
		enemyhit = false;
		enemyremoved = false;
		AllcoinPicked = false;
		dialogeanimCompletion = false;
		gameStart = false;
		laps = 0;
		tutorial = false;
		Debug.Log("game start value in constants : " + gameStart);
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
