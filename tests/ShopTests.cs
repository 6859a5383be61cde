/*
 * Exercises the shop panels. These are the money-pack panel, which shows dola and sends product
 * ids to OpenIAB, and the health panel, which trades dola for health. The rest are the unlock
 * dialog for guns and outfits, the shop tutorial hints and the achievement screen. Helpers build
 * each panel together with the named scene objects it finds, such as labels, tweens, the 3D camera
 * and audio. The tests assert on RamboState, PlayerPrefs and those objects. Closing a panel moves
 * it to a fixed off-screen x. Too little dola for a health pack or an unlock plays the money-pack
 * tween and sets check_iab.
 */
using OnePF;
using UnityEngine;
using Xunit;

public class ShopTests : GameTest
{
	// The money-pack panel of the Shop scene, its money label, the free-coin tween and the 3D camera (off).
	static GameObject DolaPanel(out Camera cam)
	{
		// The panel is a dfPanel so its close position can be read. The 3D camera starts off so
		// the tests can see whether closing turns it back on.
		GameObject panel = GameplayScene.Gui<dfPanel>("IAB_dola");
		panel.AddComponent<dfTweenVector3>();
		panel.AddComponent<IAB_dola_control>();
		Ui<dfLabel>("DolaIAB1");
		Ui<dfTweenVector3>("Freecoin");
		cam = Ui<Camera>("Camera 3D");
		cam.enabled = false;
		return panel;
	}

	[Fact]
	public void MoneyPackPanelShowsDolaAsksBillingAndCloses()
	{
		Application.loadedLevelName = "Shop";
		// The label shows 1234567 grouped as 1,234,567 after the first frame. Bt_removeAds stays
		// shown while check_ads is unset.
		RamboState.dola = 1234567;
		GameObject panel = DolaPanel(out Camera cam);
		GameObject removeAds = Button<dfSprite>(panel, "Bt_removeAds").gameObject;
		Engine.Frame(0.05f);
		Assert.Equal("1,234,567", GameObject.Find("DolaIAB1").GetComponent<dfLabel>().Text);
		Assert.True(removeAds.activeSelf);

		// The five pack buttons each add their product id to OpenIAB.requests in click order.
		// Bt_IAB9 adds nothing, and none of the requests changes dola.
		foreach (string bt in new[] { "Bt_IAB1", "Bt_IAB2", "Bt_IAB3", "Bt_IAB4", "Bt_removeAds", "Bt_IAB9" })
			Button<dfSprite>(panel, bt).DoClick();
		Assert.Equal(new[] { "buydola1", "buydola2", "buydola3", "buydola4", "removeads" }, OpenIAB.requests);
		Assert.Equal(1234567, RamboState.dola);

		// Bt_FreeIAB starts the Freecoin tween.
		Button<dfSprite>(panel, "Bt_FreeIAB").DoClick();
		Assert.True(GameObject.Find("Freecoin").GetComponent<dfTweenVector3>().IsPlaying);

		// Closing in the Shop scene moves the panel to x -10000, sets timeScale back to 1 from 0,
		// clears check_iab and turns the 3D camera on.
		Time.timeScale = 0;
		RamboState.check_iab = true;
		Button<dfSprite>(panel, "Bt_backIAB").DoClick();
		Assert.Equal(new Vector3(-10000, 0, 0), panel.GetComponent<dfPanel>().RelativePosition);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(RamboState.check_iab);
		Assert.True(cam.enabled);
	}

	[Fact]
	public void MoneyPackRulesGroupingAdsBoughtAndCameraOutsideShop()
	{
		Application.loadedLevelName = "Gameplay";
		RamboState.check_ads = 1;
		GameObject panel = DolaPanel(out Camera cam);
		IAB_dola_control c = panel.GetComponent<IAB_dola_control>();
		// formatString puts a comma before every third digit from the right. 999 stays as it is,
		// 1000 becomes 1,000 and 123456 becomes 123,456.
		Assert.Equal("999", c.formatString(999));
		Assert.Equal("123,456", c.formatString(123456));
		Assert.Equal("1,000", c.formatString(1000));
		GameObject removeAds = Button<dfSprite>(panel, "Bt_removeAds").gameObject;
		Engine.Frame(0.05f);
		// check_ads 1 hides the remove-ads button. Outside the Shop scene, closing leaves the 3D
		// camera off.
		Assert.False(removeAds.activeSelf);
		Button<dfSprite>(panel, "Bt_backIAB").DoClick();
		Assert.False(cam.enabled);
	}

	// The health panel, the money-pack panel's tween and Rambo's audio.
	static GameObject HealthPanel()
	{
		GameObject panel = GameplayScene.Gui<dfPanel>("IAB_mang");
		panel.AddComponent<IAB_mau_control>();
		Ui<dfLabel>("DolaIAB2");
		Ui<dfTweenVector3>("IAB_dola");
		Ui<AudioSource>("Rambo");
		return panel;
	}

	[Fact]
	public void HealthPacksCostDolaForHealth()
	{
		Application.loadedLevelName = "Gameplay";
		// In Gameplay, Bt_IAB2 costs 9500 and adds 10 to the current health. 10000 becomes 500,
		// hp_rambo goes from 2 to 12, and the label shows 500 on the next frame.
		RamboState.dola = 10000;
		RamboState.hp_rambo = 2;
		GameObject panel = HealthPanel();
		Button<dfSprite>(panel, "Bt_IAB2").DoClick();
		Assert.Equal(500, RamboState.dola);
		Assert.Equal(12f, RamboState.hp_rambo);
		Engine.Frame(0.05f);
		Assert.Equal("500", GameObject.Find("DolaIAB2").GetComponent<dfLabel>().Text);

		// Elsewhere the maximum grows and is saved; an exact balance is enough.
		Application.loadedLevelName = "Shop";
		// The four gains add 1 + 10 + 15 + 25 = 51 to HP_RAMBO. The saved HP of 54 therefore means
		// HP_RAMBO was 3 before the loop, and hp_rambo stays at the 12 from the Gameplay purchase.
		int[] price = { 1000, 9500, 14000, 22000 }, health = { 1, 10, 15, 25 };
		for (int i = 0; i < 4; i++) {
			RamboState.dola = price[i];
			float hp = RamboState.HP_RAMBO;
			Button<dfSprite>(panel, "Bt_IAB" + (i + 1)).DoClick();
			Assert.Equal(0, RamboState.dola);
			Assert.Equal(hp + health[i], RamboState.HP_RAMBO);
		}
		Assert.Equal(54f, PlayerPrefs.GetFloat("HP"));
		Assert.Equal(12f, RamboState.hp_rambo);

		// Bt_backIAB moves the health panel to x -10000 as well.
		Button<dfSprite>(panel, "Bt_backIAB").DoClick();
		Assert.Equal(new Vector3(-10000, 0, 0), panel.GetComponent<dfPanel>().RelativePosition);
	}

	[Fact]
	public void HealthPackShortOfMoneyOpensMoneyPacksAndPauses()
	{
		Application.loadedLevelName = "Gameplay";
		// 21999 is one short of the 22000 price of Bt_IAB4, so nothing is spent and health stays
		// 2. The money-pack tween plays, check_iab is set, time stops and Rambo's AudioSource is
		// disabled.
		RamboState.dola = 21999;
		RamboState.hp_rambo = 2;
		GameObject panel = HealthPanel();
		Button<dfSprite>(panel, "Bt_IAB4").DoClick();
		Assert.Equal(21999, RamboState.dola);
		Assert.Equal(2f, RamboState.hp_rambo);
		Assert.True(GameObject.Find("IAB_dola").GetComponent<dfTweenVector3>().IsPlaying);
		Assert.True(RamboState.check_iab);
		Assert.Equal(0f, Time.timeScale);
		Assert.False(GameObject.Find("Rambo").GetComponent<AudioSource>().enabled);
	}

	// The Shop scene's unlock dialog, its showroom and the money-pack panel.
	static GameObject UnlockDialog(out Camera cam)
	{
		GameObject dialog = GameplayScene.Gui<dfPanel>("Unlockgun");
		dialog.AddComponent<UnlockGunScrip>();
		Ui<ShowRoom>("ShowRoom");
		Ui<dfTweenVector3>("IAB_dola");
		cam = Ui<Camera>("Camera 3D");
		cam.enabled = false;
		return dialog;
	}

	[Fact]
	public void UnlockBuysGunsAndOutfitsAtTheirPrices()
	{
		Application.loadedLevelName = "Shop";
		GameObject dialog = UnlockDialog(out Camera cam);
		// Prices for state_unlock 1 to 16 in order. Each buy starts with its price plus 5, so the
		// 5 left shows that exactly the price was taken.
		int[] price = { 1000, 1500, 2500, 5000, 7500, 25000, 45000, 7000, 12000, 25000, 35000, 55000, 65000, 80000, 120000, 210000 };
		for (int s = 1; s <= 16; s++) {
			RamboState.state_unlock = s;
			RamboState.dola = price[s - 1] + 5;
			cam.enabled = false;
			Button<dfSprite>(dialog, "BtYesUnlockGun").DoClick();
			Assert.Equal(5, RamboState.dola);
			Assert.True(cam.enabled);
		}
		// The 16 purchases fill all 7 gun entries and all 9 outfit entries, each also saved under
		// its unlockgunN or unlockclothesN key. Each purchase turns the 3D camera on, and the
		// dialog ends at x -2000 with check_unlock_shop set.
		Assert.Equal(new[] { 1, 1, 1, 1, 1, 1, 1 }, RamboState.check_unlock_gun);
		Assert.Equal(new[] { 1, 1, 1, 1, 1, 1, 1, 1, 1 }, RamboState.check_unlock_clothes);
		Assert.Equal(1, PlayerPrefs.GetInt("unlockgun2"));
		Assert.Equal(1, PlayerPrefs.GetInt("unlockgun6"));
		Assert.Equal(1, PlayerPrefs.GetInt("unlockclothes0"));
		Assert.Equal(1, PlayerPrefs.GetInt("unlockclothes8"));
		Assert.True(RamboState.check_unlock_shop);
		Assert.Equal(new Vector3(-2000, 0, 0), dialog.GetComponent<dfPanel>().RelativePosition);
	}

	[Fact]
	public void UnlockShortOfMoneyOpensMoneyPacksAndNoOnlyCloses()
	{
		Application.loadedLevelName = "Shop";
		GameObject dialog = UnlockDialog(out Camera cam);
		// state_unlock 9 costs 12000, one more than the 11999 held. Outfit 1 stays locked and
		// unsaved, the money-pack tween plays with check_iab set, and the 3D camera stays off.
		RamboState.state_unlock = 9;
		RamboState.dola = 11999;
		Button<dfSprite>(dialog, "BtYesUnlockGun").DoClick();
		Assert.Equal(11999, RamboState.dola);
		Assert.Equal(0, RamboState.check_unlock_clothes[1]);
		Assert.False(PlayerPrefs.HasKey("unlockclothes1"));
		Assert.True(GameObject.Find("IAB_dola").GetComponent<dfTweenVector3>().IsPlaying);
		Assert.True(RamboState.check_iab);
		Assert.False(cam.enabled);

		// Even with enough dola, BtNoUnlockGun spends and unlocks nothing. It only moves the
		// dialog to x -2000 and turns the camera on.
		RamboState.dola = 50000;
		RamboState.state_unlock = 1;
		dialog.GetComponent<dfPanel>().RelativePosition = Vector3.zero;
		Button<dfSprite>(dialog, "BtNoUnlockGun").DoClick();
		Assert.Equal(50000, RamboState.dola);
		Assert.Equal(0, RamboState.check_unlock_gun[0]);
		Assert.Equal(new Vector3(-2000, 0, 0), dialog.GetComponent<dfPanel>().RelativePosition);
		Assert.True(cam.enabled);
	}

	[Fact]
	public void ShopTutorialsPlaceHintsUntilSeen()
	{
		// At level 4 with the shop tutorial unseen, the first frame places the hand and sets the
		// hint "Select  weapon". Changing state moves each tutorial's hand, angle and hint to that
		// step's values.
		TutorialShop shop = Ui<TutorialShop>("Tutorial");
		shop.bantay = GameplayScene.Gui<dfSprite>("Hand");
		shop.text = GameplayScene.Gui<dfLabel>("Hint");
		RamboState.level = 4;
		TutorialShopFashion fashion = Ui<TutorialShopFashion>("TutorialFashion");
		fashion.bantay = GameplayScene.Gui<dfSprite>("Hand2");
		fashion.text = GameplayScene.Gui<dfLabel>("Hint2");
		Engine.Frame(0.05f);
		Assert.Equal(new Vector3(257, 475, 0), shop.bantay.GetComponent<dfSprite>().RelativePosition);
		Assert.Equal("Select  weapon", shop.text.GetComponent<dfLabel>().Text);
		// Step 3 of the weapon tutorial turns the hand to 132 degrees and moves its hint. Step 2
		// of the outfit tutorial gives its own hand position and text.
		shop.state = 3;
		fashion.state = 2;
		Engine.Frame(0.05f);
		Assert.Equal(new Vector3(541, 468, 0), shop.bantay.GetComponent<dfSprite>().RelativePosition);
		Assert.Equal(132f, shop.bantay.transform.eulerAngles.z, 2);
		Assert.Equal(new Vector3(59, 287, 0), shop.text.GetComponent<dfLabel>().RelativePosition);
		Assert.Equal("Tap here to buy", fashion.text.GetComponent<dfLabel>().Text);
		Assert.Equal(new Vector3(423, 676, 0), fashion.bantay.GetComponent<dfSprite>().RelativePosition);

		// With huongdanshop 1 and level 5, newly added tutorials of both kinds destroy themselves
		// on their first frame. The earlier outfit tutorial is not removed.
		RamboState.huongdanshop = 1;
		RamboState.level = 5;
		TutorialShop seen = Ui<TutorialShop>("Tutorial2");
		TutorialShopFashion other = Ui<TutorialShopFashion>("TutorialFashion2");
		seen.bantay = other.bantay = shop.bantay;
		seen.text = other.text = shop.text;
		Engine.Frame(0.05f);
		Assert.Null(GameObject.Find("Tutorial2"));
		Assert.Null(GameObject.Find("TutorialFashion2"));
		Assert.NotNull(GameObject.Find("TutorialFashion"));
	}

	// The achievement screen: its labels, badges, icons "v1" and "v2", fireworks prefab and reward sound.
	static RewardAchievement Achievements()
	{
		foreach (string l in new[] { "Label Number Achievement", "Label Number Armory", "Label Number Destroy", "Label Number Character", "Label Number Achievement3", "Number_newachi1", "Number_newachi2", "Dola" })
			Ui<dfLabel>(l);
		Ui<dfSprite>("v1");
		Ui<dfSprite>("v2");
		GameObject screen = new GameObject("Achievement");
		screen.AddComponent<AudioSource>();
		RewardAchievement r = screen.AddComponent<RewardAchievement>();
		r.phaohoa = Engine.Prefab("phaohoa");
		r.nhanthuong = new AudioClip("nhanthuong");
		r.new1 = new GameObject("new1");
		r.new2 = new GameObject("new2");
		r.new3 = new GameObject("new3");
		return r;
	}

	static string Text(string label)
	{
		return GameObject.Find(label).GetComponent<dfLabel>().Text;
	}

	[Fact]
	public void AchievementsUnlockByRulesAndShowCounts()
	{
		RamboState.gun_buy[1] = 1;
		RamboState.gun_buy[0] = 2;
		for (int i = 0; i < 10; i++)
			RamboState.state_level1[i] = 3;
		// state_level1 holds 11 entries of 3, which is 33 stars and passes the 30-star rules named
		// below.
		RamboState.state_level1[45] = 3;
		RamboState.check_ads = 1;
		AchievementState.achievement[1] = 1;
		AchievementState.rewardachievement[1] = 1;
		AchievementState.achievement[20] = AchievementState.rewardachievement[20] = 1;
		RamboState.dola = 900;
		RewardAchievement r = Achievements();
		Engine.Frame(0.05f);

		// 0 (a gun at level 1), 1 (already), 38 (ads), 42 and 43 (30 stars), 44 (30 in the city), 20.
		int[] unlocked = { 0, 1, 20, 38, 42, 43, 44 };
		// All 55 entries are checked, so no achievement outside the list is unlocked.
		for (int i = 0; i < 55; i++)
			Assert.Equal(System.Array.IndexOf(unlocked, i) >= 0 ? 1 : 0, AchievementState.achievement[i]);
		// Each new unlock is saved under stateachievementN. Achievement 1 was unlocked before the
		// screen opened and gets no key.
		Assert.Equal(1, PlayerPrefs.GetInt("stateachievement0"));
		Assert.Equal(1, PlayerPrefs.GetInt("stateachievement44"));
		Assert.False(PlayerPrefs.HasKey("stateachievement1"));
		// 38 is unlocked after the count, so it counts from the next Start.
		Assert.Equal("6/55", Text("Label Number Achievement"));
		// The group labels count unlocked entries against group totals of 15 and 20.
		Assert.Equal("2/15", Text("Label Number Armory"));
		Assert.Equal("1/20", Text("Label Number Destroy"));
		Assert.Equal("3/20", Text("Label Number Character"));
		Assert.Equal("3/20", Text("Label Number Achievement3"));
		// Number_newachi1 shows 1 and new1 and new3 are on, while Number_newachi2 is empty and
		// new2 is off. Icon v1 ends transparent and v2 opaque.
		Assert.Equal("1", Text("Number_newachi1"));
		Assert.Equal("", Text("Number_newachi2"));
		Assert.True(r.new1.activeSelf);
		Assert.False(r.new2.activeSelf);
		Assert.True(r.new3.activeSelf);
		Assert.Equal(0f, GameObject.Find("v1").GetComponent<dfSprite>().Opacity);
		Assert.Equal(1f, GameObject.Find("v2").GetComponent<dfSprite>().Opacity);
		Assert.Equal("900", Text("Dola"));

		// A gain counts up by a third of the balance a second.
		RamboState.dola = 1800;
		// By 0.55 s the shown balance has risen by 300 to 1,200. After 1.5 s more it stops at
		// 1,800 instead of passing it.
		Engine.Run(0.55f, 0.05f);
		Assert.Equal("1,200", Text("Dola"));
		Engine.Run(1.5f, 0.05f);
		Assert.Equal("1,800", Text("Dola"));

		// Marking reward 0 and calling update_newachi clears new1. creat_phaohoa spawns one
		// fireworks clone and plays the nhanthuong clip once on the screen's AudioSource.
		AchievementState.rewardachievement[0] = 1;
		r.update_newachi();
		Assert.False(r.new1.activeSelf);
		r.creat_phaohoa();
		Assert.NotNull(GameObject.Find("phaohoa(Clone)"));
		Assert.Equal("nhanthuong", Assert.Single(r.audio.played).name);
	}

	[Fact]
	public void AchievementMilestonesCountUnlockedOnes()
	{
		// Ten achievements, 15 to 24, are set beforehand. 40 entries of 3 in state_level1 give 120
		// stars.
		for (int i = 15; i < 25; i++)
			AchievementState.achievement[i] = 1;
		for (int i = 0; i < 40; i++)
			RamboState.state_level1[i] = 3;
		Achievements();
		Engine.Frame(0.05f);
		// 120 stars: 42, 43, 48, 54 and the four groups 44 to 47; with the ten before, 18 count.
		for (int i = 42; i <= 48; i++)
			Assert.Equal(1, AchievementState.achievement[i]);
		Assert.Equal(1, AchievementState.achievement[54]);
		// At least nineteen entries end unlocked (15 to 24, 42 to 48, 51 and 54), yet the label
		// reads 18. One of them is therefore unlocked after the count is taken.
		Assert.Equal(1, AchievementState.achievement[51]);
		Assert.Equal(0, AchievementState.achievement[52]);
		Assert.Equal("18/55", Text("Label Number Achievement"));
	}
}
