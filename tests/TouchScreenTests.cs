/*
 * Plays short Gameplay runs through the TouchScreen controller. Play builds the scene and gives
 * every AudioClip field of the Cube and ms components a clip named after the field, so played
 * sounds read back as names. It also places a trigger box 30 ahead whose Hits component counts
 * what enters it. Tests feed touches through Input and step time in 0.035 s frames. They assert on
 * RamboState, the controller's GUI objects, clones found by name, hit counts and the sound logs.
 * Firing, reloading, grenades, the shield, hit effects, death and revive, obstacles and barrels
 * are each checked against timings.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The Gameplay scene of these tests: GameplayScene.Build with clips named after their fields on
/// "Cube" and "ms", and a tall target box 30 ahead that counts the triggers reaching it.
/// </summary>
public static class Play
{
	/// <summary>
	/// Frame length for the Gameplay runs. A 0.5 s Run is therefore about 14 frames, and timings
	/// are sums of these steps.
	/// </summary>
	public const float Dt = 0.035f;

	/// <summary>Gun `gun`, Rambo's first stop `stop` ahead (0: he crouches at once); Start run.</summary>
	public static TouchScreen Scene(int gun, float stop, int tutorial = 1)
	{
		// state_sung picks the gun and check_huongdan the tutorial flag. A value of 0 gives the
		// tutorial run checked below.
		RamboState.state_sung = gun;
		RamboState.check_huongdan = tutorial;
		Application.loadedLevelName = "Gameplay";
		TouchScreen t = GameplayScene.Build(Vector3.zero, new Vector3(0, 0, stop), new Vector3(0, 0, 90));
		Clips(GameObject.Find("Cube").GetComponent<Control>());
		Clips(GameObject.Find("ms").GetComponent<MusicControl>());
		GameObject target = new GameObject("target");
		// The box is 8 wide, 30 tall and centred 30 ahead, so shots aimed forward from the start
		// enter it and touches aimed well off to the side do not.
		target.AddComponent<BoxCollider>().size = new Vector3(8, 30, 1);
		target.transform.position = new Vector3(0, 1, 30);
		target.AddComponent<Hits>();
		// One frame runs before the controller is returned, so the tests can read the values Start
		// has set.
		Engine.Frame(Dt);
		return t;
	}

	public static void Clips(Component c)
	{
		// GetFields with no flags lists the public fields. Each AudioClip among them gets a clip
		// named after the field, which is what Sounds reports.
		foreach (var f in c.GetType().GetFields())
			if (f.FieldType == typeof(AudioClip))
				f.SetValue(c, new AudioClip(f.Name));
	}

	public static string Sounds(string name)
	{
		// Names of the clips played on the named object's audio, in play order, joined by single
		// spaces.
		return string.Join(" ", GameObject.Find(name).audio.played.ConvertAll(c => c.name));
	}

	public static int Hits() { return GameObject.Find("target").GetComponent<Hits>().count; }

	/// <summary>A finger put down at (x, y), held there that long, then lifted.</summary>
	public static void Hold(float x, float y, float seconds)
	{
		Touch(x, y, TouchPhase.Began);
		Engine.Frame(Dt);
		Touch(x, y, TouchPhase.Stationary);
		Engine.Run(seconds, Dt);
		Touch(x, y, TouchPhase.Ended);
		Engine.Frame(Dt);
		// Clearing the touches after the lift keeps the Ended touch from being read again on later
		// frames.
		Input.SetTouches();
	}

	public static void Touch(float x, float y, TouchPhase phase)
	{
		Input.SetTouches(new Touch { position = new Vector2(x, y), phase = phase });
	}

	public static bool On(string name) { return GameObject.Find(name) != null; }
}

public class Hits : MonoBehaviour
{
	public int count;
	/// <summary>
	/// Each trigger entry counts once, so a rocket and then its blast make two.
	/// </summary>
	void OnTriggerEnter(Collider other) { count++; }
}

public class TouchScreenTests : GameTest
{
	[Fact]
	public void StartLoadsTheGunAndGrantsTheFirstRunOnce()
	{
		// The GoogleAnalytics object records screen names, here "Level 3" followed by the gameplay
		// screen.
		new GameObject("GA").AddComponent<GoogleAnalytics>();
		RamboState.level = 3;
		RamboState.HP_RAOCHAN = 40;
		RamboState.total_bullet_sungtia = 90;
		// Gun 7 loads a 30-round clip, and its spare comes from total_bullet_sungtia (90).
		// HP_RAOCHAN becomes hp_raochan.
		TouchScreen t = Play.Scene(7, 0);
		Assert.Equal((30, 30, 90, 40f), (RamboState.bullet, RamboState.max_bullet, t.total_bullet, RamboState.hp_raochan));
		Assert.Equal(new[] { "Level 3", "Screen GamePlay" }, GoogleAnalytics.screens);
		// The first run grants and saves achievement 35 and shows its notice panel at x 200.
		Assert.Equal((1, 1), (AchievementState.achievement[35], PlayerPrefs.GetInt("stateachievement35")));
		Assert.Equal("Playing game at the first time", GameObject.Find("noidung").GetComponent<dfLabel>().Text);
		Assert.Equal(200f, GameObject.Find("bangthongbao").GetComponent<dfPanel>().RelativePosition.x);
		// Gun 7 fires every 0.25 s: two rounds in half a second.
		Engine.Run(0.5f, Play.Dt);
		Play.Hold(400, 250, 0.5f);
		Assert.Equal(28, RamboState.bullet);

		// The next run: the rocket gun, and no second grant.
		Application.LoadLevel("Gameplay");
		// The rocket gun loads 3 rounds and takes its spare of 4 from total_bullet_sung_tenlua.
		// The notice stays at x 0 because 35 was granted in the first run.
		RamboState.total_bullet_sung_tenlua = 4;
		t = Play.Scene(29, 0);
		Assert.Equal((3, 3, 4), (RamboState.bullet, RamboState.max_bullet, t.total_bullet));
		Assert.Equal(0f, GameObject.Find("bangthongbao").GetComponent<dfPanel>().RelativePosition.x);
	}

	[Fact]
	public void TutorialRunGetsAStrongFenceAndFiftyItems()
	{
		new GameObject("GA").AddComponent<GoogleAnalytics>();
		// With tutorial 0 the fence gets 1000000 health, each item 50 and gun 0 seven rounds.
		// Achievement 35 is not granted, and the level is reported as Tutorial.
		Play.Scene(0, 0, 0);
		Assert.Equal((1000000f, 50, 50, 50), (RamboState.hp_raochan, RamboState.number_grenede, RamboState.number_shield, RamboState.number_vip));
		Assert.Equal((7, 0), (RamboState.bullet, AchievementState.achievement[35]));
		Assert.Equal(new[] { "Level Tutorial", "Screen GamePlay" }, GoogleAnalytics.screens);
	}

	[Fact]
	public void CrouchedShotgunFiresThreePelletsPerRoundOncePerSecond()
	{
		// Crouched, a 1.5 s hold with gun 3 fires two rounds, one at once and one a second later,
		// with the tiengsung sound each time. Each round sends three pellets into the target,
		// giving 6 hits and leaving 6 rounds.
		Play.Scene(3, 0);
		Engine.Run(0.5f, Play.Dt);
		Play.Hold(400, 250, 1.5f);
		Engine.Run(1f, Play.Dt);
		Assert.Equal((6, 6), (RamboState.bullet, Play.Hits()));
		Assert.Equal("tiengsung tiengsung", Play.Sounds("Cube"));
		// A touch at y 100 or lower never fires; one whose ray hits nothing spends no round.
		Play.Hold(400, 90, 1.5f);
		Play.Hold(790, 250, 1.5f);
		Assert.Equal(6, RamboState.bullet);
	}

	[Fact]
	public void RunningRocketGunsFireTheRocket()
	{
		// For guns 29 and 32 on a run toward a stop 60 ahead, a 0.2 s hold fires one rocket. Rambo
		// keeps running and 2 rounds stay in the clip.
		foreach (int gun in new[] { 29, 32 }) {
			Engine.Reset();
			RamboState.total_bullet_sung_tenlua = 6;
			Play.Scene(gun, 60);
			Engine.Run(0.3f, Play.Dt);
			Play.Hold(400, 250, 0.2f);
			Assert.Equal((RamboState.RAMBO_RUN, 2), (RamboState.state, RamboState.bullet));
			Assert.True(Play.On("tenlua(Clone)"));
			Engine.Run(1.6f, Play.Dt);
			// The rocket, then its blast, reach the target.
			Assert.Equal(2, Play.Hits());
			Assert.False(Play.On("tenlua(Clone)"));
		}
	}

	[Fact]
	public void CrouchedReloadTakesTwoSecondsFromTheSpareThenAsksToBuy()
	{
		// Crouched with gun 7 and 40 spare, an empty clip plays thaydan at once but is still empty
		// at 1.9 s. By 2.1 s it is refilled to 30, leaving 10 spare, and the next reload takes
		// those last 10.
		RamboState.total_bullet_sungtia = 40;
		TouchScreen t = Play.Scene(7, 0);
		RamboState.bullet = 0;
		Engine.Run(1.9f, Play.Dt);
		Assert.Equal((0, "thaydan"), (RamboState.bullet, Play.Sounds("Cube")));
		Engine.Run(0.2f, Play.Dt);
		Assert.Equal((30, 10), (RamboState.bullet, t.total_bullet));
		RamboState.bullet = 0;
		Engine.Run(2.2f, Play.Dt);
		Assert.Equal((10, 0), (RamboState.bullet, t.total_bullet));
		// No spare: the buy prompt, again 5 s later at the earliest.
		RamboState.bullet = 0;
		Engine.Frame(Play.Dt);
		Assert.True(t.gui_buyBullet.activeSelf);
		// Hidden by hand, the prompt is still hidden 4.8 s later and shows again by 5.1 s, with
		// the clip still empty.
		t.gui_buyBullet.SetActive(false);
		Engine.Run(4.8f, Play.Dt);
		Assert.False(t.gui_buyBullet.activeSelf);
		Engine.Run(0.3f, Play.Dt);
		Assert.True(t.gui_buyBullet.activeSelf);
		Assert.Equal(0, RamboState.bullet);
	}

	[Fact]
	public void RunningReloadTakesOneSecondPistolsAlwaysSevenOutfitTenSpendsNoSpare()
	{
		// While running, gun 2 is still empty at 0.9 s and holds 7 by 1.1 s, with no spare at all.
		TouchScreen t = Play.Scene(2, 60);
		RamboState.bullet = 0;
		Engine.Run(0.9f, Play.Dt);
		Assert.Equal(0, RamboState.bullet);
		Engine.Run(0.2f, Play.Dt);
		Assert.Equal((7, 0), (RamboState.bullet, t.total_bullet));

		Engine.Reset();
		// With outfit 10 and gun 9, a forced reload from 4 fills the clip to 20 while Rambo keeps
		// running. total_bullet keeps all 20 spare.
		RamboState.state_clothes = 10;
		RamboState.total_bullet_sungtia = 20;
		t = Play.Scene(9, 60);
		t.check_reload = true;
		RamboState.bullet = 4;
		Engine.Run(1.1f, Play.Dt);
		Assert.Equal((RamboState.RAMBO_RUN, 20, 20), (RamboState.state, RamboState.bullet, t.total_bullet));
	}

	[Fact]
	public void GrenadeIsThrownOnAnArcAfterThreeTenthsAndTheGunComesBack()
	{
		TouchScreen t = Play.Scene(7, 0);
		RamboState.number_grenede = 1;
		// The weapon slot is switched to the grenade, with one in stock.
		RamboState.state_vukhi = RamboState.RAMBO_LUUDAN;
		Engine.Run(0.5f, Play.Dt);
		// The lower-left corner holds the buttons: no throw.
		Play.Hold(300, 150, 0.5f);
		Assert.False(Play.On("luudan(Clone)"));
		// The hold takes 0.2 s plus two frames, 0.27 s, and no grenade exists yet. The next frame,
		// about 0.3 s in, spawns it moving forward faster than 10 and upward faster than 5, spends
		// it and plays moman then nembom.
		Play.Hold(400, 250, 0.2f);
		Assert.False(Play.On("luudan(Clone)"));
		Engine.Frame(Play.Dt);
		Rigidbody grenade = GameObject.Find("luudan(Clone)").rigidbody;
		Assert.True(grenade.velocity.z > 10 && grenade.velocity.y > 5);
		Assert.Equal((0, "moman nembom"), (RamboState.number_grenede, Play.Sounds("ms")));
		// 0.3 s after the throw the weapon slot is back on the gun, and the gun object is shown.
		Engine.Run(0.3f, Play.Dt);
		Assert.Equal(RamboState.RAMBO_SUNG, RamboState.state_vukhi);
		Assert.True(t.sung.activeSelf);
	}

	[Fact]
	public void ShieldShowsFifteenSecondsCountingDown()
	{
		// After 1.5 s, 15 − 1.5 = 13.5 seconds remain and the label shows 13. The shield is still
		// on at 14.9 s and off by 15.1 s, with check_shield cleared.
		TouchScreen t = Play.Scene(0, 0);
		dfLabel left = GameplayScene.Gui<dfLabel>("timesheild").GetComponent<dfLabel>();
		t.check_shield = true;
		Engine.Run(1.5f, Play.Dt);
		Assert.Equal("13", left.Text);
		Assert.True(t.shield.activeSelf);
		Engine.Run(13.4f, Play.Dt);
		Assert.True(t.shield.activeSelf);
		Engine.Run(0.2f, Play.Dt);
		Assert.False(t.shield.activeSelf || t.check_shield);
	}

	[Fact]
	public void HitFlashBlinksAndLowHealthDropsGlassesThenArmour()
	{
		TouchScreen t = Play.Scene(0, 0);
		// The hit flash hides the real model and shows khungmau2. The model is back at 0.15 s,
		// hidden at 0.25 s and shown at 0.4 s, when khungmau2 is hidden again at opacity 1.
		TouchScreen.check_chieuden_nhanvat = true;
		Engine.Frame(0.05f);
		Assert.False(t.rambo_that.activeSelf);
		Assert.True(t.khungmau2.activeSelf);
		Engine.Run(0.1f, 0.05f);
		Assert.True(t.rambo_that.activeSelf);
		Engine.Run(0.1f, 0.05f);
		Assert.False(t.rambo_that.activeSelf);
		Engine.Run(0.15f, 0.05f);
		Assert.True(t.rambo_that.activeSelf);
		Assert.Equal((false, 1f), (t.khungmau2.activeSelf, t.khungmau2.GetComponent<dfSprite>().Opacity));

		Assert.False(Play.On("kinhdamgia(Clone)"));
		// Health 2 hides the glasses and spawns a dropped copy. Health 1 does the same for the
		// armour, shows khungmau and plays nhiptim once.
		RamboState.hp_rambo = 2;
		Engine.Frame(Play.Dt);
		Assert.True(Play.On("kinhdamgia(Clone)") && !t.kinh.activeSelf && t.aogiap.activeSelf);
		RamboState.hp_rambo = 1;
		Engine.Frame(Play.Dt);
		Assert.True(Play.On("aogiapgia(Clone)") && !t.aogiap.activeSelf && t.khungmau.activeSelf);
		Assert.Equal("nhiptim", Play.Sounds("ms"));

		// A revive puts them back on, and they drop again at low health.
		RamboState.hp_rambo = 0;
		Engine.Frame(Play.Dt);
		// saveme revives Rambo from health 0, and at health 3 the glasses and armour are back with
		// khungmau hidden.
		t.saveme();
		RamboState.hp_rambo = 3;
		Engine.Frame(Play.Dt);
		Assert.True(t.kinh.activeSelf && t.aogiap.activeSelf && !t.khungmau.activeSelf);
		RamboState.hp_rambo = 1;
		Engine.Frame(Play.Dt);
		Assert.True(!t.kinh.activeSelf && !t.aogiap.activeSelf && t.khungmau.activeSelf);
		// The second nhiptim plays only after the revive, and chimbay between them comes from the
		// death.
		Assert.Equal("nhiptim chimbay nhiptim", Play.Sounds("ms"));
	}

	[Fact]
	public void DeathSpendsAFreeReviveThenPromptsAndEndsTheGame()
	{
		TouchScreen t = Play.Scene(0, 0);
		dfLabel left = GameplayScene.Gui<dfLabel>("Time_saveme").GetComponent<dfLabel>();
		// With one free revive, death by 0.9 s spawns RamboGia and chimbay and hides the real
		// model. It plays the death sounds and saves number_panda. By 1.1 s Rambo is back crouched
		// with 1 health, saveme_free is 0 and the fake body is gone.
		RamboState.saveme_free = 1;
		AchievementState.number_panda = 4;
		RamboState.hp_rambo = 0;
		Engine.Run(0.9f, Play.Dt);
		Assert.Equal(RamboState.RAMBO_DIE, RamboState.state);
		Assert.True(Play.On("RamboGia(Clone)") && Play.On("chimbay(Clone)") && !t.rambo_that.activeSelf);
		Assert.Equal(("nhiptim chimbay", "nhanvatchet"), (Play.Sounds("ms"), Play.Sounds("Cube")));
		Assert.Equal(4, PlayerPrefs.GetInt("number_panda"));
		Engine.Run(0.2f, Play.Dt);
		Assert.Equal((RamboState.RAMBO_NUP, 1f, 0), (RamboState.state, RamboState.hp_rambo, RamboState.saveme_free));
		Assert.False(Play.On("RamboGia(Clone)"));

		// No free revive left: the prompt waits its second again, counts down, then the game is
		// lost once.
		RamboState.hp_rambo = 0;
		Engine.Run(0.9f, Play.Dt);
		Assert.False(t.Gui_saveme.activeSelf);
		// The prompt is still hidden 0.9 s after death and shown by 2.5 s with 4 on its counter.
		// Five seconds later the game is over, with nhacthua played once after the two death
		// sounds.
		Engine.Run(1.6f, Play.Dt);
		Assert.True(t.Gui_saveme.activeSelf);
		Assert.Equal("4", left.Text);
		Engine.Run(5f, Play.Dt);
		Assert.Equal(RamboState.GAME_OVER, RamboState.Game_state);
		Assert.Equal("nhanvatchet nhanvatchet nhacthua", Play.Sounds("Cube"));
	}

	[Fact]
	public void RunningMineDeathRevivesWithAJumpAndCheckNextMovesOn()
	{
		// A trigger tagged vatcannhaymin 2 ahead stops the run at speed 0 and shows Gui_boom and
		// the jump button. Bomb.dead then kills Rambo: health 0, an explosion clone, the mine
		// removed and both buttons hidden. saveme restarts the run at speed 2 and clears
		// Bomb.dead.
		TouchScreen t = Play.Scene(0, 60);
		GameObject mine = new GameObject("mine") { tag = "vatcannhaymin" };
		mine.AddComponent<BoxCollider>().isTrigger = true;
		mine.transform.position = new Vector3(0, 0, 2);
		Engine.Run(0.5f, Play.Dt);
		Assert.Equal(0f, TouchScreen.Speed);
		Assert.True(t.Gui_boom.activeSelf && t.bt_jump.activeSelf);
		Bomb.dead = true;
		Engine.Frame(Play.Dt);
		Assert.Equal((RamboState.RAMBO_DIE, 0f), (RamboState.state, RamboState.hp_rambo));
		Assert.True(Play.On("hieuungno(Clone)") && !Play.On("mine"));
		Assert.False(t.Gui_boom.activeSelf || t.bt_jump.activeSelf);
		t.saveme();
		Assert.Equal((RamboState.RAMBO_RUN, 2f, false), (RamboState.state, TouchScreen.Speed, Bomb.dead));

		// Crouched deaths revive crouched, and move on when check_next is set.
		Engine.Reset();
		// Stopped 1 ahead, a crouched jump sets speed 6 and stays RAMBO_NUP. After a death with
		// check_next set, saveme runs on toward waypoint 2 and clears check_next.
		t = Play.Scene(0, 1);
		Engine.Run(0.5f, Play.Dt);
		t.jump();
		Assert.Equal((6f, RamboState.RAMBO_NUP), (TouchScreen.Speed, RamboState.state));
		RamboState.hp_rambo = 0;
		Engine.Frame(Play.Dt);
		RamboState.check_next = true;
		t.saveme();
		Assert.Equal((RamboState.RAMBO_RUN, 2, false), (RamboState.state, t.GetComponent<com.dev.util.lib.Pathfinding.PlayerMove>().currentWaypoint, RamboState.check_next));
	}

	[Fact]
	public void ObstacleStopsTheRunUntilTheJumpClearsIt()
	{
		// From the start, a jump begins at speed 3 and is back at 6 after 0.7 s.
		TouchScreen t = Play.Scene(0, 60);
		t.jump();
		Assert.Equal(3f, TouchScreen.Speed);
		Engine.Run(0.7f, Play.Dt);
		Assert.Equal(6f, TouchScreen.Speed);
		// A trigger tagged vatcannhay 2 ahead halts Rambo with only the jump button shown, and z
		// stays fixed for 0.5 s. The jump then moves at 2 until between 0.55 and 0.65 s, returns
		// to 6, and plays nhay, moman, nhay.
		GameObject box = new GameObject("box") { tag = "vatcannhay" };
		box.AddComponent<BoxCollider>().isTrigger = true;
		box.transform.position = t.transform.position + new Vector3(0, 0, 2);
		Engine.Run(0.5f, Play.Dt);
		float z = t.transform.position.z;
		Assert.True(t.bt_jump.activeSelf && !t.Gui_boom.activeSelf);
		Engine.Run(0.5f, Play.Dt);
		Assert.Equal(z, t.transform.position.z);
		t.jump();
		Assert.Equal((2f, false), (TouchScreen.Speed, t.bt_jump.activeSelf));
		Engine.Run(0.55f, Play.Dt);
		Assert.Equal(2f, TouchScreen.Speed);
		Engine.Run(0.1f, Play.Dt);
		Assert.Equal(6f, TouchScreen.Speed);
		Assert.Equal("nhay moman nhay", Play.Sounds("ms"));
	}

	[Fact]
	public void BarrelCostsAHeartUnlessShieldedOrJumping()
	{
		// Each barrel 1 ahead is destroyed within 0.2 s. Unshielded, it leaves health at 2, resets
		// combo 5 to 0, shakes the camera and starts the hit flash. With the shield or during a
		// jump, health stays 2 and combo stays 5.
		TouchScreen t = Play.Scene(0, 60);
		for (int i = 0; i < 3; i++) {
			RamboState.combo = 5;
			GameObject barrel = new GameObject("barrel") { tag = "thunglan" };
			barrel.AddComponent<BoxCollider>().isTrigger = true;
			barrel.AddComponent<ThunglanControl>();
			barrel.transform.position = t.transform.position + new Vector3(0, 0, 1);
			t.check_shield = i == 1;
			if (i == 2)
				t.jump();
			Engine.Run(0.2f, Play.Dt);
			Assert.False(Play.On("barrel"));
			Assert.Equal((2f, i == 0 ? 0 : 5), (RamboState.hp_rambo, RamboState.combo));
			if (i == 0)
				Assert.True(GameObject.Find("Main Camera").GetComponent<CameraControl>().check_rung && TouchScreen.check_chieuden_nhanvat);
		}
		Assert.StartsWith("meobiban nhay", Play.Sounds("ms"));
	}
}
