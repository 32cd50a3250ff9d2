using UnityEngine;

//Hanging onto an object that we know is the ticker in HUD
public class Instructor : MonoBehaviour
{
	/// <summary>
	/// Set in Start; static callers such as flash and forceCheck do nothing while it is null.
	/// </summary>
	public static Instructor self;                      //singleton instance

	/// <summary>
	/// While true, doFlash drops every message not marked as an unlock, so the unlock sequence
	/// cannot be overwritten.
	/// </summary>
	public static bool showingUnlock = false;

	[Header("Hiding")]
	[Space(4)]
	public GameObject[] pauseMenuStuff;                 //camera move buttons etc etc
	public GameObject[] inGameStuff;                    //camera move buttons etc etc
	public GameObject[] touchOnlyObjects;                  //Objects only shown if you're not using tiltmode
	public GameObject[] tiltOnlyObjects;                //Objects only shown if you're using tiltmode

	[Header("FPS")]
	[Space(4)]
	#region FPS
	public UILabel fips;
	/// <summary>
	/// Frame counts for the last six one-second windows, newest first, shown only in lite mode.
	/// </summary>
	private float lastFipsTime = 0f;
	private int lastFipsFrame = 0;
	private int lastFipsFrame1 = 0;
	private int lastFipsFrame2 = 0;
	private int lastFipsFrame3 = 0;
	private int lastFipsFrame4 = 0;
	private int lastFipsFrame5;

	#endregion
	private bool showingPauseMenuStuff;
	public GameObject boostText_Touch;
	public GameObject boostText2_Touch;
	public GameObject driftText_Touch;
	public GameObject driftText2_Touch;    //Are shown when the drift example comes up. Show the left side and the right side scripts

	private float exampleCounter;


	public float fuelConsumptionTime = 0f;
	public UISprite fuelSpriteBG;
	public UISprite fuelSpriteReal;
	public UISprite fuelSpriteBack;


	[Header("Instructor Lines")]
	[Space(4)]
	public UILabel line1;
	public UILabel line2;
	public UILabel line3;
	public UILabel lbl_LEFT;
	public UILabel lbl_RIGHT;
	/// <summary>
	/// Seconds a flashed message stays up before the three lines are hidden.
	/// </summary>
	private float displayTime = 3.14f;

	//Marker Sprites stuff
	[Header("Other Racers Marker Sprites")]
	[Space(4)]
	public UISprite[] markerSprites;
	public UIFollowTarget[] anchorSprites;
	public UISprite driftBG;

	/// <summary>
	/// Vector3.zero means no position has been taken yet, so the first update seeds it from the
	/// player.
	/// </summary>
	Vector3 lastPos = Vector3.zero;
	/// <summary>
	/// -1 means no lap or place has been shown yet; it also keeps the "LAST LAP!" flash from firing
	/// on the first reading.
	/// </summary>
	float lastLap = -1;
	float lastPlace = -1;
	bool firstFrame;
	int lastNosCount = 0;
	public float _currentTime;                     //time that a message will last
	int updateCount = 0;


	[Header("Drift Label Stuff")]
	[Space(4)]
	public UILabel driftLabel;
	public bool lastDrifting = false;
	public bool lastDriftLabel = false;
	public float driftTarget = 0;
	public float driftActual = 0;
	public float driftSpeed = 2;
	public float crawlSpeed = 1;
	public Vector3 lastDriftPos;
	public float totalDriftLength = 0;
	public float lastDriftTime = 0;
	private string string1 = string.Empty;
	private string string2 = string.Empty;
	private string string3 = string.Empty;

	/// <summary>
	/// Set by anything that changes what the HUD shows; the next UpdateUI redraws the labels even
	/// when no value changed, then clears it.
	/// </summary>
	public static bool forceTick = false;

	private bool lastDoHide = false;              // whether we hid the HUD last time

	#region properties
	public float currentTime
	{
		get
		{
			return _currentTime;
		}
		set
		{
			_currentTime = value;
		}
	}
	#endregion

	/// <summary>
	/// Stores the car id for the purchase screen before the garage opens, so the garage can load
	/// that car.
	/// </summary>
	public void setCar(int inVal)
	{
		Debug.LogError("SETCAR IN INSTRUCTOR");
		Moo_Purchase.autoLoadCarID = inVal;
		Screen_Manager.Instance.buttonPressed("global_garage");
	}

	/// <summary>
	/// Shows the pause controls and hides the in-game controls; hidePauseMenuStuff does the
	/// reverse. Null entries are skipped and SetActive is only called when the state changes.
	/// </summary>
	private void showPauseMenuStuff()
	{
		showingPauseMenuStuff = true;
		for (int i = 0; i < pauseMenuStuff.Length; i++)
		{
			GameObject inObject = pauseMenuStuff[i];
			if (inObject != null)
			{
				if (!inObject.gameObject.activeSelf)
				{
					inObject.gameObject.SetActive(true);
				}
			}
		}
		for (int i = 0; i < inGameStuff.Length; i++)
		{
			GameObject inObject = inGameStuff[i];
			if (inObject != null)
			{
				if (inObject.gameObject.activeSelf)
				{
					inObject.gameObject.SetActive(false);
				}
			}
		}
	}
	public void hidePauseMenuStuff()
	{
		showingPauseMenuStuff = false;
		for (int i = 0; i < pauseMenuStuff.Length; i++)
		{
			GameObject inObject = pauseMenuStuff[i];
			if (inObject != null)
			{
				if (inObject.gameObject.activeSelf)
				{
					inObject.gameObject.SetActive(false);
				}
			}
		}
		for (int i = 0; i < inGameStuff.Length; i++)
		{
			GameObject inObject = inGameStuff[i];
			if (inObject != null)
			{
				if (!inObject.gameObject.activeSelf)
				{
					inObject.gameObject.SetActive(true);
				}
			}
		}
	}

	/// <summary>
	/// Only acts when the pause state differs from what is shown, so the two object lists are not
	/// toggled again every frame.
	/// </summary>
	void updateHideyStuff()
	{
		if (FrameTicker.doingPause != showingPauseMenuStuff)
		{
			if (FrameTicker.doingPause)
			{
				showPauseMenuStuff();
			}
			else
			{
				hidePauseMenuStuff();
			}
		}
	}
	public void hideyOnClick()
	{
		Debug.Log("remove hideyonclick");
	}


	#region examples
	public void showBoostHint() { boostText_Touch.gameObject.SetActive(true); }
	public void hideBoostHint() { boostText_Touch.gameObject.SetActive(false); }

	public void showBoostHint2() { boostText2_Touch.gameObject.SetActive(true); }
	public void hideBoostHint2() { boostText2_Touch.gameObject.SetActive(false); }
	public void showDriftHint() { driftText_Touch.gameObject.SetActive(true); }
	public void hideDriftHint() { driftText_Touch.gameObject.SetActive(false); }
	public void showDriftHint2() { driftText2_Touch.gameObject.SetActive(true); }
	public void hideDriftHint2() { driftText2_Touch.gameObject.SetActive(false); }
	#endregion

	/// <summary>
	/// The amount is ignored; each call keeps the white "back" bar of the boost gauge fully opaque
	/// and frozen for one more second.
	/// </summary>
	public void fuelConsumed(float inVal = 0.1f)
	{
		fuelConsumptionTime = Time.time + 1.0f;
	}



	public void Update()
	{
		if (GameManager.liteMode)
		{
			// Once a second the label shows the count for the current window, then the older
			// counts shift down one slot and the current count restarts at zero.
			if (Time.time > lastFipsTime + 1f)
			{
				lastFipsTime = Time.time;
				fips.text = "FiPS" + lastFipsFrame + "," + lastFipsFrame1 + "," + lastFipsFrame2 + "," + lastFipsFrame3 + "," + lastFipsFrame4 + "," + lastFipsFrame5;
				lastFipsFrame5 = lastFipsFrame4;
				lastFipsFrame4 = lastFipsFrame3;
				lastFipsFrame3 = lastFipsFrame2;
				lastFipsFrame2 = lastFipsFrame1;
				lastFipsFrame1 = lastFipsFrame;
				lastFipsFrame = 0;
			}
			lastFipsFrame++;
		}
		else
		{
			if (fips.gameObject.activeSelf)
			{
				fips.gameObject.SetActive(false);
			}
		}
		UpdateUI();

		if (RaceManager.doingBoostExample || RaceManager.doingBoostExample2 || RaceManager.doingDriftExample || RaceManager.doingDriftExample2)
		{
			// Unscaled time is used so the hints still appear when the game is slowed or paused.
			// The counter is reset to 0.001 rather than 0 so the else branch can still tell that
			// hints were shown and need hiding.
			exampleCounter += Time.unscaledDeltaTime;
			if (exampleCounter > 0.25f)
			{
				exampleCounter = 0.001f;
				if (RaceManager.doingBoostExample)
				{
					showBoostHint();
				}
				if (RaceManager.doingBoostExample2)
				{
					showBoostHint2();
				}
				if (RaceManager.doingDriftExample)
				{
					showDriftHint();
				}
				if (RaceManager.doingDriftExample2)
				{
					showDriftHint2();
				}
			}
		}
		else
		{
			if (exampleCounter > 0)
			{
				exampleCounter = 0f;
				hideBoostHint();
				hideBoostHint2();
				hideDriftHint();
				hideDriftHint2();
			}
			//we're not showing drift examples. Show/hide the menu
			updateHideyStuff();
		}
	}

	private void Start()
	{
		self = this;
		firstFrame = true;
		// The init flag fills the three lines with empty text without showing them or starting the
		// display timer.
		doFlash(string.Empty, true);
		showingUnlock = false;
	}

	public static void forceCheck()
	{
		if (self != null)
		{
			forceTick = true;
			self.UpdateUI();
		}
	}


	/// <summary>
	/// Awake runs before Start, so self can still be null here and forceCheck may do nothing; the
	/// forceTick flag then stays set for the first UpdateUI.
	/// </summary>
	public void Awake()
	{
		if (driftLabel.gameObject.activeSelf)
		{
			driftLabel.gameObject.SetActive(false);
		}
		forceTick = true;
		forceCheck();
	}

	public void OnEnable()
	{
		driftLabel.gameObject.SetActive(false);
		fuelSpriteBG.gameObject.SetActive(false);
		updateTouchObjs();
		forceTick = true;
		forceCheck();
	}

	/// <summary>
	/// Touch-only objects show when tilt controls are off and tilt-only objects show when they are
	/// on. It runs every frame the HUD is visible, so a change of control mode takes effect at
	/// once.
	/// </summary>
	public void updateTouchObjs()
	{
		if (touchOnlyObjects != null && touchOnlyObjects.Length > 0)
		{
			for (int i = 0; i < touchOnlyObjects.Length; i++)
			{
				if (touchOnlyObjects[i] != null)
				{
					bool shouldBeActive = !CarMain.accelerometerControls;
					if (touchOnlyObjects[i].activeSelf != shouldBeActive)
					{
						touchOnlyObjects[i].SetActive(shouldBeActive);
					}
				}
			}
		}
		if (tiltOnlyObjects != null && tiltOnlyObjects.Length > 0)
		{
			for (int i = 0; i < tiltOnlyObjects.Length; i++)
			{
				if (tiltOnlyObjects[i] != null)
				{
					bool shouldBeActive = CarMain.accelerometerControls;
					if (tiltOnlyObjects[i].activeSelf != shouldBeActive)
					{
						tiltOnlyObjects[i].SetActive(shouldBeActive);
					}
				}
			}
		}
	}

	public static bool lastWasFinishedMessage = false;
	public static float lastTotalScore = -1f;
	bool doneNosLabel = false;

	//Update the HUD
	//This gets called every frame by the player after movement calculations. This is done because the HUD was wreaking havoc on the per-frame economy of things
	public void UpdateUI()
	{
		// doHide becomes true if any one of the conditions below holds, and it is rebuilt from
		// scratch each call.
		updateCount++;
		//first, check whether we should overlay the darkness screen & hide the HUD
		bool doHide = false;

		if (ClearSettings.inScreenieMode)
		{
			doHide = true;
		}

		if (Moo_MissionStart.doingIntro)
		{
			doHide = true;
		}

		if (RaceManager.lastRace != null && !RaceManager.midRace)
		{
			doHide = true;
		}

		if (Motorcycle_Controller.playerCar == null)
		{                    //hide the HUD if we have no player reference. This is in SP-Race/Miss gameplay mainly
			doHide = true;
		}

		if (Moo_Settings.showing)
		{      //if we're showing the settings, show the pause-style icons for this screen
			doHide = true;
		}

		if (FrameTicker.doingTutorial)
		{     //don't show the non-controls UI during tutorials
			doHide = true;
		}

		if (RaceManager.doingTutorialEffect)
		{     //don't show the non-controls UI during tutorials
			doHide = true;
		}

		if (Motorcycle_Controller.playerCar != null)
		{
			if(Motorcycle_Controller.playerCar.doingTimeeffects){
				doHide = true;
			}
			if (Motorcycle_Controller.playerCar.doingCinematic)
			{     
				doHide = true;
			}
		}

		if (Moo_Settings.showing)
		{
			doneNosLabel = false;
		}


		// True once the flash timer runs out, or while an eval, tutorial effect or pause menu is
		// up. It only hides the three message lines.
		bool flashHide = false;		//hiding from flashing messages?
		//are we supposed to tick down the current time?
		if (currentTime > 0f)
		{                          //if we're supposed to be showing a message, tick it down and hide the bottom-half label
			currentTime -= Time.unscaledDeltaTime;

			if (currentTime <= 0f)
			{
				flashHide = true;
				currentTime = 0f;
			}
		}
		if (Moo_Eval.doingEval || RaceManager.doingTutorialEffect || showingPauseMenuStuff)
		{                            
			flashHide = true;
		}

		if(flashHide){
			if (line1.gameObject.activeSelf)
			{
				line1.gameObject.SetActive(false);
			}
			if (line2.gameObject.activeSelf)
			{
				line2.gameObject.SetActive(false);
			}
			if (line3.gameObject.activeSelf)
			{
				line3.gameObject.SetActive(false);
			}
			forceTick = true;
		}
		if(doHide){
			if (driftLabel.gameObject.activeSelf)
			{
				driftLabel.gameObject.SetActive(false);
			}
			if (RaceManager.lastRace != null)
			{     //if we're in a race, we need to disable the markers
				for (int i = 1; i < 6; i++) {
					if (anchorSprites[i] == null) {
						continue;
					}
					if (anchorSprites [i].enabled) {
						anchorSprites [i].enabled = false;
					}
				}
			}
		}

		if (!doHide)
		{                   //if we didn't show the HUD, add back the touch objects
			updateTouchObjs();
		}


		// A change between hidden and shown forces a full redraw of the labels, so they come back
		// correct after the HUD is unhidden.
		bool forceTickVar = lastDoHide != doHide || forceTick;
		forceTick = false;
		lastDoHide = doHide;

		Vector3 playerPos = Vector3.zero;                      //get playerpos for position comparisons
		if (Motorcycle_Controller.playerCar == null)
		{
			Debug.LogError("HUD enabled with no player vehicle...");
		}
		else
		{
			playerPos = Motorcycle_Controller.playerCar.transform.position;
			if (lastPos == Vector3.zero)
			{                                  //NEW: this is just in case it's the first update time
				lastPos = playerPos;
			}
		}

		if (RaceManager.midRace || forceTickVar)
		{
			if (RaceManager.lastRace != null)
			{
				if (Motorcycle_Controller.playerCar != null && Motorcycle_Controller.playerCar.competitor != null)
				{
					Competitor myComp = Motorcycle_Controller.playerCar.competitor;
					int newLap = myComp.currentLap;
					int newPlace = RaceManager.getPositionForCompetitor(0);

					if (newLap != lastLap || forceTickVar)
					{
						// The shown lap is currentLap + 1, capped at 3. For example, currentLap 1
						// shows "LAP 2/3", and currentLap 2 or more shows "LAP 3/3".
						int nextLap = newLap + 1;
						if (nextLap > 3)
						{
							nextLap = 3;
						}
						// This fires only on the change into currentLap 2, not on the first
						// reading. The two blank flashes push older messages off the three lines,
						// so "LAST LAP!" stands alone.
						if (newLap != lastLap && newLap == 2 && lastLap != -1f)
						{       //flash the last-lap thing and set it
							Debug.Log("lastlap");
							flash(" ");
							flash(" ");
							flash(TT.red("LAST LAP!"));
							nextLap = 3;
						}

						if (Moo_MissionStart.doingIntro)
						{
							lbl_RIGHT.text = string.Empty;
							newLap = -1;            //attempting to save space here by recycling this
						}
						else if (RaceManager.isTutorialRace)
						{
							lbl_RIGHT.text = "LAP 1/1";
						}
						else
						{
							lbl_RIGHT.text = "LAP " + nextLap + "/" + 3;
						}
						if (lbl_RIGHT.gameObject.activeSelf != !doHide)
						{
							lbl_RIGHT.gameObject.SetActive(!doHide);
						}
					}
					lastLap = newLap;

					if (newPlace != lastPlace || forceTickVar)
					{
						// Position is zero-based, so 0 shows "POS 1/6".
						int nextPlace = newPlace + 1;
						if (Moo_MissionStart.doingIntro)
						{
							lbl_LEFT.text = string.Empty;
							newPlace = -1;   //attempting to save space here by recycling this
						}
						else if (RaceManager.isTutorialRace)
						{
							lbl_LEFT.text = "POS 1/1";
						}
						else
						{
							lbl_LEFT.text = "POS " + nextPlace + "/" + 6;
						}
						if (lbl_LEFT.gameObject.activeSelf != !doHide)
						{
							lbl_LEFT.gameObject.SetActive(!doHide);
						}
					}
					lastPlace = newPlace;

					//placement labels
					float start = 4f;
					float end = 400f;

					if (anchorSprites[0].gameObject.activeSelf)
					{                     //deacticvate the player marker -> follows your car, it's ok
						anchorSprites[0].gameObject.SetActive(false);
					}

					// Slot 0 is the player; slots 1 to 5 are the rivals, which matches the 6 in
					// the "POS n/6" label.
					for (int i = 1; i < 6; i++)
					{
						if (markerSprites[i] == null || anchorSprites[i] == null)
						{         //get outta here...
							continue;
						}

						bool closeEnough = false;
						if (myComp.cachedVehicleDistances[i] > start && myComp.cachedVehicleDistances[i] < end)
						{
							if (Mathf.Abs(myComp.cachedVehicleAngles[i]) > 0.3f)
							{   //if it's close enough and in the right angle, show it
								closeEnough = true;
								anchorSprites[i].showTime = 1f;
							}
							else
							{
								closeEnough = false;
								// Halving showTime each frame makes a marker fade out over a few
								// frames. showTime stays above zero, so it stays eligible until
								// underflow or until the rival leaves the 4 to 400 range.
								anchorSprites[i].showTime *= 0.5f; //if it's not close enough or at the right angle, make some check to see whether we've shown it recently
							}

						}

						bool shouldShow = !doHide && !RaceManager.isTutorialRace && (closeEnough || anchorSprites[i].showTime > 0f) && (Motorcycle_Controller.playerCar.competitor.doShowMarkers);
						if (markerSprites[i].enabled != shouldShow)
						{
							markerSprites[i].enabled = shouldShow;
						}
						if (markerSprites[i].gameObject.activeSelf != shouldShow)
						{
							markerSprites[i].gameObject.SetActive(shouldShow);
						}
						if (anchorSprites[i].enabled != shouldShow)
						{
							anchorSprites[i].enabled = shouldShow;
						}
						if (shouldShow)
						{
							// showTime drives both alpha and scale, so a marker shrinks as it
							// fades; it is clamped so 1 means fully shown.
							float scale = Mathf.Clamp01(anchorSprites[i].showTime);
							markerSprites[i].alpha = scale;
							markerSprites[i].transform.localScale = (Vector3.one * scale);
							if (anchorSprites[i].target == null)
							{     //grab the car if we don't have it
								anchorSprites[i].target = myComp.cachedVehicleTransforms[i];
								anchorSprites[i].XStart();
							}
						}
					}
				}
				else
				{
					lastLap = -1f;
					lastPlace = -1f;
				}
			}
		}

		// showDriftLabel means drifting now. showHoldLabel keeps the label up for 2 seconds after
		// the drift ends, so the final distance can be read.
		bool showDriftLabel = Motorcycle_Controller.playerCar != null && Motorcycle_Controller.playerCar.drifting && RaceManager.currentRace != null;
		if (showDriftLabel)
		{
			lastDriftTime = Time.time;
		}
		bool showHoldLabel = (Time.time < lastDriftTime + 2f) && !doHide && RaceManager.currentRace != null;
		if (showDriftLabel || showHoldLabel)
		{
			if (showHoldLabel && !lastDriftLabel)
			{   //should happen as soon as the label comes on screen
				// The label starts off-screen at anchor 1.4 and slides in toward 0.64. When
				// drifting stops, the target becomes -0.5, so the label slides away past the left
				// edge.
				driftTarget = 0.64f;
				driftActual = 1.4f;
			}
			if (showDriftLabel && !lastDrifting)
			{                //should happen as soon as we start drifting
				lastDriftPos = Motorcycle_Controller.playerCar.body.position;
				totalDriftLength = 0f;
				driftTarget = 0.64f;
			}
			else if (!showDriftLabel && lastDrifting)
			{          //should happen as soon as we stop drifting      
				driftTarget = -0.5f;
			}
			if (showDriftLabel || showHoldLabel)
			{                     //do evertythiung
				if (showDriftLabel)
				{
					Vector3 currentPos = Motorcycle_Controller.playerCar.body.position;
					float dist = (currentPos - lastDriftPos).magnitude;
					totalDriftLength += dist;

					// Distance is added up frame by frame along the path driven, not measured in a
					// straight line from the start.
					lastDriftPos = Motorcycle_Controller.playerCar.body.position;             //last drift pos always matches the car, so we can just accumulate position
				}

				if (showHoldLabel)
				{
					driftLabel.text = "DRIFT: " + TT.formatDistance(totalDriftLength);
				}
				float speed = driftSpeed;

				// Within 0.14 of the target, the slide switches to crawlSpeed during a drift so
				// the label stays close to its resting spot.
				if (Mathf.Abs(driftTarget - driftActual) < 0.14f && showDriftLabel)
				{    //this makes the drift label linger around a bit longer. Only apply it when we're drifting, not when we're chaining from beginning to end
					speed = crawlSpeed;
				}

				// Each frame the label moves a fraction of the remaining gap, so it eases in. If
				// deltaTime * speed is 1 or more, it lands on the target or overshoots it.
				driftActual += (driftTarget - driftActual) * Time.deltaTime * speed;
				// This keeps the frame ticker doing full updates for 20 frames while the label is
				// moving.
				FrameTicker.fullUpdateFrames = 20;
				driftLabel.leftAnchor.Set(driftActual, driftLabel.leftAnchor.absolute);
				driftLabel.UpdateAnchors();
			}

			// A drift of zero length never shows the label.
			if (totalDriftLength == 0f)
			{
				showHoldLabel = false;
			}
			if (driftLabel.gameObject.activeSelf != showHoldLabel)
			{   //if the drift label should be hidden, hide it only. Otherwise just leave it and let the driftactual value take care of it
				driftLabel.gameObject.SetActive(showHoldLabel);
			}

			lastDrifting = showDriftLabel;
			lastDriftLabel = showHoldLabel;
		}
		else
		{
			if (driftLabel.gameObject.activeSelf)
			{
				driftLabel.gameObject.SetActive(false);
			}
			lastDrifting = false;
			lastDriftLabel = false;
		}

		bool showBoostGauge = true;

		if (RaceManager.lastRace != null && !RaceManager.midRace)
		{
			showBoostGauge = false;
		}
		if (Motorcycle_Controller.playerCar == null)
		{
			showBoostGauge = false;
		}

		if (showBoostGauge)
		{
			// The boost value is mapped from 0..1 to 0.1..1, so an empty tank still shows a
			// sliver. For example, boostFuel 0.5 gives a fill of 0.55.
			float target = Motorcycle_Controller.playerCar.boostFuel * 0.9f + 0.1f;

			float curAmount = fuelSpriteReal.fillAmount;
			float backAmount = fuelSpriteBack.fillAmount;
			curAmount += (target - curAmount) * Time.unscaledDeltaTime;

			// After fuel is spent, the back bar stays at the old level for one second, then
			// catches up to the front bar and fades out. This shows how much was just used.
			if (Time.time > fuelConsumptionTime)
			{
				backAmount += (target - backAmount) * Time.unscaledDeltaTime;
				float backAlpha = fuelSpriteBack.alpha;
				float targAlpha = 0f;
				backAlpha += (targAlpha - backAlpha) * Time.unscaledDeltaTime;
				if (fuelSpriteBack.alpha != backAlpha)
				{
					fuelSpriteBack.alpha = backAlpha;
				}
			}
			else
			{
				if (fuelSpriteBack.alpha != 1f)
				{
					fuelSpriteBack.alpha = 1f;
				}
			}

			if (!fuelSpriteBG.gameObject.activeSelf)
			{           //make sure this is always on before we alpha it out
				fuelSpriteBG.gameObject.SetActive(true);
			}
			if (fuelSpriteReal.fillAmount != curAmount)
			{
				fuelSpriteReal.fillAmount = curAmount;
			}
			if (fuelSpriteBack.fillAmount != backAmount)
			{
				fuelSpriteBack.fillAmount = backAmount;
			}

			//then rotate the background based on the user's tilt
			if (CarMain.accelerometerControls && TiltQuat.self != null)
			{
				// With tilt controls on, the gauge turns with the tilt, up to 30 degrees for each
				// unit of weightedXPos.
				fuelSpriteBG.transform.localEulerAngles = new Vector3(0f, 0f, (TiltQuat.self.weightedXPos * 30f));
			}
		}

		//now set it if we're supposed to
		if (fuelSpriteBG.gameObject.activeSelf != !doHide)
		{   //if our fuelsprite actiuve state is off, disable it
			fuelSpriteBG.gameObject.SetActive(!doHide);
		}

		if (!RaceManager.midRace || forceTickVar)
		{
			if (MissionManager.lastMission != null)
			{
				float timeLeft = 0;
				if (Moo_Eval.doingEval)
				{
					timeLeft = MissionManager.lastMission.preFinishTime();
				}
				else
				{
					timeLeft = MissionManager.lastMission.getTimeLeft();
				}
				string timeString = "Time: ";
				string targString = TT.formatTime(timeLeft);
				// Time colour: blue above 20 s, green above 10 s, yellow above 5 s, red at 5 s or
				// less.
				if(timeLeft > 20){
					timeString += TT.blue(targString);
				}else if(timeLeft > 10){
					timeString += TT.green(targString);
				}else if(timeLeft > 5){
					timeString += TT.yellow(targString);
				}else{
					timeString += TT.red(targString);
				}
				lbl_LEFT.text = timeString;

				if(!lbl_LEFT.gameObject.activeSelf){
					lbl_LEFT.gameObject.SetActive(true);
				}
			}

			bool shouldShowCollectables = Screen_Manager.loadInFrames == -1 && MissionManager.currentMission == null && RaceManager.currentRace == null;

			if (shouldShowCollectables)
			{
				int totalScore = CollectableManager.getMaxCache(0);
				int currentScore = CollectableManager.getCollCache(0);
				lastTotalScore = -1f;      //this makes it so that this has to update, so that when the value display happens we don't go left

				// stat_distance is floored and then divided by 1000, so it is shown in km.
				float distVal = Mathf.FloorToInt(CheevieManager.stat_distance);
				string distString = TT.white(TT.newFormatDistance(distVal / 1000f) + " km");
				bool shouldUpdateNos = currentScore != lastNosCount || lbl_LEFT.text != distString || !doneNosLabel || forceTickVar || CollectableManager.doProcessChanges;
				bool shouldShowNos = !doHide;
				if (shouldUpdateNos && lbl_RIGHT != null)
				{                                          //if we have the left/right labels
					// While a flash message is still timing, the labels are not hidden or shown
					// here, so the message's layout stays as it is.
					if (currentTime <= 0f && lbl_RIGHT.gameObject.activeSelf != shouldShowNos)
					{        //if a flash message isn't supposed to be shown
						lbl_RIGHT.gameObject.SetActive(shouldShowNos);
					}
					if (lbl_RIGHT.gameObject.activeSelf)
					{
						lbl_RIGHT.text = currentScore + TT.blue("/") + totalScore;
					}

				}
				if (shouldUpdateNos)
				{
					if (currentTime <= 0f && lbl_LEFT.gameObject.activeSelf != shouldShowNos)
					{       //if a flash message isn't supposed to be shown
						lbl_LEFT.gameObject.SetActive(shouldShowNos);
					}
					if (lbl_LEFT.gameObject.activeSelf)
					{
						lbl_LEFT.text = distString;
					}
				}
				doneNosLabel = true;
			}
			else if (MissionManager.currentMission == null && !RaceManager.midRace)
			{
				if (lbl_RIGHT.gameObject.activeSelf)
				{
					lbl_RIGHT.gameObject.SetActive(false);
				}
				if (lbl_LEFT.gameObject.activeSelf)
				{
					lbl_LEFT.gameObject.SetActive(false);
				}
			}
			if (MissionManager.currentMission != null && !MissionManager.currentMission.chaseMode)
			{          //show the pickup-stars
				int currentTotalScore = MissionManager.currentMission.playerScore + MissionManager.currentMission.enemyScore;
				if (currentTotalScore != lastTotalScore)
				{
					int maxMissions = MissionManager.currentMission.pickup_locations.Length;
					lbl_RIGHT.text = TT.realBlue("YOU: ") + MissionManager.currentMission.playerScore + TT.blue("/") + maxMissions + "\n"
						+ MissionHandler.otherTeamName + TT.red(": ") + MissionManager.currentMission.enemyScore + TT.blue("/") + maxMissions;

					if (!lbl_RIGHT.gameObject.activeSelf && Screen_Manager.currentlyStunt)
					{
						lbl_RIGHT.gameObject.SetActive(true);
					}
				}
				lastTotalScore = currentTotalScore;
				doneNosLabel = false;
			}

			// The stored position only advances while play is running normally, and is always
			// taken on the first frame.
			bool shouldLock = Moo_Eval.doingEval || Moo_MissionStart.doingIntro || !StateManager.shouldThingsTick;
			if (firstFrame || !shouldLock)
			{              //force it true on first frame
				lastPos = playerPos;
				firstFrame = false;
			}
		}
	}
	/// <summary>
	/// The unlock flag is set before flashing, so only these unlock messages get through until it
	/// is cleared.
	/// </summary>
	private void flashUnlock(int inVal)
	{
		showingUnlock = true;
		flash(string.Empty, false, true);
		flash(TT.white("Vehicle unlocked!"), false, true);
		flash(TT.blue("Tap") + TT.white(" to play!"), false, true);
		//EW - Hardcoded sequence of flashes.
	}
	public static void tryCar(int inCar, bool continueAnyway = false)
	{
		if (VehicleManager.isVehicleUnlocked(inCar) || continueAnyway)
		{
			VehicleManager.selectedVehicle = inCar;
			Screen_Manager.Instance.ShowHud(true);
			GoogleAnalytics.Instance.LogEvent("Vechile:", "Player chose car " + inCar, string.Empty, 0);
			GameManager.Instance.delayInterstitial();
		}
		else
		{
			if (self != null)
			{
				// The current message timer is cleared first, so the "LOCKED!" message gets a full
				// display time.
				self.currentTime = 0f;
			}
			GoogleAnalytics.Instance.LogEvent("Vechile:", "Player chose LOCKED car " + inCar, string.Empty, 0);
			flash(string.Empty);
			flash(TT.red("LOCKED!"));
		}
	}
	public static void stopFlashing()
	{
		if (self == null)
		{
			return;
		}
		// Rather than hiding the lines at once, the message timer is cut to 0.28 s, so the lines
		// clear on a later UpdateUI when the timer runs out.
		self.currentTime = 0.28f;
		forceTick = true;
	}
	public void doFlash(string inString, bool init = false, bool isUnlock = false)
	{
		if (showingUnlock && !isUnlock)
		{
			return;
		}
		// The three lines scroll: the new text goes to line 1, the old line 1 moves to line 2, and
		// the old line 2 moves to line 3 and is faded with TT.alpha.
		string3 = TT.alpha(string2);
		string2 = string1;
		string1 = inString;
		line1.text = string1;
		line2.text = string2;
		line3.text = string3;
		if (!init)
		{                                      //don't alpha the labels on first show
			line1.gameObject.SetActive(true);
			line2.gameObject.SetActive(true);
			line3.gameObject.SetActive(true);
		}
		forceTick = true;
		FrameTicker.fullUpdateFrames = 20;

		if (!init)
		{
			currentTime = displayTime;
		}
	}
	public static void flash(string inString, bool init = false, bool isUnlock = false)
	{
		if (self != null)
		{
			self.doFlash(inString, init, isUnlock);
		}
		// This is cleared even when no HUD instance exists.
		lastWasFinishedMessage = false;
	}
}
