/*
 * Drives the menu-side components through the test engine. Each test builds bare GameObjects and
 * attaches one component, then clicks its buttons or sets keys. It steps time with Engine.Frame or
 * Engine.Run and asserts on RamboState fields, on the scene loads recorded in
 * Application.loadedLevels and on the objects it built. Most scene changes wait for a fade, so the
 * load assertions sit on either side of the fade-out time. Static state in RamboState, Application
 * and Input carries across frames within a test, so later steps see the loads and settings of
 * earlier ones.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	/// <summary>
	/// Advances n frames of 0.05 s each. The Story tests measure their timing in these frames, so
	/// 202 frames is 10.1 s of game time.
	/// </summary>
	static void Frames(int n)
	{
		for (int i = 0; i < n; i++)
			Engine.Frame(0.05f);
	}

	[Fact]
	public void ModeButtonSetsModeAndFadesToMapChoice()
	{
		// The click sets the mode at once, while the ChooseMap load waits for the fade started by
		// the same click.
		GameObject panel = new GameObject("Mode");
		panel.AddComponent<ModeControl>();
		Button<dfSprite>(panel, "Bt_normal").DoClick();

		Assert.Equal(2, RamboState.mode);
		Engine.Run(2f);
		Assert.Equal("ChooseMap", Application.loadedLevelName);
	}

	[Fact]
	public void ModeRulesOtherButtonKeepsModeBackAndEscapeGoToMenu()
	{
		GameObject panel = new GameObject("Mode");
		panel.AddComponent<ModeControl>();
		Button<dfSprite>(panel, "Bt_hardest").DoClick();
		Assert.Equal(3, RamboState.mode);
		// A click during the fade still changes the mode, from 3 to 1, although only one ChooseMap
		// load follows.
		Button<dfSprite>(panel, "Bt_easy").DoClick();
		Assert.Equal(1, RamboState.mode);
		// A fade under way ignores the later calls; the level loads after the fade-out.
		Engine.Run(0.7f, 0.05f);
		Assert.Empty(Application.loadedLevels);
		Engine.Run(1f, 0.05f);
		Assert.Equal(new[] { "ChooseMap" }, Application.loadedLevels);

		panel = new GameObject("Mode");
		panel.AddComponent<ModeControl>();
		// Bt_play leaves the mode at 1 from the earlier click and still loads ChooseMap.
		Button<dfSprite>(panel, "Bt_play").DoClick();
		Assert.Equal(1, RamboState.mode);
		Engine.Run(2f, 0.05f);
		panel = new GameObject("Mode");
		panel.AddComponent<ModeControl>();
		// Bt_back, and then Escape held on a fresh panel, each load Menu, giving the four loads
		// asserted below in that order.
		Button<dfSprite>(panel, "Bt_back").DoClick();
		Engine.Run(2f, 0.05f);
		new GameObject("Mode").AddComponent<ModeControl>();
		Input.SetKey(KeyCode.Escape, true);
		Engine.Run(2f, 0.05f);
		Assert.Equal(new[] { "ChooseMap", "ChooseMap", "Menu", "Menu" }, Application.loadedLevels);
	}

	[Fact]
	public void IntroLoadsMenuAfterDelayOrAtOnceOnAndroidPress()
	{
		// Off Android, a held Escape does not skip the intro. The intro loads Menu by itself after
		// the first frame and within 0.2 s of game time.
		Ui<VideoController>("Video");
		Input.SetKey(KeyCode.Escape, true);
		Engine.Frame(0.05f);
		Assert.Empty(Application.loadedLevels);
		Engine.Run(0.15f, 0.05f);
		Assert.Equal(new[] { "Menu" }, Application.loadedLevels);

		// On Android a press skips at once. Escape still held on one intro, and then a mouse press
		// on a second, each load Menu within a single 0.01 s frame, for three loads in all.
		Application.platform = RuntimePlatform.Android;
		Ui<VideoController>("Video");
		Engine.Frame(0.01f);
		Input.SetKey(KeyCode.Escape, false);
		Ui<VideoController>("Video");
		Input.SetMouse(Vector3.zero, true);
		Engine.Frame(0.01f);
		Assert.Equal(new[] { "Menu", "Menu", "Menu" }, Application.loadedLevels);
	}

	[Fact]
	public void CharacterClickFadesToMapChoice()
	{
		GameObject panel = new GameObject("Character");
		panel.AddComponent<ChooScharacter>();
		// The Cat click starts a fade: nothing has loaded after 0.5 s, and ChooseMap has loaded by
		// 1.5 s.
		Button<dfSprite>(panel, "Cat").DoClick();
		Engine.Run(0.5f, 0.05f);
		Assert.Empty(Application.loadedLevels);
		Engine.Run(1f, 0.05f);
		Assert.Equal(new[] { "ChooseMap" }, Application.loadedLevels);
	}

	[Fact]
	public void QuitDialogOpensClosesRatesAndQuits()
	{
		GameObject dialog = new GameObject("Quit");
		dialog.AddComponent<ConfirmQuitClick>();
		MenuOnClick menu = Ui<MenuOnClick>("Menu");
		menu.bangthoat = dialog;
		// After the menu's first frame the dialog linked through bangthoat is hidden; Escape then
		// shows it.
		Engine.Frame(0.05f);
		Assert.False(dialog.activeSelf);
		Input.SetKey(KeyCode.Escape, true);
		Engine.Frame(0.05f);
		Assert.True(dialog.activeSelf);

		// Maybe and No both close the dialog without opening a page or quitting.
		Button<dfSprite>(dialog, "Button Maybe").DoClick();
		Button<dfSprite>(dialog, "Button No").DoClick();
		Engine.Frame(0.05f);
		Assert.False(dialog.activeSelf);
		Assert.Empty(Application.openedURLs);
		Assert.False(Application.quitCalled);

		// Yes opens the store page once, and Quit ends the application.
		Button<dfSprite>(dialog, "Button Yes").DoClick();
		Assert.Equal(new[] { "https://play.google.com/store/apps/details?id=com.dev.superskycat" }, Application.openedURLs);
		Button<dfSprite>(dialog, "Button Quit").DoClick();
		Assert.True(Application.quitCalled);
	}

	[Fact]
	public void LockHidesOnceMapOfModeAndBlockIsCleared()
	{
		// In mode 2, lock 3 hides once state_level2[12] is set. Lock 4 stays shown although index
		// 13 is set in the mode 1 and mode 3 arrays.
		RamboState.mode = 2;
		RamboState.state_continue = 1;
		RamboState.state_level2[12] = 3;
		RamboState.state_level1[13] = 3;
		RamboState.state_level3[13] = 3;
		GameObject lock3 = Ui<Lockmap>("3").gameObject, lock4 = Ui<Lockmap>("4").gameObject;
		Engine.Frame(0.05f);
		Assert.False(lock3.activeSelf);
		Assert.True(lock4.activeSelf);

		// With mode 3, state_continue 4 and state_level3[49] set, lock 10 hides while lock 4 keeps
		// its shown state.
		RamboState.mode = 3;
		RamboState.state_continue = 4;
		RamboState.state_level3[49] = 1;
		GameObject lock10 = Ui<Lockmap>("10").gameObject;
		Engine.Frame(0.05f);
		Assert.False(lock10.activeSelf);
		Assert.True(lock4.activeSelf);
	}

	[Fact]
	public void StoryTypesDialogueSwapsSpeakersThenLoads()
	{
		Story story = Ui<Story>("Story");
		dfLabel t1 = Ui<dfLabel>("t1"), t2 = Ui<dfLabel>("t2"), t3 = Ui<dfLabel>("t3");
		story.text1 = t1.gameObject;
		story.text2 = t2.gameObject;
		story.text3 = t3.gameObject;
		GameObject nv1 = story.nv1 = new GameObject("nv1"), nv2 = story.nv2 = new GameObject("nv2");
		// check_story 2 plays a dialogue whose lines are typed into the labels. Portraits nv1 and
		// nv2 swap as the speaker changes, and Loading is loaded after the last line.
		RamboState.check_story = 2;
		Engine.Frame(0.05f);
		Assert.Equal("Very good Alex , but it's not enough", t1.Text);
		Assert.Equal(1.5f, t1.Width);
		Assert.False(nv2.activeSelf);
		// 202 frames, 10.1 s, take the dialogue to the second speaker's line, with nv2 shown and
		// nv1 hidden.
		Frames(202);
		Assert.Equal("????", t2.Text);
		Assert.True(nv2.activeSelf);
		Assert.False(nv1.activeSelf);
		// 119 frames, 5.95 s, later the first speaker returns with a new line, and t2's width is
		// back at 0.
		Frames(119);
		Assert.Equal("We've just found another enemy's", t1.Text);
		Assert.Equal(1.5f, t1.Width);
		Assert.Equal(0f, t2.Width);
		Assert.True(nv1.activeSelf);
		// After 564 more frames, 28.2 s, both closing lines are shown but nothing has loaded yet.
		// 40 frames, 2 s, later Loading is the only level loaded.
		Frames(564);
		Assert.Equal("-_- ! ohhh.....", t2.Text);
		Assert.Equal("base, go and kill them ", t3.Text);
		Assert.Empty(Application.loadedLevels);
		Frames(40);
		Assert.Equal(new[] { "Loading" }, Application.loadedLevels);
	}

	[Fact]
	public void StoryOtherValuePlaysFirstDialogueAndClickSkips()
	{
		Story story = Ui<Story>("Story");
		story.text1 = Ui<dfLabel>("t1").gameObject;
		story.text2 = story.text3 = story.nv1 = story.nv2 = new GameObject("x");
		// check_story 9 plays the first dialogue. text2, text3 and both portraits share one object
		// because this test reads only text1.
		RamboState.check_story = 9;
		Engine.Frame(0.05f);
		Assert.Equal("Hey Alex ,you've a mission", story.text1.GetComponent<dfLabel>().Text);
		// Clicking the Bg sprite skips the rest, and Loading has loaded within a second.
		Button<dfSprite>(story.gameObject, "Bg").DoClick();
		Engine.Run(1f, 0.05f);
		Assert.Equal(new[] { "Loading" }, Application.loadedLevels);
	}

	[Fact]
	public void MainMenuPanelTurnsEachFrame()
	{
		MainMenuScript menu = Ui<MainMenuScript>("Menu");
		menu.panelRotation = new GameObject("Panel");
		menu.rotateSpeed = 9f;
		// Ten 1 s frames at rotateSpeed 9 turn the panel to 90 degrees about z.
		Engine.Run(10f, 1f);
		Assert.Equal(90f, menu.panelRotation.transform.eulerAngles.z, 3);
		// Per frame, whatever the frame's length.
		Engine.Frame(0.001f);
		Assert.Equal(99f, menu.panelRotation.transform.eulerAngles.z, 3);
	}

	[Fact]
	public void FixCamSetsChildAspectAndResolution()
	{
		// The screen starts at 1280 by 720, and FixCam sets it to 800 by 480. The camera on its
		// Cam child gets aspect 800/480 = 5/3. A second FixCam on an object with no Cam child runs
		// in the same frame.
		Screen.SetResolution(1280, 720, true);
		GameObject rig = new GameObject("Rig");
		Camera cam = GameplayScene.Child(rig, "Cam").AddComponent<Camera>();
		rig.AddComponent<FixCam>();
		Ui<FixCam>("NoCamera");
		Engine.Frame(0.05f);
		Assert.Equal(5f / 3f, cam.aspect, 4);
		Assert.Equal(800, Screen.width);
		Assert.Equal(480, Screen.height);
	}

	[Fact]
	public void VolumesFollowSettingsLiveOnlyInMenu()
	{
		// In the Menu scene both sources follow RamboState.musicVol and sfxVol on every frame.
		Application.loadedLevelName = "Menu";
		GameObject music = new GameObject("Music"), sfx = new GameObject("Sfx");
		AudioSource ms = music.AddComponent<AudioSource>(), ss = sfx.AddComponent<AudioSource>();
		music.AddComponent<VolumeMusic>();
		sfx.AddComponent<VolumeSound>();
		RamboState.musicVol = 0.3f;
		RamboState.sfxVol = 0.4f;
		Engine.Frame(0.05f);
		Assert.Equal(0.3f, ms.volume);
		Assert.Equal(0.4f, ss.volume);
		RamboState.musicVol = 0.6f;
		RamboState.sfxVol = 0.7f;
		Engine.Frame(0.05f);
		Assert.Equal(0.6f, ms.volume);
		Assert.Equal(0.7f, ss.volume);
		// Awake and Start each ask for an interstitial.
		Assert.Equal(2, GoogleMobileAdControll.interstitialRequests);

		// In another scene the volumes keep their last values, 0.6 and 0.7, although the settings
		// change.
		Application.loadedLevelName = "Gameplay";
		RamboState.musicVol = 0.1f;
		RamboState.sfxVol = 0.2f;
		Engine.Frame(0.05f);
		Assert.Equal(0.6f, ms.volume);
		Assert.Equal(0.7f, ss.volume);
	}

	[Fact]
	public void LeaderBoardReportsSumOfScoresAndShowsBoard()
	{
		// The three scores sum to 350.5 during the first frame, and the reported long drops the
		// half. The 1000 set after that frame is not included.
		RamboState.scores[0] = 100.5f;
		RamboState.scores[10] = 50f;
		RamboState.scores[49] = 200f;
		GameObject board = new GameObject("Board");
		board.AddComponent<LeaderBoard>();
		Engine.Frame(0.05f);
		RamboState.scores[1] = 1000f;
		Button<dfSprite>(board, "Bt_leaderboard").DoClick();
		Assert.True(Social.localUser.authenticated);
		Assert.Equal(350L, Social.reportedScores["LEADERBOARD_ID"]);
		Assert.Equal(1, Social.leaderboardShown);
		// Every click shows the board again, so the count rises to 2.
		Button<dfSprite>(board, "Bt_leaderboard").DoClick();
		Assert.Equal(2, Social.leaderboardShown);
	}

	[Fact]
	public void SaleBannerKeptOnlyWithBothFlagsAndClickRemovesIt()
	{
		// With check_sale and check_off_sale both true the banner stays. Bt_close destroys it and
		// clears check_off_sale, so the next banner removes itself on its first frame.
		RamboState.check_sale = true;
		RamboState.check_off_sale = true;
		GameObject sale = new GameObject("Sale");
		sale.AddComponent<SaleControl>();
		Engine.Frame(0.05f);
		Assert.NotNull(GameObject.Find("Sale"));
		Button<dfSprite>(sale, "Bt_close").DoClick();
		Assert.Null(GameObject.Find("Sale"));
		Assert.False(RamboState.check_off_sale);

		Ui<SaleControl>("Sale");
		Engine.Frame(0.05f);
		Assert.Null(GameObject.Find("Sale"));
	}

	[Fact]
	public void SaleShopHidesOffersWithoutSale()
	{
		// Without check_sale, all five offers are hidden after the first frame.
		saleShopcontrol off = Ui<saleShopcontrol>("Shop");
		off.v1 = new GameObject("v1");
		off.v2 = new GameObject("v2");
		off.v3 = new GameObject("v3");
		off.v4 = new GameObject("v4");
		off.v5 = new GameObject("v5");
		Engine.Frame(0.05f);
		Assert.False(off.v1.activeSelf || off.v2.activeSelf || off.v3.activeSelf || off.v4.activeSelf || off.v5.activeSelf);

		RamboState.check_sale = true;
		saleShopcontrol on = Ui<saleShopcontrol>("Shop");
		// The five fields share one object, so checking v1 covers all of them.
		on.v1 = on.v2 = on.v3 = on.v4 = on.v5 = new GameObject("v");
		Engine.Frame(0.05f);
		Assert.True(on.v1.activeSelf);
	}
}
