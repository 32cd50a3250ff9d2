/*
 * Builds a fresh scene for the HUD and plays its frames. The constructor clears the engine's
 * objects and resets the game's statics, fills every Instructor field while the HUD is inactive,
 * then adds the managers, the player and a six-competitor race. After that it activates the HUD
 * and plays one frame. startRace then makes the race current. play moves the player's body along x
 * by speed for each frame before the engine plays it, so each frame's updates see the new
 * position.
 */
using System;
using UnityEngine;

//Builds what the game's scene holds, as the engine would load it, and plays its frames
public class HudScene
{
	/// <summary>
	/// play's frame count is the seconds divided by this.
	/// </summary>
	public const float frameTime = 1f / 30f;

	public GameObject hud;
	public Instructor instructor;
	public GameObject garage;
	public Moo_Purchase purchase;
	public KeepObjectAwake keepAwake;
	public Motorcycle_Controller player;
	public RaceManager race;
	public float speed = 0f;                            //metres a second the player rides along x

	public HudScene()
	{
		// Clear drops every object of an earlier scene, so none of its components gets frames from
		// here on, and it restarts Time.time at 0.
		Engine.Clear();
		// Clear leaves the statics untouched, so they are reset here to the values each test and
		// run starts from.
		resetState();

		//the HUD stays inactive while its fields are filled, so its Awake waits for them
		hud = new GameObject("HUD");
		hud.SetActive(false);
		instructor = hud.AddComponent<Instructor>();
		instructor.line1 = make<UILabel>("line1");
		instructor.line2 = make<UILabel>("line2");
		instructor.line3 = make<UILabel>("line3");
		instructor.lbl_LEFT = make<UILabel>("lbl_LEFT");
		instructor.lbl_RIGHT = make<UILabel>("lbl_RIGHT");
		instructor.driftLabel = make<UILabel>("driftLabel");
		instructor.fips = make<UILabel>("fips");
		instructor.fuelSpriteBG = make<UISprite>("fuelSpriteBG");
		instructor.fuelSpriteReal = make<UISprite>("fuelSpriteReal");
		instructor.fuelSpriteBack = make<UISprite>("fuelSpriteBack");
		instructor.driftBG = make<UISprite>("driftBG");
		// Six marker slots, one per race competitor. Each UIFollowTarget sits on its marker's own
		// object, so anchorSprites[i].gameObject is markerSprites[i].gameObject.
		instructor.markerSprites = new UISprite[6];
		instructor.anchorSprites = new UIFollowTarget[6];
		for (int i = 0; i < 6; i++)
		{
			instructor.markerSprites[i] = make<UISprite>("marker" + i);
			instructor.anchorSprites[i] = instructor.markerSprites[i].gameObject.AddComponent<UIFollowTarget>();
		}
		instructor.pauseMenuStuff = new GameObject[] { new GameObject("resumeButton") };
		// The resume button starts hidden; the pause test expects frames to turn it on only while
		// paused.
		instructor.pauseMenuStuff[0].SetActive(false);
		instructor.inGameStuff = new GameObject[] { new GameObject("cameraButton") };
		instructor.touchOnlyObjects = new GameObject[] { new GameObject("touchPedals") };
		instructor.tiltOnlyObjects = new GameObject[] { new GameObject("tiltBrake") };
		instructor.boostText_Touch = hint("boostHint");
		instructor.boostText2_Touch = hint("boostHint2");
		instructor.driftText_Touch = hint("driftHint");
		instructor.driftText2_Touch = hint("driftHint2");

		// Managers is active, so Screen_Manager, GameManager and TiltQuat run Awake as they are
		// added and set their static instances.
		GameObject managers = new GameObject("Managers");
		Screen_Manager screens = managers.AddComponent<Screen_Manager>();
		garage = new GameObject("Garage");
		// The garage goes inactive before Moo_Purchase is added, so its OnEnable, which takes
		// autoLoadCarID, waits until the garage is opened.
		garage.SetActive(false);
		purchase = garage.AddComponent<Moo_Purchase>();
		screens.hud = hud;
		screens.garageScreen = garage;
		managers.AddComponent<GameManager>();
		managers.AddComponent<TiltQuat>();
		keepAwake = managers.AddComponent<KeepObjectAwake>();
		keepAwake.targetObject = new GameObject("keptAwake");

		player = make<Motorcycle_Controller>("Player");
		// play moves this body, and Rigidbody.position reads and writes the player object's
		// transform.
		player.body = player.gameObject.AddComponent<Rigidbody>();
		player.competitor = player.gameObject.AddComponent<Competitor>();
		player.competitor.doShowMarkers = true;
		Motorcycle_Controller.playerCar = player;

		race = make<RaceManager>("Race");
		race.competitors = new Competitor[6];
		race.competitors[0] = player.competitor;
		for (int i = 1; i < 6; i++)
		{
			race.competitors[i] = make<Competitor>("Rival" + i);
			// Rival i's transform fills the player's cached slot i. Slot 0, the player itself,
			// stays null.
			player.competitor.cachedVehicleTransforms[i] = race.competitors[i].transform;
		}

		// Instructor's Awake and OnEnable run only now, with every field set.
		hud.SetActive(true);
		// One frame runs every component's Start and first updates before callers change anything;
		// Time.time is then 1/30.
		play(frameTime);
	}

	public void startRace()
	{
		// Both are set because getPositionForCompetitor reads lastRace, not currentRace.
		RaceManager.currentRace = race;
		RaceManager.lastRace = race;
		RaceManager.midRace = true;
	}

	//plays frames at 30 a second, the player riding at its speed
	public void play(float seconds)
	{
		// Rounding absorbs float error: 0.5 s gives 15 frames and 0.2 s gives 6. Zero or negative
		// seconds play no frame.
		for (int i = (int)Math.Round(seconds / frameTime); i > 0; i--)
		{
			Vector3 position = player.body.position;
			// At 20 m/s each frame adds two thirds of a metre.
			player.body.position = new Vector3(position.x + speed * frameTime, position.y, position.z);
			Engine.Frame(frameTime);
		}
	}

	static T make<T>(string inName) where T : Component, new()
	{
		return new GameObject(inName).AddComponent<T>();
	}

	static GameObject hint(string inName)
	{
		GameObject hintObject = new GameObject(inName);
		hintObject.SetActive(false);
		return hintObject;
	}

	//the game's state as play starts, whatever an earlier scene left
	static void resetState()
	{
		Screen_Manager.loadInFrames = -1;
		Screen_Manager.currentlyStunt = false;
		Moo_Purchase.autoLoadCarID = -1;
		VehicleManager.selectedVehicle = 0;
		GameManager.liteMode = false;
		RaceManager.currentRace = null;
		RaceManager.lastRace = null;
		RaceManager.midRace = false;
		RaceManager.isTutorialRace = false;
		RaceManager.doingTutorialEffect = false;
		RaceManager.doingBoostExample = false;
		RaceManager.doingBoostExample2 = false;
		RaceManager.doingDriftExample = false;
		RaceManager.doingDriftExample2 = false;
		MissionManager.currentMission = null;
		MissionManager.lastMission = null;
		// Only kind 0 exists, as the arrays hold one entry.
		CollectableManager.maxCache[0] = 0;
		CollectableManager.collCache[0] = 0;
		FrameTicker.doingPause = false;
		FrameTicker.doingTutorial = false;
		CarMain.accelerometerControls = false;
		ClearSettings.inScreenieMode = false;
		Moo_MissionStart.doingIntro = false;
		Moo_Settings.showing = false;
		Moo_Eval.doingEval = false;
		// Set to true, unlike its declared default, so the game ticks during play.
		StateManager.shouldThingsTick = true;
		CheevieManager.stat_distance = 0f;
	}
}
