/*
 * Drives the in-level heads-up display and the level's end states: the mission-start screen, a
 * one-second countdown with a draining clip bar, cash and health readouts, pause and resume, and
 * the fail, win, retry, revive and return-to-menu flows. OnEnable resets shared Constants flags
 * and subscribes gameOver to the player's game-over event. onMissionContinuePressed then shows the
 * HUD, enables enemies and starts both timer coroutines, keeping their handles so gameOver and
 * OnRevivePressed can stop or restart them. A level ends through gameOver, which plays a camera
 * effect and the fail panel, or through lvlComplete, which banks cash, advances saved progress and
 * shows the complete panel. Much of the state is shared through static Constants and
 * PreferenceManager values.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using GameAnalyticsSDK;
using UnityEngine.Advertisements;

/// <summary>
/// Scene controller whose methods use many inspector references, such as panels, text meshes, audio
/// sources, the player and the spawn manager, mostly without null checks.
/// </summary>
public class HudScript : MonoBehaviour {
	private bool reviveloadflag = false;
	public SkinnedMeshRenderer person_body_mesh;

	/// <summary>
	/// Set by onMissionContinuePressed. Until then OnPausePressed does nothing, and OnResumePressed
	/// leaves the HUD hidden.
	/// </summary>
	public bool missionStarted = false;
	public GameObject PropPositions;
	public AudioSource FollowMe;
	public static event Action OnRefillBtnPressed;
	public GameObject cameraEffect;
	public GameObject cameraEffect2;
	public tk2dCamera hudCamera;
	public tk2dClippedSprite TimerSprite;
	public TextMesh timerText;
	public AudioSource playerWin;
	public AudioSource playerLoose;
	public AudioSource BGMusic;
	public GameObject KickButton;
	public GameObject SuperMove;
	public tk2dUIProgressBar healthBar;
	public GameObject timepanel; 
	public GameObject player;

	public TextMesh txtCash;
	public TextMesh txtCoin;
	public TextMesh txtLvl;
	
	public TextMesh txtEnemyCount;
	public TextMesh txtEscapeCount;

	public TextMesh missionDetail;
	public TextMesh missionDetail1;
	
	public GameObject HealthBar;
	public GameObject PowerBar;
		
	public tk2dSprite hBarSprite;

	public GameObject levelFailComplete;

	public GameObject hudItems;
	public GameObject gameItems;

	public GameObject pausePanel;
	
	/// <summary>
	/// Seconds left in the countdown. startTimer lowers it once per second, onTimePicked adds to
	/// it, and OnRevivePressed sets it to 300.
	/// </summary>
	private int TimeToComplete_Timer;



	/// <summary>
	/// i_timerBar is the fraction of the timer bar still shown, from 1 down to 0. rate is the
	/// fraction drained per second of scaled time, and TimerProgress subtracts deltaTime * rate
	/// each frame.
	/// </summary>
	private float currentPower;
	private float rate;
	private float i_timerBar;

	/// <summary>
	/// Handles to the two timer coroutines, kept so gameOver and OnRevivePressed can stop them
	/// before a restart.
	/// </summary>
	private Coroutine timerRoutine;
	private Coroutine timerProgressRoutine;

	public AudioSource plusBtnSound;
	public StickManSpawnManager spawnManager;

	/// <summary>
	/// Cash gathered in this level only. It is shown in txtCash and added to the saved total by
	/// lvlComplete, together with the values of any CashBonus objects left in the scene.
	/// </summary>
	int collectedCash;
	
	public AnimateTweenUsingPositionArray RateUs;
	public AnimateTweenUsingPositionArray LevelUp;
	public AnimateTweenUsingPositionArray MissionScreen;
	public AnimateTweenUsingPositionArray EquipPanel;
	public TextMesh levelUpScreenVal;
	public AudioSource levelUpSound;
	public bool GameCompleteEarned;

	/// <summary>
	/// Set when either end sequence starts. Nothing here clears it, so it stays true until the
	/// scene reloads.
	/// </summary>
	private bool levelOver = false;

	public void setLevelOver(){
		levelOver = true;
	}

	public bool getLevelOver(){
		return levelOver;
	}


	/// <summary>
	/// Starting countdown length in seconds. startTimer and TimerProgress both read it, so the text
	/// and the bar start in step.
	/// </summary>
	public int timeToComplete = 60;
	public GameObject fistbutton;
	public GameObject GunBuuton;
	
	void OnEnable() {
		// Static values persist across scene loads, so the pause flag and the per-level counters
		// are reset here on each enable.
		Constants.IsGamePause = false;
	
		if (Constants.Selected_Level == 4) {
			UnlockLevel4doors();
		}

		// The SuperMove button appears only from level 3 onward.
		if(Constants.Selected_Level >= 3){
			SuperMove.SetActive(true);
		}else{
			SuperMove.SetActive(false);
		}
		
		//for status of time for time mode;
		if (Constants.SelectedGameMode == Constants.GAME_MODE.SURVIVAL) {
			timepanel.SetActive(false);
		}

		if(Constants.SelectedGameMode == Constants.GAME_MODE.RIOT){
		}

		// Subscribed here and removed in OnDisable, so the static event does not call a disabled
		// HUD.
		PlayerScript.OnGameOver += gameOver;
		Constants.cashcollected = 0;
		Constants.lastSurvKilled = 0;
		// Starts true at each enable. The timer's expiry check depends on this value being reset.
		Constants.isGameOver = true;
	}

	/// <summary>
	/// Unlocks the level4doors.
	/// </summary>
	private void UnlockLevel4doors(){
		// Frees every Rigidbody tagged Level4Door so physics can move the doors. Each tagged
		// object must carry a Rigidbody.
		GameObject[] list = GameObject.FindGameObjectsWithTag( "Level4Door");
		foreach( GameObject disabledObj in list){ 
			disabledObj.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
		}
	}

	// unsubscribe from the player script game over event
	void OnDisable() {
		PlayerScript.OnGameOver -= gameOver;
	}
	// updates the Gold details
	void Start () {
		// Requests an interstitial ad early, so one may be ready for showAd or for the revive
		// check.
		AdManager.LoadMopub();
		UpdateCash ();
		hudItems.SetActive(false);
		// Shows the mission screen at position 0 and keeps the HUD hidden until
		// onMissionContinuePressed moves the screen to position 1.
		MissionScreen.MoveToPostion(0,false,0f);
	}
	/**
	 * responsible for adding gold on pickup
	 * */
	public void onCashPicked(int val){
		// Adds to both the level total and the static Constants.cashcollected, which OnEnable
		// resets to zero for each level.
		collectedCash += val;
		Constants.cashcollected += val;
		UpdateCash ();
	}

	/**
	 * responsible for displaying health on the health bar.
	 * */
	public void onHealthPicked(int val){
			HealthController playerHealthController = GameObject.FindGameObjectWithTag (Constants.TANK3D_TAG_PLAYER).GetComponent<HealthController> ();
			// A dead player (health 0) or one already at TotalHealth gets no heal, but the bar is
			// still refreshed.
			if (playerHealthController.health != 0 && playerHealthController.health < playerHealthController.TotalHealth) {
				playerHealthController.health += val;
			}
			updateHealthBar (playerHealthController.health / playerHealthController.TotalHealth);
	}
	/**
	 * responsible for adding time to the timer.
	 * */
	public void onTimePicked(int val){
		TimeToComplete_Timer += val;
		// Recomputes the drain rate so the bar's current width lasts for the time left. Example:
		// with 20 seconds left and the bar at 0.4, a pickup of 10 gives 30 and a rate of 0.4/30.
		rate = i_timerBar / TimeToComplete_Timer;
	}
	/**
	 * updates the health bar when the player is hit.
	 * */
	public void onPlayerHit(float health, float MaxHealth){
		// Health 30 of 100 passes 0.3 to updateHealthBar. At zero or below, the fail sequence
		// starts. In survival mode, this run's kill count is saved as the last score and also as
		// the best score if it is higher.
		updateHealthBar (health / MaxHealth);
		if (health <= 0) {
			gameOver();
			if(Constants.SelectedGameMode == Constants.GAME_MODE.SURVIVAL){
				PreferenceManager.setSurvLast(Constants.lastSurvKilled);
				if(PreferenceManager.getSurvLast() > PreferenceManager.getSurvivalMax()){
					PreferenceManager.setSurvivalMax(PreferenceManager.getSurvLast());
				}
			}
		}
	}
	/**
	 * updates the time mode timer.
	 * */
	IEnumerator startTimer(){
		// Counts whole seconds: with timeToComplete at 75, the text first reads 01:15. The loop
		// also shows 00:00 and waits once more, so the routine lasts one second longer than the
		// start value.
		TimeToComplete_Timer = timeToComplete;
		while(TimeToComplete_Timer >= 0){
			int mins = TimeToComplete_Timer / 60;
			int secs = TimeToComplete_Timer % 60;
			timerText.text = mins.ToString("00") + ":" + secs.ToString("00");
			TimeToComplete_Timer--;
			yield return new WaitForSeconds(1);
		}
		// isGameOver is set false only by a level win, so a timer that runs out after a win does
		// not trigger the fail sequence. Survival has no time limit.
		if(Constants.isGameOver && Constants.SelectedGameMode != Constants.GAME_MODE.SURVIVAL){
			gameOver ();
		}
	}

	IEnumerator TimerProgress(){
		// With timeToComplete at 60, the bar loses 1/60 of its width per scaled second and empties
		// in about 60 seconds. Lowering Time.timeScale in the camera effects also slows it.
		rate = 1f / timeToComplete;
		i_timerBar = 1f;
		while(i_timerBar > 0){
			i_timerBar -= (Time.deltaTime * rate);
			// The clip width equals the remaining fraction. On the last frame it can dip slightly
			// below 0.
			TimerSprite.ClipRect = new Rect(0, 0, i_timerBar, 1);
			yield return 0;
		}
	}

	public void updateHUD(){
	}
	/// <summary>
	/// Responsible for pausing the game.
	/// </summary>
	public void OnPausePressed(){
		// Pausing is ignored before the mission starts.
		if (missionStarted) {
			Constants.IsGamePause = true;
			hudItems.SetActive(false);
			pausePanel.SetActive (true);
			Methods.pauseGame();
		}
	}
	/// <summary>
	/// Responsible for curtailing the game pause.
	/// </summary>
	public void OnResumePressed(){
		Constants.IsGamePause = false;
		// The HUD comes back only if the mission had begun, so resuming before that keeps the
		// mission screen in place.
		if(missionStarted){
			hudItems.SetActive(true);
		}
		if(pausePanel != null)
			pausePanel.SetActive (false);
		if(EquipPanel != null)
			EquipPanel.MoveToPostion(1,false,0f);
		Methods.resumeGame ();
	}

	/// <summary> 
	/// Responsible for returning to the menu.
	/// </summary>
	public void OnMenuPressed(){
		GameObject.FindGameObjectWithTag("BackGroundMusic").GetComponent<AudioSource>().volume = 0.69f;
		// The mode falls back to ESCAPE before the scene change, so the menu always receives
		// escape mode after a return, including the route through onNextPressedRoutine.
		Constants.SelectedGameMode = Constants.GAME_MODE.ESCAPE;
		Methods.resumeGame ();
		StartCoroutine ("onMenuPressedRoutine");
	}
	
	/// <summary> 
	/// Coroutine responsible for loading the menu.
	/// </summary>
	IEnumerator onMenuPressedRoutine(){
		// Only an exit made while the pause flag is set is logged.
		if (Constants.IsGamePause) {
			GAManager.Instance.LogDesignEvent( "Mission" + Constants.Selected_Level + ":BackFromPauseMenuLog" );
		}
		showAd ();
		// A promo-tank retry is used up here: the flag is cleared and hasPlayedWithPromo is set
		// before the menu loads.
		if(Constants.retryWithPromoTank == true){
			Constants.retryWithPromoTank = false;
			Constants.hasPlayedWithPromo = true;
			Application.LoadLevel ("Menu");
			yield break;
		}
		Application.LoadLevel ("Menu");
	}
	/// <summary>
	/// Responsible for continuing after the level is completed.
	/// </summary>
	public void onNextPressed(){
		GameObject.FindGameObjectWithTag("BackGroundMusic").GetComponent<AudioSource>().volume = 0.69f;

		Methods.resumeGame ();
		StartCoroutine ("onNextPressedRoutine");
	}

	/// <summary>
	/// Coroutine responsible for continuing after the level is completed.
	/// </summary>
	IEnumerator onNextPressedRoutine(){
		showAd ();
		// After the ad call and a one-second scaled wait, the menu is told to move on through
		// Constants.OnNextPressed, and the exit goes through OnMenuPressed.
		yield return new WaitForSeconds(1);
		Constants.OnNextPressed = true;
		GAManager.Instance.LogDesignEvent( "MissionComplete:Continue" );
		OnMenuPressed ();
	}

	private void showAd(){
		AdManager.ShowMopub ();
	}

	// updates the cash text
	void UpdateCash(){
		Methods.UpdateText(txtCash, collectedCash.ToString () );
	}

	/// <summary>
	/// Updates the  player health water live on hit
	/// </summary>
	/// <param name="hp">Hp Current Player hp from max 1 </param>
	public void updateHealthBar(float hp){
		// The bar's Value is the missing fraction: hp 0.3 shows 0.7, and full health shows 0.
		healthBar.Value = 1f - hp;
		if (hp < 0.5) {
		}
	}
	/// <summary>
	/// responsible for showing game over details
	/// </summary>
	public void gameOver(){
		// The countdown stops with the fail, so it cannot fail the level again; revive restarts it.
		if(timerRoutine != null)
			StopCoroutine(timerRoutine);
		Methods.resumeGame ();
		playerLoose.Play ();
		// Music volume is reset after 5 seconds and player control is cut after 0.5 seconds.
		Invoke ("ResumeBgMusic", 5f);
		StartCoroutine (showGameoverAfterDelay());	
		Invoke ("playermovementdisabled", 0.5f);
	}
	/// <summary>
	/// Responsible for displaying game over details after the charachter dies.
	/// </summary>
	/// <returns>The game oer after delay.</returns>
	IEnumerator showGameoverAfterDelay(){

		//@code to stop enemies moving and firing
		GameObject[] Enemies = GameObject.FindGameObjectsWithTag (Constants.TANK3D_TAG_ENEMY);
		// Each enemy gets the HUD override, is sent back to its default location, loses alert and
		// has its attack ended. Every object with the enemy tag must carry an AIController.
		foreach(GameObject Enemy in Enemies){
			Enemy.GetComponent<AIController> ().hudOverride = true;
			Enemy.GetComponent<AIController>().MoveToDefaultLocation ();
			Enemy.GetComponent<AIController> ().isAlert = false;
			Enemy.GetComponent<AIController> ().OnAttackEnd ();
		}

		setLevelOver ();
		// Marks the run as lost. showLvlCompleteAfterDelay sets the opposite value on a win.
		Constants.isGameOver = true;
		hudItems.SetActive (false);

		if (cameraEffect2 != null) {
			// The effect is unparented so it no longer follows its parent. Time runs at 0.2 speed
			// until the spin's onComplete calls resetTimeScale. The 2 second wait counts scaled
			// time, so the panel appears later than 2 real seconds.
			cameraEffect2.transform.parent = null;
			Time.timeScale = 0.2f;
			cameraEffect2.SetActive(true);
			LeanTween.rotateY(cameraEffect2, -500, 1f).onComplete += resetTimeScale;
			yield return new WaitForSeconds(2f);
		} else {
			yield return new WaitForSeconds(2f);
		}
		levelFailComplete.SetActive(true);
		
		// A fail is reported as two design events and as a progression event keyed by the level
		// number.
		GAManager.Instance.LogDesignEvent( "SplashStart:MainMenuScreen:PlayButtonMainMenu:LevelScreen:Mission"+Constants.Selected_Level+":Fail");
		GAManager.Instance.LogDesignEvent( "Mission"+Constants.Selected_Level+":Fail");
		GAManager.Instance.LogProgressionEvent( 
		    GAProgressionStatus.Fail, "Prison", "LevelFail", "Level" + Constants.Selected_Level,0
		);
	}

	private void onRetryPressed(){
		GameObject.FindGameObjectWithTag("BackGroundMusic").GetComponent<AudioSource>().volume = 0.69f;
		Methods.resumeGame ();
		StartCoroutine ("onRetryPressedRoutine");
	}

	IEnumerator onRetryPressedRoutine(){
		showAd ();
		// The promo branch mirrors onMenuPressedRoutine. Otherwise a retry costs one energy, and
		// without enough energy the player goes to the menu. RIOT mode reloads its own scene, and
		// other modes load a different one.
		if(Constants.retryWithPromoTank == true){
			Constants.retryWithPromoTank = false;
			Constants.hasPlayedWithPromo = true;
			Application.LoadLevel ("Menu");
			yield break;
		}
		if (EnergyManager.HasEnoughEnergyToPlay ()) {
			EnergyManager.UseEnergy ();
			if (Constants.SelectedGameMode == Constants.GAME_MODE.RIOT) {
				Application.LoadLevel ("hintMode");
			} else {
				Application.LoadLevel ("office environment");
			}
		} else {
			Application.LoadLevel ("Menu");
		}
	}

	/// <summary>
	/// Sets the mission detail text.
	/// </summary>
	/// <param name="txt">Text.</param>
	public void setMissionDetailText(string txt){
		Methods.UpdateText (missionDetail, txt);
		// The second line shows the level number after a fixed label.
		Methods.UpdateText (missionDetail1, "Night  " +Constants.Selected_Level);
	}

	/// <summary>
	/// Starts game.
	/// </summary>
	public void onMissionContinuePressed(){
		// The timer coroutines start here rather than in Start, so the countdown begins only after
		// the mission screen is dismissed. Level 13 also opens its jail doors 10 seconds in.
		missionStarted = true;
		MissionScreen.MoveToPostion(1, false, 0f);
		hudItems.SetActive (true);
		spawnManager.EnableEnemies ();
		if (Constants.Selected_Level == 13) {
			Invoke("OpenJailDoors", 10f);
		}
		timerProgressRoutine = StartCoroutine(TimerProgress());
		timerRoutine = StartCoroutine(startTimer());
	}
	
	public void playfollowme(){
		Methods.playSound (FollowMe);
	}

	public void playermovementdisabled(){
		// Disables movement, zeroes the Translate animator value and freezes the held weapon's
		// Rigidbody. OnRevivePressed undoes these, and Wait_Blinker later turns the
		// CharacterController back on.
		player.GetComponent<CharacterController>().enabled =false;
		player.GetComponent<Controller3DExample>().enabled=false;
		player.GetComponent<Animator>().SetFloat("Translate",0.0f);
		player.GetComponent<AttackAnimationEventReciever>().weapon.GetComponent<Rigidbody> ().isKinematic = true;
	}
	
	public void DisableAllEnemies(){
		// Deactivates every object tagged EnemyTank. lvlComplete calls it one second after the
		// win.
		GameObject[ ] disabledObjects = GameObject.FindGameObjectsWithTag("EnemyTank");
		foreach(GameObject disabledObj in disabledObjects){
			disabledObj.SetActive(false);
		}
	}

	/// <summary>
	/// Responsible for preparing the screen when the mission is get completed.
	/// </summary>
	public void lvlComplete(bool isescapelevel){
		// Saves stars from Constants.StarsEarned, which must already be set when this is called.
		PreferenceManager.setLevelStars (Constants.Selected_Level, Constants.StarsEarned);
		Invoke ("DisableAllEnemies",1f);
		
		playerWin.Play();
		Invoke ("ResumeBgMusic", 5f);
		Invoke ("playermovementdisabled", 0.5f);
				
		// CashBonus objects still in the scene are added to the payout without being picked up.
		// Each must carry a Bonus component.
		foreach(GameObject blnsObj in GameObject.FindGameObjectsWithTag("CashBonus")){
			collectedCash += blnsObj.GetComponent<Bonus>().value;
		}
		
		// Adds the level's cash to the saved balance: a saved 500 plus 120 collected gives 620.
		PreferenceManager.setPlayerCash (PreferenceManager.getPlayerCash () + collectedCash);
		GAManager.Instance.LogDesignEvent( "SplashStart:MainMenuScreen:PlayButtonMainMenu:LevelScreen:Mission"+Constants.Selected_Level+":Success");
		GAManager.Instance.LogDesignEvent( "Mission"+Constants.Selected_Level+":Success");
		GAManager.Instance.LogProgressionEvent( 
		    GAProgressionStatus.Complete, "Prison", "LevelComplete", "Level" + Constants.Selected_Level,0
		);
		
		// Progress advances only when the finished level equals the saved level. For example, with
		// escape level 4 saved, finishing level 4 saves 5, while finishing level 2 changes
		// nothing.
		if ( Constants.SelectedGameMode == Constants.GAME_MODE.ESCAPE  ) {
			if ( PreferenceManager.getEscapeLevel () == Constants.Selected_Level ) {
				PreferenceManager.setEscapeLevel (PreferenceManager.getEscapeLevel () + 1);
			}
		} else if ( Constants.SelectedGameMode == Constants.GAME_MODE.RIOT ) {
			if ( PreferenceManager.getRiotLevel () == Constants.Selected_Level ) {
				PreferenceManager.setRiotLevel (PreferenceManager.getRiotLevel () + 1);
			}
		} 
		
		StartCoroutine (showLvlCompleteAfterDelay(isescapelevel));
	}
	/// <summary>
	/// Responsible for showing level completed details.
	/// </summary>
	IEnumerator showLvlCompleteAfterDelay( bool isescapelevel ){
		setLevelOver();
		// False marks a win, so a countdown that runs out afterwards cannot start the fail
		// sequence.
		Constants.isGameOver = false;
		hudItems.SetActive (false);
		
		// With a camera effect, the panel appears at the end of a callback chain: moveLocalY,
		// SlowZoom, RotateCameraInvoker, then rotateCamera. Without it, the level-up check and the
		// panel follow a 2 second wait.
		if(cameraEffect != null){
			cameraEffect.SetActive(true);
			LeanTween.moveLocalY(cameraEffect, 1.36f, 2f).onComplete += SlowZoom;
			player.GetComponent<Animator>().SetInteger("State",20);
		} else {
			yield return new WaitForSeconds(2f);
			// The popup shows only when the saved XP level is above Constants.level and
			// Constants.level is not 0. Constants.level then catches up, so the popup shows once
			// per rise.
			if(Constants.level < PreferenceManager.getXP_LEVEL() && Constants.level != 0){
				ShowLevelUpScreen(PreferenceManager.getXP_LEVEL());
				Constants.level = PreferenceManager.getXP_LEVEL();
			}
			levelFailComplete.SetActive(true);
		}
	}

	void SlowZoom(){
		LeanTween.rotateX(cameraEffect, 11.26f, 0.5f).onComplete += RotateCameraInvoker;
	}


	void RotateCameraInvoker(){
		StartCoroutine (rotateCamera ());
	}

	IEnumerator rotateCamera(){
		// The spin runs at 0.4 speed until resetTimeScale is called, and the 1.5 second wait
		// counts scaled time.
		Time.timeScale = 0.4f;
		LeanTween.rotateY(cameraEffect, 360, 1f).onComplete += resetTimeScale;
		yield return new WaitForSeconds(1.5f);
		if(Constants.level < PreferenceManager.getXP_LEVEL() && Constants.level != 0){
			ShowLevelUpScreen(PreferenceManager.getXP_LEVEL());
			Constants.level = PreferenceManager.getXP_LEVEL();
		}
		levelFailComplete.SetActive(true);
	}

	public GameObject fireButtons;

	/// <summary>
	/// Responsible for back button pressed on pause screen .
	/// </summary>
	public void onBackPause() {
		// Unlike OnPausePressed, this works before the mission starts, does not set
		// Constants.IsGamePause, and also hides the fire buttons.
		Methods.pauseGame ();
		hudItems.SetActive(false);
		pausePanel.SetActive (true);
		fireButtons.SetActive(false);
	}

	/// <summary>
	/// Responsible for level up popup on level up continue pressed.
	/// </summary>
	void OnLevelUpContinuePressed()
	{
		// Moves the level-up popup off screen with an empty completion callback.
		LevelUp.MoveToPostion(1,false,0f,()=>
		                      {
		});
	}
	
	/// <summary>
	/// Shows the level up popup.
	/// </summary>
	void ShowLevelUpScreen (int level)
	{
		levelUpScreenVal.text = level.ToString ();
		LevelUp.MoveToPostion(0,false,0f);
		// A new level refills energy. The rating prompt appears only at levels 3, 5 and 7, and
		// only while HasRatedUs is false.
		EnergyManager.FillEnergy();
		Methods.playSound (levelUpSound);
		Invoke ("ResumeBgMusic", 5f);
		if(PreferenceManager.HasRatedUs == false)
		{
			if(level == 3 || level == 5 || level == 7)
			{
				RateUs.MoveToPostion(0,false,0f);
			}
		}

	}

	public void ResumeBgMusic() {
		 GameObject.FindGameObjectWithTag("BackGroundMusic").GetComponent<AudioSource>().volume = 0.69f;
}

	/// <summary>
	/// Yes and No both set HasRatedUs, so the prompt never appears again. Later only hides it.
	/// </summary>
	void RateUsYES()
	{
		PreferenceManager.HasRatedUs = true;
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.game");
		
	}
	
	void RateUsNO()
	{
		PreferenceManager.HasRatedUs = true;
		RateUs.MoveToPostion(1,false,0f);
	}
	
	void RateUsLATER()
	{
		RateUs.MoveToPostion(1,false,0f);
	}

	
	void OnRevivePressed()
	{
		// Revive goes ahead only when the interstitial state reports loaded; otherwise just an
		// analytics event is logged.
		if(MoPubManager.INTERSTITIAL_AD_STATE == MoPubManager.INTERSTITIAL_STATES.LOADED){
			showAd ();
			player.GetComponent<Animator>().SetTrigger("Revive");
			player.GetComponent<Animator>().SetInteger("State",0);
			// Health is set to 100 and the bar is refilled through onPlayerHit(100, 100), which
			// does not reach gameOver because health is above zero.
			player.GetComponent<HealthController>().health = 100;
			onPlayerHit(100,100);
			cameraEffect2.SetActive(false);
			levelFailComplete.SetActive(false);
			hudItems.SetActive(true);			
			player.GetComponent<AttackAnimationEventReciever>().weapon.GetComponent<Rigidbody>().isKinematic = false;
			player.GetComponent<Controller3DExample>().enabled = true;
			player.GetComponent<Controller3DExample>().isDead = false;
			// Removes the HUD override set by showGameoverAfterDelay, so enemies can act again.
			GameObject[] Enemies = GameObject.FindGameObjectsWithTag (Constants.TANK3D_TAG_ENEMY);
			foreach(GameObject Enemy in Enemies){
				Enemy.GetComponent<AIController> ().hudOverride = false;
			}
			// Wait_Blinker keeps the CharacterController off for about 5.1 seconds while the body
			// blinks.
			StartCoroutine(Wait_Blinker());
			if(timerRoutine != null)
				StopCoroutine(timerRoutine);
			timerRoutine = StartCoroutine(startTimer());
			if(timerProgressRoutine != null)
				StopCoroutine(timerProgressRoutine);
			timerProgressRoutine = StartCoroutine(TimerProgress());
			// StartCoroutine runs each routine up to its first yield, so startTimer has already
			// loaded timeToComplete and shown it. These writes then take effect from the next
			// tick: the countdown continues from 300 and the full bar drains over the same time.
			i_timerBar = 1f;
			TimeToComplete_Timer = 300;
			rate = 1f / TimeToComplete_Timer;
			// A new ad is requested 10 seconds later, so a later revive can find one loaded.
			Invoke("loadAd",10);			
		} else {
			GAManager.Instance.LogDesignEvent( "UnityAds:UnabletoDisplayRewardedAd" );
		}
	}

	void loadAd(){
		AdManager.LoadMopub();
	}

	void ShowReviveAd(){
		// Shows a Unity Ads video for zoneId. HandleShowResult only logs the outcome.
		GAManager.Instance.LogDesignEvent( "UnityAds:RewardedAdDisplayed" );
		ShowOptions options = new ShowOptions ();
		options.resultCallback = HandleShowResult;
		Advertisement.Show (zoneId,options);
	}

	public string zoneId;

	void HandleShowResult(ShowResult result){
		switch (result) {
		case ShowResult.Failed:
			Debug.LogError("Video failed to show.");
			break;
			
		case ShowResult.Skipped:
			Debug.LogWarning("Video was skipped.");
			break;
			
		case ShowResult.Finished:
			Debug.Log("Video completed. User rewarded  credits.");
			break;
		}

	}

	/// <summary>
	/// Releases every Rigidbody tagged MainControlDoors and plays the sound on the object tagged
	/// JailDoorSound.
	/// </summary>
	void OpenJailDoors(){
		GameObject[] jailDoors = GameObject.FindGameObjectsWithTag ("MainControlDoors");
		foreach (GameObject door in jailDoors) {
			door.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
		}
		GameObject.FindGameObjectWithTag ("JailDoorSound").GetComponent<AudioSource> ().Play();
	}

	IEnumerator Wait_Blinker () {
		yield return new WaitForSeconds(.1f);
		// Runs five cycles of 0.5 seconds hidden and 0.5 seconds shown.
		int counter=5;
		player.GetComponent<CharacterController>().enabled=false;
		while(counter>0) {
			Debug.Log("Wait");
			person_body_mesh.enabled=false;
			yield return new WaitForSeconds(.5f);
			person_body_mesh.enabled=true;
			yield return new WaitForSeconds(.5f);
			counter--;
		}
		player.GetComponent<CharacterController>().enabled=true;
	}

	private void resetTimeScale(){
		// Called from tween completions to undo the slowdowns set in showGameoverAfterDelay and
		// rotateCamera.
		Time.timeScale = 1;
	}
}
