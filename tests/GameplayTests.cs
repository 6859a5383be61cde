/*
 * Exercises the gameplay scripts frame by frame against shared static state. Most tests first
 * create the scene objects a script looks up by name and set statics such as RamboState. They then
 * advance time with Engine.Run or Engine.Frame and assert on transforms, GUI text, statics, saved
 * prefs and the sounds Play records per object. The base class resets the engine and statics
 * before each test and fails it on any logged script error, so every test starts clean. Where a
 * script draws random values, such as the bomb code, the bonus prize or the music track, the test
 * fixes Random.seed first so the outcome repeats.
 */
using UnityEngine;
using Xunit;
using com.dev.util.lib.Pathfinding;

public class GameplayTests : GameTest
{
	static dfLabel Label(string name) { return Ui<dfLabel>(name); }

	[Fact]
	public void RamboRunsToTheNextStopAndCrouchesUntilSent()
	{
		Application.loadedLevelName = "Gameplay";
		// Rambo starts at the origin with stops at z 3 and z 9.
		TouchScreen t = GameplayScene.Build(Vector3.zero, new Vector3(0, 0, 3), new Vector3(0, 0, 9));
		PlayerMove move = t.GetComponent<PlayerMove>();
		// 1.5 units in 0.25 s gives 6 units per second.
		Engine.Run(0.25f, 0.05f);
		Assert.Equal(1.5f, t.transform.position.z, 3);
		// At that speed he would reach 4.5 by now, so being exactly at 3 shows he halts on the
		// stop, crouched with the animator flag set.
		Engine.Run(0.5f, 0.05f);
		Near(new Vector3(0, 0, 3), t.transform.position);
		Assert.Equal((RamboState.RAMBO_NUP, true), (RamboState.state, t.GetComponent<Animator>().GetBool("nup")));
		move.SetMove();
		// The six units from 3 to 9 take about 1 s at that speed, so after 1.1 s he is at or just
		// short of the last stop, at waypoint index 2.
		Engine.Run(1.1f, 0.05f);
		Assert.InRange(t.transform.position.z, 8.7f, 9f);
		Assert.Equal((RamboState.RAMBO_NUP, 2), (RamboState.state, move.currentWaypoint));
		// The last stop: SetMove sends him nowhere.
		move.SetMove();
		Assert.Equal((RamboState.RAMBO_NUP, 2), (RamboState.state, move.currentWaypoint));
	}

	[Fact]
	public void SavemePaysDoublesAndRevivesOrOpensTheMoneyPack()
	{
		TouchScreen t = Play.Scene(0, 0);
		// The panel's script looks up the label and tween created below by name, so they must
		// exist before the first frame.
		t.Gui_saveme.AddComponent<SavemeControl>();
		Label("Dola_saveme");
		GameplayScene.Gui<dfTweenVector3>("IAB_dola");
		RamboState.dola = 1000;
		RamboState.hp_rambo = 0;
		// With 1000 held and no health, the panel prices the revive at 400.
		Engine.Run(1.2f, Play.Dt);
		Assert.Equal("400", GameObject.Find("Dola_saveme").GetComponent<dfLabel>().Text);
		Button<dfSprite>(t.Gui_saveme, "Bt_saveme").DoClick();
		// The click pays 400, leaving 600, and doubles the next price to 800.
		Assert.Equal((600, 800, 2), (RamboState.dola, RamboState.dola_saveme, RamboState.number_start));
		Assert.Equal((RamboState.RAMBO_NUP, 1f, false), (RamboState.state, RamboState.hp_rambo, t.Gui_saveme.activeSelf));

		// Short of 800: the money packs open and time stops.
		RamboState.hp_rambo = 0;
		Engine.Run(1.2f, Play.Dt);
		GameObject.Find("Bt_saveme").GetComponent<dfSprite>().DoClick();
		// 600 is less than the 800 now asked, so the click opens the money pack instead of
		// reviving.
		Assert.Equal((600, RamboState.RAMBO_DIE, true, 0f), (RamboState.dola, RamboState.state, RamboState.check_iab, Time.timeScale));
		Assert.True(GameObject.Find("IAB_dola").GetComponent<dfTweenVector3>().IsPlaying);
		Button<dfSprite>(t.Gui_saveme, "Bt_over").DoClick();
		Assert.Equal(RamboState.GAME_OVER, RamboState.Game_state);
		// The sounds are listed in the order they played, one click per button press.
		Assert.Equal("nhanvatchet click nhanvatchet click click nhacthua", Play.Sounds("Cube"));
	}

	Bomb NewBomb()
	{
		// The panel stays inactive until its labels are wired, because the code is already on the
		// random label right after activation, with no frame run.
		GameObject panel = new GameObject("Gui_boom");
		panel.SetActive(false);
		Bomb bomb = panel.AddComponent<Bomb>();
		bomb.randomLabel = Label("random");
		bomb.inputLabel = Label("input");
		bomb.countDown = Label("countdown");
		panel.SetActive(true);
		return bomb;
	}

	[Fact]
	public void BombCodeMustBeTypedBeforeTheCountdownEnds()
	{
		// A fixed seed gives the same code on every run.
		Random.seed = 3;
		Bomb bomb = NewBomb();
		string code = bomb.randomLabel.Text;
		Assert.Matches("^[0-9]{6}$", code);
		// Typing the first two digits correctly neither kills him nor completes the code.
		Bomb.inputString = code.Substring(0, 2);
		Engine.Run(1.05f, 0.03f);
		// The countdown starts at 10 and drops by one each second, so after 1.05 s it reads 9, and
		// the typed digits are echoed.
		Assert.Equal(("TIME TO DEATH: 9", code.Substring(0, 2), false), (bomb.countDown.Text, bomb.inputLabel.Text, Bomb.dead));
		Bomb.enter = true;
		// While enter is held, twelve seconds pass with no death.
		Engine.Run(12f, 0.03f);
		Assert.False(Bomb.dead);
		// Released: a tick at once, then one a second; the one after 0 kills.
		Bomb.enter = false;
		// The immediate tick gives 8, and ticks at 1 to 8 s bring it to 0 by 8.5 s; the tick at 9
		// s kills.
		Engine.Run(8.5f, 0.03f);
		Assert.Equal(("TIME TO DEATH: 0", false), (bomb.countDown.Text, Bomb.dead));
		Engine.Run(1f, 0.03f);
		Assert.True(Bomb.dead);

		// The run's next mine shows a new six-digit code; a wrong digit kills at once.
		bomb.gameObject.SetActive(false);
		// Re-enabling the panel draws a fresh code.
		bomb.gameObject.SetActive(true);
		Assert.Matches("^[0-9]{6}$", bomb.randomLabel.Text);
		// Picks a first digit that cannot match the code.
		Bomb.inputString = bomb.randomLabel.Text[0] == '1' ? "2" : "1";
		Engine.Frame(0.05f);
		// One frame is enough to clear the input and kill.
		Assert.Equal(("", true), (Bomb.inputString, Bomb.dead));
	}

	[Fact]
	public void BonusRollsForThreeSecondsThenGrantsThePrizeOnce()
	{
		// Seed 1 draws the rocket prize of 5.
		Random.seed = 1;
		Bonus bonus = new GameObject("Bonus").AddComponent<Bonus>();
		bonus.item = GameplayScene.Gui<dfSprite>("item");
		bonus.text = GameplayScene.Gui<dfLabel>("text");
		// Nothing is granted before the three seconds are up.
		Engine.Run(2.9f, 0.05f);
		Assert.Equal(0, RamboState.total_bullet_sung_tenlua);
		Engine.Run(0.2f, 0.05f);
		// The grant goes both to the static count and to the saved pref.
		Assert.Equal(("rocket", "+ 5", 5, 5f), (bonus.item.GetComponent<dfSprite>().SpriteName, bonus.text.GetComponent<dfLabel>().Text, RamboState.total_bullet_sung_tenlua, PlayerPrefs.GetFloat("bullettenlua")));
		// Three more seconds leave the prize and the count unchanged, so it is granted once.
		Engine.Run(3f, 0.05f);
		Assert.Equal(("rocket", 5), (bonus.item.GetComponent<dfSprite>().SpriteName, RamboState.total_bullet_sung_tenlua));
	}

	[Fact]
	public void HudShowsTheWeaponIconAndTheHealthBar()
	{
		Play.Scene(0, 0);
		GuiControl gui = new GameObject("Gui").AddComponent<GuiControl>();
		gui.luudansang = GameplayScene.Gui<dfSprite>("luudansang");
		gui.sungsang = GameplayScene.Gui<dfSprite>("sungsang");
		dfSprite bar = GameplayScene.Gui<dfSprite>("hienthimau").GetComponent<dfSprite>();
		RamboState.hp_rambo = 2;
		Engine.Frame(Play.Dt);
		// At 2 health the bar is 74 wide, and the gun icon shows.
		Assert.Equal((74f, true, false), (bar.Width, gui.sungsang.activeSelf, gui.luudansang.activeSelf));
		RamboState.state_vukhi = RamboState.RAMBO_LUUDAN;
		RamboState.number_grenede = 1;
		RamboState.hp_rambo = 5;
		Engine.Frame(Play.Dt);
		// At 5 health the bar is 111 wide, and with the grenade weapon selected and one grenade
		// held, the grenade icon replaces the gun icon.
		Assert.Equal((111f, false, true), (bar.Width, gui.sungsang.activeSelf, gui.luudansang.activeSelf));
	}

	[Fact]
	public void CameraPlaysATrackFollowsShakesAndRaisesTheWarning()
	{
		Random.seed = 2;
		TouchScreen t = GameplayScene.Build(Vector3.zero, Vector3.zero, new Vector3(0, 0, 9));
		Play.Clips(GameObject.Find("Main Camera").GetComponent<CameraControl>());
		Transform cam = GameObject.Find("Main Camera").transform;
		Engine.Run(2f, 0.05f);
		// Exactly one of the three tracks plays in the first two seconds.
		Assert.Matches("^music[123]$", Play.Sounds("Main Camera"));
		Near(new Vector3(0.7f, 1.14f, -1.9f), cam.position);
		Assert.False(RamboState.check_hiencanhbao);
		CameraControl.state_camera = 3;
		Engine.Run(3f, 0.05f);
		// Camera state 3 moves it to a higher, farther spot and raises the warning.
		Near(new Vector3(0.7f, 3.7f, -3f), cam.position);
		Assert.True(RamboState.check_hiencanhbao);
		cam.GetComponent<CameraControl>().check_rung = true;
		RamboState.check_hiencanhbao = false;
		Engine.Frame(0.05f);
		// The shake moves the camera off its spot within one frame.
		Assert.False(new Vector3(0.7f, 3.7f, -3f) == cam.position);
		Engine.Run(0.6f, 0.05f);
		// The shake ends on its own within 0.6 s.
		Assert.False(cam.GetComponent<CameraControl>().check_rung);
		Engine.Run(2f, 0.05f);
		Near(new Vector3(0.7f, 3.7f, -3f), cam.position);
		// After it is cleared, the warning stays off through the shake and two more seconds, then
		// returns within the next half second.
		Assert.False(RamboState.check_hiencanhbao);
		Engine.Run(0.5f, 0.05f);
		Assert.True(RamboState.check_hiencanhbao);
	}

	[Fact]
	public void OnlyTheChosenGunStaysWithTheFlashOnItsBarrel()
	{
		// Index 1 is chosen, and that gun starts inactive to show it gets switched on.
		RamboState.state_sung = 1;
		SungControl guns = new GameObject("sung").AddComponent<SungControl>();
		guns.sung = new[] { GameplayScene.Child(guns.gameObject, "g0"), GameplayScene.Child(guns.gameObject, "g1"), GameplayScene.Child(guns.gameObject, "g2") };
		guns.sung[1].SetActive(false);
		guns.hieuungnongsung = GameplayScene.Child(guns.gameObject, "flash");
		Engine.Frame(0.05f);
		Assert.Equal((false, true, false), (Play.On("g0"), Play.On("g1"), Play.On("g2")));
		// The flash is moved to the chosen gun's barrel position.
		Assert.Equal(new Vector3(-0.35f, -0.01f, -0.002f), guns.hieuungnongsung.transform.localPosition);
	}

	[Fact]
	public void MusicPlaysItsClipsAndTheOpeningOnceAfterASecond()
	{
		MusicControl music = new GameObject("ms").AddComponent<MusicControl>();
		Play.Clips(music);
		Engine.Run(0.95f, 0.05f);
		// Nothing plays for the first 0.95 s, and the opening clip comes just after one second.
		Assert.Equal("", Play.Sounds("ms"));
		Engine.Run(0.1f, 0.05f);
		Engine.Run(2f, 0.05f);
		music.playmeobiban();
		music.playdandichtrungraochan();
		music.play_otono();
		music.play_nembom();
		music.play_nhay();
		music.play_vongtron();
		music.play_chimbay();
		music.play_anvatpham();
		music.play_cintinchet();
		music.play_giaithoatcontin();
		music.play_dichban();
		music.play_bossban();
		music.play_nhiptim();
		// Each call plays its own clip, except the second call, which plays two; the opening
		// appears only once.
		Assert.Equal("moman meobiban dandichtrungrao dandichtrungrao2 oto_no nembom nhay vongtronden chimbay anvatpham continchet giaithoatcontin dichban bossban nhiptim", Play.Sounds("ms"));
	}

	[Fact]
	public void ControlPlaysSoundsAndSpawnsTheRisingPopupAndTheThunder()
	{
		GameplayScene.Build(Vector3.zero, Vector3.zero);
		Control control = GameObject.Find("Cube").GetComponent<Control>();
		Play.Clips(control);
		Engine.Run(2f, 0.05f);
		control.play_click();
		control.play_nhacthua();
		control.play_nhanvatchet();
		control.play_reload();
		control.playtiengsung();
		control.play_headshot();
		control.playchuotchet();
		Assert.Equal("click nhacthua nhanvatchet thaydan tiengsung headshot chuotchet", Play.Sounds("Cube"));
		control.creat_effvip(new Vector3(1, 2, 3));
		// The effect is spawned at the given point.
		Assert.Equal(new Vector3(1, 2, 3), GameObject.Find("hieuungvip(Clone)").transform.position);

		control.creat_text(new Vector3(0, 1, 5), "25");
		Transform text = GameObject.Find("chu(Clone)").transform;
		// The popup's child text gets a plus sign before the value.
		Assert.Equal("+25", text.GetChild(0).GetComponent<TextMesh>().text);
		Engine.Run(0.5f, 0.05f);
		// It rises 0.6 in 0.5 s and turns its forward axis toward the camera.
		Near(new Vector3(0, 1.6f, 5), text.position);
		Vector3 toCamera = (GameObject.Find("Main Camera").transform.position - text.position).normalized;
		Assert.True(Vector3.Distance(toCamera, text.forward) < 1e-4f);
		Engine.Run(0.15f, 0.05f);
		// It is still present at 0.65 s and gone by 0.75 s.
		Assert.True(Play.On("chu(Clone)"));
		Engine.Run(0.1f, 0.05f);
		Assert.False(Play.On("chu(Clone)"));
	}

	[Fact]
	public void HeadshotIconFadesHalfASecondAfterItShows()
	{
		GameplayScene.Build(Vector3.zero, Vector3.zero);
		dfSprite icon = GameObject.Find("IconHeadshot").GetComponent<dfSprite>();
		icon.gameObject.AddComponent<IconHeadShotControl>();
		Engine.Run(1f, 0.05f);
		// The icon starts hidden.
		Assert.Equal(0f, icon.Opacity);
		// Running the cycle twice shows that setting the opacity back to 1 restarts the timer.
		for (int i = 0; i < 2; i++) {
			icon.Opacity = 1;
			Engine.Run(0.45f, 0.04f);
			Assert.Equal(1f, icon.Opacity);
			Engine.Run(0.35f, 0.04f);
			// It holds full opacity for about half a second, then loses 0.36 over roughly the next
			// 0.3 s.
			Assert.Equal(0.64f, icon.Opacity, 3);
			Engine.Run(1f, 0.04f);
			Assert.True(icon.Opacity <= 0);
		}
	}

	[Fact]
	public void AchievementNoticeShowsForThreeSeconds()
	{
		GameplayScene.Build(Vector3.zero, Vector3.zero);
		Engine.Frame(0.05f);
		GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("300", "Kill 10 pandas", 2);
		dfPanel panel = GameObject.Find("bangthongbao").GetComponent<dfPanel>();
		// The notice slides in at x 200 with the reward and text it was given.
		Assert.Equal(("300", "Kill 10 pandas", 200f), (GameObject.Find("tienthuong").GetComponent<dfLabel>().Text, GameObject.Find("noidung").GetComponent<dfLabel>().Text, panel.RelativePosition.x));
		Engine.Run(2.9f, 0.05f);
		Assert.Equal(200f, panel.RelativePosition.x);
		Engine.Run(0.2f, 0.05f);
		// After about three seconds it is moved off screen to x -1000.
		Assert.Equal(-1000f, panel.RelativePosition.x);
	}

	static TutorialControl Tutorial()
	{
		TutorialControl tut = new GameObject("Tutorial").AddComponent<TutorialControl>();
		tut.bantay = GameplayScene.Child(tut.gameObject, "bantay");
		tut.bantay.AddComponent<dfSprite>();
		tut.text = GameplayScene.Gui<dfLabel>("hint");
		tut.text1 = GameplayScene.Gui<dfLabel>("intro");
		return tut;
	}

	[Fact]
	public void TutorialStepsThroughTargetsReloadGrenadeShieldAndThunder()
	{
		// The mission icon and the targets must exist by name before the tutorial starts.
		new GameObject("IconMission");
		foreach (string name in new[] { "Dich14", "Dich11", "Dich12" })
			new GameObject(name);
		TutorialControl tut = Tutorial();
		TouchScreen t = Play.Scene(0, 0, 0);
		dfLabel hint = tut.text.GetComponent<dfLabel>();
		Assert.False(Play.On("IconMission") || tut.bantay.activeSelf);
		// After about three seconds the intro hides, and step 1 asks for a shot.
		Engine.Run(3.1f, Play.Dt);
		Assert.Equal((1, false, "Tap screen to shot"), (tut.state, Play.On("intro"), hint.Text));
		Assert.Equal(new Vector3(6, -163, 0), tut.bantay.GetComponent<dfSprite>().RelativePosition);
		// Removing a target moves the hand to the next one, and removing the second one advances
		// to step 2 with one bullet left.
		Object.Destroy(GameObject.Find("Dich14"));
		Engine.Frame(Play.Dt);
		Assert.Equal(new Vector3(66, -11, 0), tut.bantay.GetComponent<dfSprite>().RelativePosition);
		Object.Destroy(GameObject.Find("Dich11"));
		Engine.Frame(Play.Dt);
		Assert.Equal((2, 1, "Tap again to reload"), (tut.state, RamboState.bullet, hint.Text));
		t.check_reload = true;
		// The reload refills to 7 bullets and moves to step 3.
		Engine.Run(2.2f, Play.Dt);
		Assert.Equal((3, 7), (tut.state, RamboState.bullet));
		// The weapon button moves on to 33; the grenade's blast to 4.
		tut.state = 33;
		// A trigger collider with the blast script stands in for a grenade hitting, taking step 33
		// to step 4.
		GameObject blast = new GameObject("blast");
		blast.AddComponent<BoxCollider>().isTrigger = true;
		blast.AddComponent<BankinhLudanNo>();
		Engine.Run(0.2f, Play.Dt);
		Assert.Equal((4, "Tap here to active shield"), (tut.state, hint.Text));
		t.check_shield = true;
		Engine.Frame(Play.Dt);
		// The flag is switched on for a single frame.
		RamboState.check_vip = true;
		Engine.Frame(Play.Dt);
		RamboState.check_vip = false;
		Engine.Run(3.9f, Play.Dt);
		// Step 5 shows the last target, and 0.2 s later step 6 hides it.
		Assert.Equal((5, true), (tut.state, Play.On("Dich12")));
		Engine.Run(0.2f, Play.Dt);
		Assert.Equal((6, false), (tut.state, Play.On("Dich12")));

		// The action button moves on to 7: the end.
		tut.state = 7;
		Engine.Frame(Play.Dt);
		// Finishing clears the grenade, shield and extra-weapon stocks and shows the achievement
		// 36 notice.
		Assert.Equal((0, 0, 0), (RamboState.number_grenede, RamboState.number_shield, RamboState.number_vip));
		Assert.Equal((1, "Complete tutorial gameplay"), (AchievementState.achievement[36], GameObject.Find("noidung").GetComponent<dfLabel>().Text));
		GameObject.Find("tienthuong").GetComponent<dfLabel>().Text = "";
		// For 4.8 s nothing is saved and no level loads.
		Engine.Run(4.8f, Play.Dt);
		Assert.Equal((0, ""), (RamboState.check_huongdan, GameObject.Find("tienthuong").GetComponent<dfLabel>().Text));
		Assert.Empty(Application.loadedLevels);
		Engine.Run(1.5f, Play.Dt);
		// About 1.5 s later the tutorial is saved as done, the achievement is stored, Gameplay is
		// loaded and the tutorial object is gone.
		Assert.Equal((1, 1, 1, "Gameplay"), (RamboState.check_huongdan, PlayerPrefs.GetInt("huongdan"), PlayerPrefs.GetInt("stateachievement36"), string.Join(" ", Application.loadedLevels)));
		Assert.False(Play.On("Tutorial"));

		// A finished tutorial removes itself.
		Tutorial();
		Engine.Frame(Play.Dt);
		Assert.False(Play.On("Tutorial"));
	}

	[Fact]
	public void ShadowAndBackdropFollowRambo()
	{
		GameplayScene.Build(Vector3.zero, new Vector3(3, 0, 9));
		Transform bong = new GameObject("bong").AddComponent<Bongcontrol>().transform;
		Transform nen = new GameObject("nen").AddComponent<nencontrol>().transform;
		Engine.Run(1f, 0.05f);
		Vector3 rambo = GameObject.Find("Rambo").transform.position;
		// Rambo has moved off the start toward his stop at z 9.
		Assert.True(rambo.z > 3);
		// The shadow keeps his x and z at a fixed height, and the backdrop sits far above him, 20
		// ahead in z.
		Assert.Equal((new Vector3(rambo.x, 0.09f, rambo.z), new Vector3(rambo.x, 255, rambo.z + 20)), (bong.position, nen.position));
	}

	[Fact]
	public void PlaneBombBlowsUpOnContactWithABlastAtQualityFour()
	{
		GameplayScene.Build(Vector3.zero, Vector3.zero);
		Play.Clips(GameObject.Find("ms").GetComponent<MusicControl>());
		new GameObject("ground").AddComponent<BoxCollider>().size = new Vector3(20, 1, 20);
		// Quality 4, then 0.
		for (int quality = 4; quality >= 0; quality -= 4) {
			RamboState.qualitys = quality;
			BommaybayControl bomb = new GameObject("bom").AddComponent<BommaybayControl>();
			bomb.gameObject.AddComponent<BoxCollider>().isTrigger = true;
			bomb.gameObject.AddComponent<Rigidbody>();
			bomb.transform.position = new Vector3(2, 3, 2);
			bomb.bom_no = Engine.Prefab("bom_no" + quality);
			Engine.Run(1f, 0.05f);
			// The bomb falls onto the ground and is removed at either quality, but only quality 4
			// leaves the blast.
			Assert.False(Play.On("bom"));
			Assert.Equal(quality == 4, Play.On("bom_no" + quality + "(Clone)"));
		}
		// Removes the music object's opening clip, which can play during the runs; each bomb's
		// contact plays its explosion sound.
		Assert.Equal("oto_no oto_no", Play.Sounds("ms").Replace("moman ", ""));
	}
}
