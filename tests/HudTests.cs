/*
 * Checks the HUD script across a level, from the mission screen to the result panel and back to
 * the menu. Each test loads a level through SceneTest, which also runs 0.6 s of frames, then sends
 * commands such as "Hud onCashPicked 5" or "wait 2.5". It reads back object state, saved integers
 * and the printed sound, analytics, ad and scene lines. Deadlines are checked by asserting just
 * before and just after them. Saved gives -1 for a key never written, so -1 means untouched.
 */
using UnityEngine;
using Xunit;

public class HudTests : SceneTest
{
	[Fact]
	public void MissionStartShowsTheScreenThenRunsTheTimer()
	{
		// Escape level 4 leaves its door free and shows the super move intro. The mission screen
		// sits at the origin with HUD and guards hidden, and an interstitial is already requested,
		// which MoPub.RequestInterstitialAd marks loaded at once.
		Load(4);
		Assert.Equal(RigidbodyConstraints.None, C<Rigidbody>("Level4Door").constraints);
		Assert.True(Shown("SuperMove"));
		Assert.Equal(Vector3.zero, At("MissionScreen"));
		Assert.False(Shown("HudItems") || Shown("Guard1"));
		Assert.Equal(MoPubManager.INTERSTITIAL_STATES.LOADED, MoPubManager.INTERSTITIAL_AD_STATE);
		// After continue and 2.5 s the screen is parked at Hidden and the clock reads 00:58. The
		// timer bar's clip width tracks the share of time left, about 58/60 ≈ 0.967, hence the
		// 0.95 to 0.97 range.
		Do("Hud onMissionContinuePressed", "wait 2.5");
		Assert.Equal(Hidden, At("MissionScreen"));
		Assert.True(Shown("HudItems") && Shown("Guard1"));
		Assert.Equal("00:58", Text("TimerText"));
		Assert.InRange(C<tk2dClippedSprite>("TimerBar").ClipRect.width, 0.95f, 0.97f);
	}

	[Fact]
	public void MissionStartDependsOnLevelAndMode()
	{
		// Survival on level 2 has no super move or timer panel, and 62 s pass without a loss.
		// Outside level 4, Level4Door stays frozen.
		Load(2, Constants.GAME_MODE.SURVIVAL);
		Assert.False(Shown("SuperMove") || Shown("TimePanel"));
		Do("Hud onMissionContinuePressed", "wait 62");
		Assert.DoesNotContain("PlayerLoose", Printed);
		Assert.Equal(RigidbodyConstraints.FreezeAll, C<Rigidbody>("Level4Door").constraints);
		// Level 13 frees MainControlDoors between 9.9 and 10.1 s after continue, with the jail
		// door sound.
		Load(13);
		Do("Hud onMissionContinuePressed", "wait 9.9");
		Assert.Equal(RigidbodyConstraints.FreezeAll, C<Rigidbody>("MainControlDoors").constraints);
		Do("wait 0.2");
		Assert.Equal(RigidbodyConstraints.None, C<Rigidbody>("MainControlDoors").constraints);
		Assert.Contains("sound: JailDoorSound", Printed);
	}

	[Fact]
	public void TimerRunningOutFailsTheLevel()
	{
		Load(3);
		// 61.1 s after continue the clock has run out. The level is lost, the HUD is hidden,
		// guards are overridden and time slows to 0.2 under a camera effect. Within 12 s the
		// result panel and two fail analytics events follow.
		Do("Hud onMissionContinuePressed", "wait 61.1");
		Assert.Equal("00:00", Text("TimerText"));
		Assert.Contains("sound: PlayerLoose", Printed);
		Assert.False(Shown("HudItems"));
		Assert.True(C<AIController>("Guard1").hudOverride);
		Assert.True(Shown("CameraEffect2"));
		Assert.Equal(0.2f, Time.timeScale);
		Do("wait 12");
		Assert.True(Shown("LevelFailComplete"));
		Assert.Contains("analytics: Mission3:Fail", Printed);
		Assert.Contains("analytics: Fail Prison:LevelFail:Level3 0", Printed);
	}

	[Fact]
	public void PickupsAddCashHealthAndTime()
	{
		Load(3);
		// Cash adds up, 5 + 7 = 12. The 10 s pickup lifts the clock so that 1.1 s later it shows
		// 01:09.
		Do("Hud onMissionContinuePressed", "Hud onCashPicked 5", "Hud onCashPicked 7", "Hud onTimePicked 10", "wait 1.1");
		Assert.Equal("12", Text("Cash"));
		Assert.Equal("01:09", Text("TimerText"));
		var player = C<HealthController>("Player");
		// The health bar shows the missing share: 50 + 20 = 70 of 100, so the bar reads 1 − 0.7 =
		// 0.3.
		player.health = 50;
		Do("Hud onHealthPicked 20");
		Assert.Equal(70, player.health);
		Assert.Equal(0.3f, C<tk2dUIProgressBar>("HealthBar").Value, 3);
		// A health pickup leaves a dead player at 0 and never lifts health past 100.
		player.health = 0;
		Do("Hud onHealthPicked 20");
		Assert.Equal(0, player.health);
		player.health = 100;
		Do("Hud onHealthPicked 20");
		Assert.Equal(100, player.health);
	}

	[Fact]
	public void PlayerHitLowersTheBarAndEndsTheGameAtZero()
	{
		Load(3);
		// A hit leaving 40 of 100 sets the bar to 0.6 without ending the game.
		Do("Hud onMissionContinuePressed", "Hud onPlayerHit 40 100");
		Assert.Equal(0.6f, C<tk2dUIProgressBar>("HealthBar").Value, 3);
		Assert.DoesNotContain("PlayerLoose", Printed);
		// Splitting on the sound gives two parts only if it printed once. The hit to zero loses
		// the level, and the clock running out afterwards must not lose it again.
		Do("Hud onPlayerHit 0 100", "wait 65");
		Assert.Equal(2, Printed.Split("sound: PlayerLoose").Length);
	}

	[Fact]
	public void SurvivalBestIsRaisedOnlyWhenBeaten()
	{
		// Each survival death saves its kill count as the last one, while the best count is set by
		// 7 and kept when 3 follows.
		Load(3, Constants.GAME_MODE.SURVIVAL);
		Constants.lastSurvKilled = 7;
		Do("Hud onPlayerHit 0 100");
		Constants.lastSurvKilled = 3;
		Do("Hud onPlayerHit 0 100");
		Assert.Equal(3, Saved("SurvLast"));
		Assert.Equal(7, Saved("SurvivalMax"));
	}

	[Fact]
	public void PauseWorksOnlyAfterTheMissionStarted()
	{
		Load(3);
		// Pausing before continue is ignored: time runs on and no panel shows.
		Do("Hud OnPausePressed");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Shown("PausePanel"));
		Do("Hud onMissionContinuePressed", "Hud OnPausePressed");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Shown("PausePanel"));
		Assert.False(Shown("HudItems"));
		// EquipPanel is put on screen so the test can see resume send it back to Hidden.
		O("EquipPanel").transform.localPosition = Vector3.zero;
		Do("Hud OnResumePressed", "wait 0.6");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Shown("HudItems"));
		Assert.False(Shown("PausePanel"));
		Assert.Equal(Hidden, At("EquipPanel"));
		Do("Hud onBackPause");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Shown("PausePanel"));
		Assert.False(Shown("FireButtons"));
	}

	[Fact]
	public void LevelCompleteSavesProgressThenShowsLevelUpAndRateUs()
	{
		// Completing escape level 3 unlocks level 4 and saves cash from 100 to 115, more than the
		// 5 picked.
		Load(3, Constants.GAME_MODE.ESCAPE, "pref EscapeLevel 3", "pref PlayerCash 100", "pref XP_LEVEL 3", "pref Energy 2");
		Do("Hud onMissionContinuePressed", "Hud onCashPicked 5", "Hud lvlComplete true");
		Assert.Equal(4, Saved("EscapeLevel"));
		Assert.Equal(0, Saved("LevelStars3"));
		Assert.Equal(115, Saved("PlayerCash"));
		Assert.Contains("sound: PlayerWin", Printed);
		Assert.Contains("analytics: Complete Prison:LevelComplete:Level3 0", Printed);
		// By 1.1 s the player, weapon and guards are stopped, but the result panel only appears
		// before 7.1 s.
		Do("wait 1.1");
		Assert.False(C<CharacterController>("Player").enabled);
		Assert.True(C<Rigidbody>("Weapon").isKinematic);
		Assert.False(Shown("Guard1"));
		Assert.False(Shown("LevelFailComplete"));
		Do("wait 6");
		Assert.True(Shown("LevelFailComplete"));
		// At XP level 3 a level-up panel shows and the saved energy goes from 2 to 5.
		Assert.Equal("3", Text("LevelUpValue"));
		Assert.Equal(Vector3.zero, At("LevelUp"));
		Assert.Equal(5, Saved("Energy"));
		Assert.Equal(Vector3.zero, At("RateUs"));
		// "Later" hides the panel and leaves HasRatedUs unwritten, while "yes" opens an https page
		// and saves 1.
		Do("Hud RateUsLATER", "Hud OnLevelUpContinuePressed", "wait 0.6");
		Assert.Equal(Hidden, At("RateUs"));
		Assert.Equal(Hidden, At("LevelUp"));
		Assert.Equal(-1, Saved("HasRatedUs"));
		Do("Hud RateUsYES");
		Assert.Contains("open page: https://", Printed);
		Assert.Equal(1, Saved("HasRatedUs"));
	}

	[Fact]
	public void LevelCompleteRules()
	{
		// A replayed level unlocks nothing; without a camera effect the result shows after 2 s;
		// the rate us panel is only for levels 3, 5 and 7, and only until answered.
		Load(3, Constants.GAME_MODE.ESCAPE, "pref EscapeLevel 5", "pref XP_LEVEL 4");
		// With no camera effect the result panel shows between 1.9 and 2.7 s.
		C<HudScript>("Hud").cameraEffect = null;
		Do("Hud lvlComplete true", "wait 1.9");
		Assert.False(Shown("LevelFailComplete"));
		Do("wait 0.8");
		Assert.True(Shown("LevelFailComplete"));
		Assert.Equal(5, Saved("EscapeLevel"));
		Assert.Equal(Vector3.zero, At("LevelUp"));
		Assert.Equal(Hidden, At("RateUs"));
		Load(3, Constants.GAME_MODE.ESCAPE, "pref XP_LEVEL 5");
		C<HudScript>("Hud").cameraEffect = null;
		// After answering no, the rate us panel stays hidden while level-up still shows.
		Do("Hud RateUsNO", "Hud lvlComplete true", "wait 2.7");
		Assert.Equal(Vector3.zero, At("LevelUp"));
		Assert.Equal(Hidden, At("RateUs"));
		// Riot completion advances RiotLevel only and leaves EscapeLevel unwritten.
		Load(3, Constants.GAME_MODE.RIOT, "pref RiotLevel 3");
		Do("Hud lvlComplete true");
		Assert.Equal(4, Saved("RiotLevel"));
		Assert.Equal(-1, Saved("EscapeLevel"));
	}

	[Fact]
	public void MenuAndNextLeaveTheLevel()
	{
		Load(3, Constants.GAME_MODE.RIOT);
		Constants.retryWithPromoTank = true;
		C<AudioSource>("BackGroundMusic").volume = 0;
		// Menu restores the music to 0.69, resets the mode to escape, shows an interstitial,
		// records promo play and clears the retry flag.
		Do("Hud OnMenuPressed");
		Assert.Equal(0.69f, C<AudioSource>("BackGroundMusic").volume);
		Assert.Equal(Constants.GAME_MODE.ESCAPE, Constants.SelectedGameMode);
		Assert.Contains("interstitial ad shown", Printed);
		Assert.Contains("load scene: Menu", Printed);
		Assert.True(Constants.hasPlayedWithPromo);
		Assert.False(Constants.retryWithPromoTank);
		Load(3);
		// OnNextPressed is set between 0.9 and 1.1 s after next.
		Do("Hud onNextPressed", "wait 0.9");
		Assert.False(Constants.OnNextPressed);
		Do("wait 0.2");
		Assert.True(Constants.OnNextPressed);
		Assert.Contains("analytics: MissionComplete:Continue", Printed);
	}

	[Fact]
	public void RetrySpendsEnergyOrGoesToTheMenu()
	{
		Load(3, Constants.GAME_MODE.RIOT);
		// Retry spends one energy, saving 4 here, and reloads through the hint scene.
		Do("Hud onRetryPressed");
		Assert.Equal(4, Saved("Energy"));
		Assert.Contains("load scene: hintMode", Printed);
		// With 1 energy the first retry reloads the level; the second finds 0 and goes to the menu
		// instead.
		Load(3, Constants.GAME_MODE.ESCAPE, "pref Energy 1");
		Do("Hud onRetryPressed");
		Assert.Contains("load scene: office environment", Printed);
		Assert.DoesNotContain("load scene: Menu", Printed);
		Do("Hud onRetryPressed");
		Assert.Equal(0, Saved("Energy"));
		Assert.Contains("load scene: Menu", Printed);
	}

	[Fact]
	public void ReviveNeedsALoadedInterstitial()
	{
		Load(3);
		// A hit to zero and 12 s bring up the fail panel. After ShowMopub the revive is refused
		// and the rewarded-ad failure is logged.
		Do("Hud onMissionContinuePressed", "Hud onPlayerHit 0 100", "wait 12");
		AdManager.ShowMopub();
		Do("Hud OnRevivePressed");
		Assert.True(Shown("LevelFailComplete"));
		Assert.Contains("analytics: UnityAds:UnabletoDisplayRewardedAd", Printed);
		// With an interstitial loaded, revive restores 100 health (bar 0) and hands the HUD,
		// guards and control back.
		AdManager.LoadMopub();
		C<HealthController>("Player").health = 0;
		Do("Hud OnRevivePressed");
		Assert.Equal(100, C<HealthController>("Player").health);
		Assert.Equal(0, C<tk2dUIProgressBar>("HealthBar").Value);
		Assert.False(Shown("LevelFailComplete"));
		Assert.True(Shown("HudItems"));
		Assert.False(C<AIController>("Guard1").hudOverride);
		Assert.True(C<Controller3DExample>("Player").enabled);
		// The body flickers for a while and the clock restarts at 05:00. By 10.2 s the body and
		// controller are back and a new interstitial is loaded.
		Do("wait 0.2");
		Assert.False(C<SkinnedMeshRenderer>("PlayerBody").enabled);
		Do("wait 1");
		Assert.Equal("05:00", Text("TimerText"));
		Assert.NotEqual(MoPubManager.INTERSTITIAL_STATES.LOADED, MoPubManager.INTERSTITIAL_AD_STATE);
		Do("wait 9");
		Assert.True(C<SkinnedMeshRenderer>("PlayerBody").enabled);
		Assert.True(C<CharacterController>("Player").enabled);
		Assert.Equal(MoPubManager.INTERSTITIAL_STATES.LOADED, MoPubManager.INTERSTITIAL_AD_STATE);
		// Advertisement.Show reports Failed at once, so the revive ad prints its error.
		Do("Hud ShowReviveAd");
		Assert.Contains("error: Video failed to show.", Printed);
	}

	[Fact]
	public void MissionTextAndVoice()
	{
		Load(3);
		Do("Hud setMissionDetailText Escape", "Hud playfollowme");
		Assert.Equal("Escape", Text("MissionText"));
		Assert.Equal("Night  3", Text("MissionNight"));
		Assert.Contains("sound: FollowMe", Printed);
	}
}
