/*
 * Plays the gameplay scene with bears, agents, bosses, fly bosses, hostages, bullets and rocket
 * blasts, frame by frame. It checks the static tallies in RamboState and AchievementState: money,
 * score, combo, enemy counts and achievements. Every test starts from Scene, which seeds Random,
 * fixes the tutorial flag, mode and level name, builds the scene and gives the music object its
 * clips. The helpers Hold, Until and Shoot feed touches and frames, while Box, Agent, Boss and
 * Flyboss assemble enemies by hand from colliders, child objects and prefabs.
 */
using System;
using System.Linq;
using UnityEngine;
using com.dev.util.lib.Pathfinding;
using Xunit;

public class EnemyTests : GameTest
{
	const float dt = 1f / 30;
	// The screen centre aims here once Rambo crouches at (0, 0, 5).
	static readonly Vector3 aim = new Vector3(0.7f, 0.5f, 15);

	/// <summary>
	/// The seed makes random choices in the scripts repeat from run to run. The hostage theory
	/// passes other seeds to pick whether a coin drops.
	/// </summary>
	static TouchScreen Scene(int seed = 7)
	{
		UnityEngine.Random.seed = seed;
		RamboState.check_huongdan = 1;
		RamboState.mode = 2;
		Application.loadedLevelName = "Gameplay";
		TouchScreen touch = GameplayScene.Build(Vector3.zero, new Vector3(0, 0, 5), new Vector3(0, 0, 20));
		MusicControl ms = Get<MusicControl>("ms");
		ms.oto_no = new AudioClip("oto_no");
		ms.continchet = new AudioClip("continchet");
		ms.giaithoatcontin = new AudioClip("giaithoatcontin");
		return touch;
	}

	/// <summary>
	/// Sends a touch at (400, 240), the point the tests aim at the aim position, for one frame. It
	/// then leaves a Stationary touch in place, so later frames see the finger still held. With
	/// Ended, both frames carry Ended.
	/// </summary>
	static void Hold(TouchPhase phase = TouchPhase.Began)
	{
		Input.SetTouches(new Touch { position = new Vector2(400, 240), phase = phase });
		Engine.Frame(dt);
		Input.SetTouches(new Touch { position = new Vector2(400, 240), phase = phase == TouchPhase.Began ? TouchPhase.Stationary : phase });
	}

	/// <summary>
	/// Advances 1/30 s frames until done holds or the time runs out, then asserts done once more. A
	/// timeout therefore fails the test and does not pass silently. The final check calls done an
	/// extra time, which matters for predicates with side effects.
	/// </summary>
	static void Until(Func<bool> done, float seconds = 12)
	{
		for (float t = 0; t < seconds && !done(); t += dt)
			Engine.Frame(dt);
		Assert.True(done());
	}

	static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }

	/// <summary>
	/// The popup's shown number is the text of the TextMesh reached through the Text component of
	/// the chu(Clone) object.
	/// </summary>
	static string Popup() { return Get<Text>("chu(Clone)").text.GetComponent<TextMesh>().text; }

	static bool Played(string clip) { return Get<AudioSource>("ms").played.Any(c => c.name == clip); }

	/// <summary>
	/// Faces is true when the forward axis lies within about 8.1 degrees of the target, since
	/// acos(0.99) ≈ 8.1°.
	/// </summary>
	static bool Faces(Transform t, Vector3 target) { return Vector3.Dot(t.forward, (target - t.position).normalized) > 0.99f; }

	static Vector3 RamboAt { get { return GameObject.Find("Rambo").transform.position; } }

	/// <summary>
	/// BoxCollider ignores rotation, so the collider is an axis-aligned cube of edge size centred
	/// on pos.
	/// </summary>
	static GameObject Box(string name, string tag, Vector3 pos, float size = 1)
	{
		GameObject go = new GameObject(name) { tag = tag };
		go.transform.position = pos;
		go.AddComponent<BoxCollider>().size = Vector3.one * size;
		return go;
	}

	static WaypointAgent Agent(string tag, params Vector3[] points)
	{
		// The body box is a unit cube at the first waypoint. With y 0 it spans y -0.5 to 0.5.
		GameObject go = Box("Agent" + tag, tag, points[0]);
		go.AddComponent<Animator>();
		// lech offsets the corpse: an agent at y 0 leaves its chuotgia corpse at y 0.2, as a later
		// test checks.
		go.AddComponent<EnemyScrip>().lech = new Vector3(0, 0.2f, 0);
		WaypointAgent agent = go.AddComponent<WaypointAgent>();
		agent.path = GameplayScene.Path(tag + "Path", points);
		agent.model = GameplayScene.Child(go, "model");
		agent.xuong1 = GameplayScene.Child(go, "xuong1");
		agent.xuong2 = GameplayScene.Child(go, "xuong2");
		agent.chuotgia = Engine.Prefab("chuotgia");
		GameObject head = GameplayScene.Child(go, "head");
		// The head box is 0.8 wide at local y 0.9, so it spans y 0.5 to 1.3 above the body.
		// HeadControl.enemy links head hits back to the body object.
		head.transform.localPosition = new Vector3(0, 0.9f, 0);
		head.AddComponent<BoxCollider>().size = Vector3.one * 0.8f;
		head.AddComponent<HeadControl>().enemy = go;
		return agent;
	}

	static WaypointBoss Boss(int hp, params Vector3[] points)
	{
		// Bosses and fly bosses use a 2-unit box and speed 5, and HP sets how many hits they take.
		// The HP theory below shows that the mode can override it.
		GameObject go = Box("Boss", "boss", points[0], 2);
		go.AddComponent<AudioSource>();
		WaypointBoss boss = go.AddComponent<WaypointBoss>();
		boss.HP = hp;
		boss.speed = 5;
		boss.path = GameplayScene.Path("BossPath", points);
		boss.model = GameplayScene.Child(go, "model");
		boss.sung = GameplayScene.Child(go, "sung").transform;
		boss.xe = GameplayScene.Child(go, "xe").transform;
		boss.banhtruoc = GameplayScene.Child(go, "banhtruoc").transform;
		boss.banhsau = GameplayScene.Child(go, "banhsau").transform;
		boss.no = Engine.Prefab("bossno");
		return boss;
	}

	static WaypointFlyboss Flyboss(int hp, params Vector3[] points)
	{
		GameObject go = Box("Flyboss", "bossfly", points[0], 2);
		go.AddComponent<AudioSource>();
		WaypointFlyboss fly = go.AddComponent<WaypointFlyboss>();
		fly.HP = hp;
		fly.speed = 5;
		fly.path = GameplayScene.Path("FlyPath", points);
		fly.model = GameplayScene.Child(go, "model");
		fly.quatdit = GameplayScene.Child(go, "quatdit").transform;
		fly.canhquat = GameplayScene.Child(go, "canhquat").transform;
		fly.no = Engine.Prefab("flyno");
		return fly;
	}

	// The blast prefab with its corpses and effect, as the scene gives it to the rocket.
	static GameObject Blast()
	{
		// Uses the rocket prefab's own blast, so the corpses and effects it carries match what a
		// real rocket spawns.
		return Get<TouchScreen>("Rambo").bullet4.GetComponent<BulletScrip_Tenlua>().no;
	}

	static GameObject Fire(GameObject prefab, Vector3 at)
	{
		return (GameObject)GameObject.Instantiate(prefab, at, Quaternion.identity);
	}

	static void Shoot(Vector3 target)
	{
		// The bullet starts 3 units short of the target along -z and is sent to it. The 0.2 s run
		// gives it time to arrive and register the hit.
		Fire(GameplayScene.Bullet(), target - new Vector3(0, 0, 3)).GetComponent<BulletScrip>().SetVantoc(target);
		Engine.Run(0.2f, dt);
	}

	[Fact]
	public void BearStopsToShootFacingRamboAndHeldTouchKillsIt()
	{
		Scene();
		// The bear's middle waypoint is aim, so once it stops to shoot it stands where the held
		// centre touch aims. state_hostage 1 ties it to a hostage, which the check_hostage1
		// assertion covers.
		WaypointBear bear = GameplayScene.Bear("Enemy", new Vector3(-6, 0.5f, 15), aim, new Vector3(6, 0.5f, 15));
		bear.GetComponent<EnemyBearScrip>().lech = Vector3.up;
		bear.state_hostage = 1;
		Animator ani = bear.GetComponent<Animator>();
		Hold();

		Until(() => ani.GetBool("shot"));
		Vector3 stop = bear.transform.position;
		Assert.True(Vector3.Distance(stop, aim) < 0.25f);
		Assert.True(Faces(bear.transform, RamboAt));
		bool blinked = false;
		// blinked records a frame where the model is hidden while number_panda is still 0. It
		// shows that a hit blinks the bear before its death is counted.
		Until(() => {
			blinked |= !bear.model.activeSelf && AchievementState.number_panda == 0;
			return AchievementState.number_panda == 1;
		}, 3);

		Assert.True(blinked);
		Assert.Equal(150, RamboState.dola);
		Assert.Equal(10f, RamboState.score);
		Assert.Equal(1, RamboState.combo);
		Assert.Equal("+150", Popup());
		// The corpse lands at the stop point plus the bear's lech of (0, 1, 0).
		Assert.Equal(stop + Vector3.up, GameObject.Find("gaugia(Clone)").transform.position);
		Assert.False(RamboState.check_hostage1);
		Assert.Equal(0, RamboState.number_enemy);
		// After dying the bear is back at its first waypoint with its collider off. The last line
		// expects the collider back within 5 s, ready for its next life.
		Assert.Equal(new Vector3(-6, 0.5f, 15), bear.transform.position);
		Assert.False(bear.GetComponent<BoxCollider>().enabled);
		Until(() => bear.GetComponent<BoxCollider>().enabled, 5);
	}

	[Fact]
	public void NextRunStartsWithNoBearsOut()
	{
		Scene();
		RamboState.level = 1;
		GameplayScene.Bear("A", new Vector3(-10, 0.5f, 30), new Vector3(10, 0.5f, 30));
		Until(() => RamboState.number_enemy == 1);
		// Loading the level again and rebuilding the scene must not carry the first bear's count
		// over. One walking bear gives 1, not 2.
		Application.LoadLevel("Gameplay");
		Scene();
		WaypointBear bear = GameplayScene.Bear("B", new Vector3(-10, 0.5f, 30), new Vector3(10, 0.5f, 30));
		Until(() => bear.GetComponent<Animator>().GetBool("chay"));
		Assert.Equal(1, RamboState.number_enemy);
	}

	[Fact]
	public void BearHoldsAtEachWaypointThenWalksOn()
	{
		Scene();
		WaypointBear bear = GameplayScene.Bear("Bear", new Vector3(-2, 0.5f, 30), new Vector3(2, 0.5f, 30), new Vector3(2, 0.5f, 34));
		Animator ani = bear.GetComponent<Animator>();
		Until(() => ani.GetBool("shot"));
		Vector3 stop = bear.transform.position;
		// The bear holds still and keeps shooting for at least 2.9 s at its stop. By 3.1 s it
		// walks on toward the z 34 waypoint.
		Engine.Run(2.9f, dt);
		Assert.Equal(stop, bear.transform.position);
		Assert.True(ani.GetBool("shot"));
		Engine.Run(0.2f, dt);
		Assert.True(bear.transform.position.z > stop.z);
		Assert.True(ani.GetBool("chay"));
	}

	[Theory]
	[InlineData(4, 1, 1, 2)]
	[InlineData(1, 3, 2, 4)]
	[InlineData(0, 2, 0, 3)]
	public void BearsWalkUpToTheLevelCapAndLiveTheirLives(int level, int mode, int walking, int lives)
	{
		Scene();
		RamboState.level = level;
		RamboState.mode = mode;
		WaypointBear[] bears = {
			GameplayScene.Bear("A", new Vector3(-10, 0.5f, 30), new Vector3(10, 0.5f, 30)),
			GameplayScene.Bear("B", new Vector3(-10, 0.5f, 40), new Vector3(10, 0.5f, 40))
		};
		Engine.Run(7, dt);

		Assert.Equal(walking, RamboState.number_enemy);
		// A bear that never left its first waypoint stays at x -10 with its collider off, so the
		// three counts must agree.
		Assert.Equal(walking, bears.Count(b => b.transform.position.x > -10));
		Assert.Equal(walking, bears.Count(b => b.GetComponent<BoxCollider>().enabled));
		// Each life's grenade kill pays 150 before the bear is destroyed. The last one leaves dola
		// at 150 × lives and the bear equal to null.
		for (int i = 0; i < lives; i++) {
			Assert.False(bears[0] == null);
			bears[0].kill_grenade();
			Engine.Frame(dt);
		}
		Assert.True(bears[0] == null);
		Assert.Equal(150 * lives, RamboState.dola);
	}

	[Fact]
	public void BearCountsHitsOnlyWhileShootingAndDiesByHeadShotGrenadeOrThunder()
	{
		Scene();
		Control cube = Get<Control>("Cube");
		WaypointBear bear = GameplayScene.Bear("Bear", new Vector3(-2, 0.5f, 30), new Vector3(2, 0.5f, 30));
		GameObject head = GameplayScene.Child(bear.gameObject, "head");
		head.transform.localPosition = new Vector3(0, 1.3f, 0);
		head.AddComponent<BoxCollider>().size = Vector3.one * 0.6f;
		head.AddComponent<HeadControl>().enemy = bear.gameObject;
		Until(() => bear.checkMove);
		// These two hits land while the bear is still walking. The first Shoot below paying 0
		// shows that they were not counted.
		bear.shot();
		bear.shot();
		Until(() => bear.GetComponent<Animator>().GetBool("shot"));
		// At 99, the next panda kill reaches 100, so achievements 15 and 20 are expected and 21 is
		// not.
		AchievementState.number_panda = 99;

		Shoot(head.transform.position);
		Assert.Equal(0, RamboState.dola);
		Shoot(head.transform.position);
		Assert.Equal(150, RamboState.dola);
		Assert.Equal(1f, Get<dfSprite>("IconHeadshot").Opacity);
		Assert.Equal(1, AchievementState.achievement[15]);
		Assert.Equal(1, PlayerPrefs.GetInt("stateachievement15"));
		Assert.Equal(1, AchievementState.achievement[20]);
		Assert.Equal(1, PlayerPrefs.GetInt("stateachievement20"));
		Assert.Equal("Kill 100 Panda", Get<dfLabel>("noidung").Text);
		Assert.Equal(0, AchievementState.achievement[21]);

		// The first corpse is removed so that the null check after the grenade kill looks only for
		// a new corpse.
		GameObject.Destroy(GameObject.Find("gaugia(Clone)"));
		bear.kill_grenade();
		Assert.Equal(300, RamboState.dola);
		Assert.Null(GameObject.Find("gaugia(Clone)"));

		Engine.Run(0.8f, dt);
		// With check_vip set, the next kill is expected to pay 100 and show the vip effect. It
		// leaves 102 pandas counted (99 plus three kills) and the bear destroyed.
		RamboState.check_vip = true;
		Engine.Frame(dt);
		Assert.Equal(400, RamboState.dola);
		Assert.Equal("+100", Popup());
		Assert.NotNull(GameObject.Find("hieuungvip(Clone)"));
		Assert.Equal(102, AchievementState.number_panda);
		Assert.True(bear == null);
	}

	[Fact]
	public void LoopingBearLeavesTheCountBackOnWaypointZeroAndIsUncountedByAGrenadeOnTheWay()
	{
		Scene();
		RamboState.level = 1;
		WaypointBear bear = GameplayScene.Bear("Bear", new Vector3(-2, 0.5f, 30), new Vector3(2, 0.5f, 30));
		// number_enemy is 0 on arriving at waypoint 1 and becomes 1 once the bear walks on from
		// it. A grenade on the way back from waypoint 0 takes the count back to 0.
		Until(() => bear.currentWaypoint == 0 && bear.checkMove);
		Until(() => bear.currentWaypoint == 1);
		Assert.Equal(0, RamboState.number_enemy);
		Until(() => bear.currentWaypoint == 1 && bear.checkMove);
		Assert.Equal(1, RamboState.number_enemy);
		Assert.True(bear.model.activeSelf);

		Until(() => bear.currentWaypoint == 0 && bear.checkMove);
		bear.kill_grenade();
		Assert.Equal(0, RamboState.number_enemy);
	}

	[Fact]
	public void LaserHeadShotKillsAShootingBearAtOnceAndSparesAWalkingOne()
	{
		Scene();
		RamboState.state_sung = 3;
		WaypointBear bear = GameplayScene.Bear("Bear", new Vector3(-2, 0.5f, 30), new Vector3(2, 0.5f, 30));
		HeadControl head = GameplayScene.Child(bear.gameObject, "head").AddComponent<HeadControl>();
		head.enemy = bear.gameObject;
		Until(() => bear.checkMove);
		// With weapon state 3, a head shot on a walking bear changes nothing. The same shot once
		// the bear is shooting pays 150, takes it off the count and hides its model.
		head.headshotgau();
		Assert.Equal((0, 1, true), (RamboState.dola, RamboState.number_enemy, bear.model.activeSelf));
		Until(() => bear.GetComponent<Animator>().GetBool("shot"));
		head.headshotgau();
		Assert.Equal((150, 0, false), (RamboState.dola, RamboState.number_enemy, bear.model.activeSelf));
	}

	[Fact]
	public void HeldTouchHeadShotsAgentWhichRespawnsUntilItsLivesAreSpent()
	{
		Scene();
		// The agent's middle waypoint sits below aim at y 0, so the held touch hits it while it
		// stops there. The hippo's path at z 40 keeps it clear of the aim.
		WaypointAgent agent = Agent("Enemy", new Vector3(-6, 0, 15), new Vector3(0.7f, 0, 15), new Vector3(6, 0, 15));
		WaypointAgent hippo = Agent("Enemyhippo", new Vector3(-6, 0, 40), new Vector3(6, 0, 40));
		Hold();
		Until(() => AchievementState.number_mouse == 1);
		Hold(TouchPhase.Ended);

		Assert.Equal(150, RamboState.dola);
		Assert.Equal(10f, RamboState.score);
		Assert.Equal("+150", Popup());
		Assert.Equal(1f, Get<dfSprite>("IconHeadshot").Opacity);
		Assert.Equal(0.2f, GameObject.Find("chuotgia(Clone)").transform.position.y, 3);
		Assert.Equal(new Vector3(-6, 0, 15), agent.transform.position);
		Assert.False(agent.model.activeSelf);
		// A grenade on the hidden, dead agent must not pay again.
		agent.kill_grenade();
		Assert.Equal(150, RamboState.dola);

		// Lives two and three each wait for the model and collider to return, then end by grenade.
		// After the third the agent is destroyed and three mice are counted.
		for (int life = 2; life <= 3; life++) {
			Until(() => agent.model.activeSelf && agent.GetComponent<BoxCollider>().enabled, 5);
			agent.kill_grenade();
			Engine.Frame(dt);
		}
		Assert.True(agent == null);
		Assert.Equal(3, AchievementState.number_mouse);
		hippo.kill_grenade();
		// The hippo tag counts toward number_hippo. Four kills at 150 each give 600.
		Assert.Equal(1, AchievementState.number_hippo);
		Assert.Equal(600, RamboState.dola);
	}

	[Fact]
	public void BulletFliesToItsPointPassingOthersAndHitsTheBoss()
	{
		Scene();
		Box("fence", "raochan", new Vector3(0, 1, 10));
		WaypointBoss boss = Boss(2, new Vector3(0, 1, 20));
		// The first bullet flies from z 5 to a point at z 2, away from the fence and boss. It is
		// exactly at its target after 0.1 s, keeps going past it and is gone within 2 s.
		GameObject bullet = Fire(GameplayScene.Bullet(), new Vector3(0, 1, 5));
		bullet.GetComponent<BulletScrip>().SetVantoc(new Vector3(0, 1, 2));
		Engine.Run(0.1f, dt);
		Assert.Equal(new Vector3(0, 1, 2), bullet.transform.position);
		Engine.Frame(dt);
		Assert.True(bullet.transform.position.z < 2);
		Engine.Run(1.9f, dt);
		Assert.True(bullet == null);

		bullet = Fire(GameplayScene.Bullet(), new Vector3(0, 1, 5));
		// The second bullet passes the fence box at z 9.5–10.5 and reaches the boss box at z
		// 19–21. With HP 2 the first hit only hides the model, and the Shoot that follows kills it
		// for 2000.
		bullet.GetComponent<BulletScrip>().SetVantoc(new Vector3(0, 1, 19));
		Engine.Run(0.4f, dt);
		Assert.True(bullet == null);
		Assert.False(boss.model.activeSelf);
		Shoot(new Vector3(0, 1, 19));
		Assert.True(boss == null);
		Assert.Equal(2000, RamboState.dola);
	}

	[Fact]
	public void HeldTouchHitsABossDrivingAway()
	{
		Scene();
		// The boss starts 1 unit behind aim and drives away along +z at speed 1, slow enough for
		// the held touch to land all 3 hits within 4 s.
		WaypointBoss boss = Boss(3, aim + new Vector3(0, 0, 1), aim + new Vector3(0, 0, 40));
		boss.speed = 1;
		Hold();
		Until(() => boss == null, 4);
		Assert.Equal(2000, RamboState.dola);
	}

	[Fact]
	public void RocketFromTouchScreenBlastsWhereItLands()
	{
		Scene();
		RamboState.state_sung = 29;
		// The 2-unit wall centred on aim has its near face at z 14, where the rocket is expected
		// to burst. The rocket object is gone and the blast removes itself within 0.1 s.
		Box("wall", "Untagged", new Vector3(0.7f, 0.5f, 15), 2);
		Hold();
		Until(() => GameObject.Find("no(Clone)") != null, 2);
		GameObject blast = GameObject.Find("no(Clone)");
		Assert.Equal(14f, blast.transform.position.z, 3);
		Assert.Null(GameObject.Find("tenlua(Clone)"));
		Assert.Equal(2, RamboState.bullet);
		Engine.Run(0.1f, dt);
		Assert.True(blast == null);
	}

	[Fact]
	public void BlastKillsGuardAndHostageExplodesBarrelsAndIgnoresFence()
	{
		Scene();
		Engine.Frame(dt);
		// qualitys 4 lets the barrel spawn its hieuungno effect. The second barrel below, with
		// qualitys 0, explodes and plays oto_no again but leaves no effect.
		RamboState.qualitys = 4;
		RamboState.combo = 5;
		AchievementState.number_hostage = 9;
		GameObject no = Blast();
		GameObject guard = Box("guard", "Enemyvip1", new Vector3(0, 0, 30));
		guard.AddComponent<EnemyScrip>().lech = Vector3.right;
		GameObject hostage = Box("hostage", "hostage", new Vector3(10, 0, 30));
		GameObject barrel = Box("barrel", "vatno", new Vector3(20, 0, 30));
		Box("fence", "raochan", new Vector3(30, 0, 30));
		foreach (float x in new[] { 0f, 10f, 20f })
			Fire(no, new Vector3(x, 0, 30));
		// A blast on the fence alone leaves the fence standing and ends by itself within 0.1 s.
		GameObject fenceBlast = Fire(no, new Vector3(30, 0, 30));
		Engine.Frame(dt);

		Assert.True(guard == null);
		Assert.Equal(new Vector3(1, 1.5f, 30), GameObject.Find("chuotgia(Clone)").transform.position);
		Assert.False(RamboState.check_hostage1);
		Assert.True(hostage == null);
		Assert.NotNull(GameObject.Find("hostagegia(Clone)"));
		// Killing the hostage costs Rambo health and resets the combo of 5 to 0. It takes
		// number_hostage from 9 to 10, which sets achievement 25.
		Assert.Equal(2f, RamboState.hp_rambo);
		Assert.Equal(0, RamboState.combo);
		Assert.Equal(10, AchievementState.number_hostage);
		Assert.Equal(1, AchievementState.achievement[25]);
		Assert.True(Played("continchet"));
		Assert.True(barrel == null);
		Assert.True(Played("oto_no"));
		Assert.NotNull(GameObject.Find("hieuungno(Clone)"));
		Assert.False(fenceBlast == null);
		Engine.Run(0.1f, dt);
		Assert.True(fenceBlast == null);

		GameObject.Destroy(GameObject.Find("hieuungno(Clone)"));
		RamboState.qualitys = 0;
		Box("barrel2", "vatno", new Vector3(40, 0, 30));
		Fire(no, new Vector3(40, 0, 30));
		Engine.Frame(dt);
		Assert.Null(GameObject.Find("barrel2"));
		Assert.Null(GameObject.Find("hieuungno(Clone)"));
		Assert.Equal(2, Get<AudioSource>("ms").played.Count(c => c.name == "oto_no"));
	}

	[Fact]
	public void BlastKillsEnemiesWithCorpsesHitsBossesAndMovesTutorialOn()
	{
		Scene();
		RamboState.check_huongdan = 0;
		TutorialControl tutorial = new GameObject("Tutorial").AddComponent<TutorialControl>();
		tutorial.enabled = false;
		// The tutorial is disabled but sits at state 33. The blast is expected to move it to state
		// 4 anyway.
		tutorial.state = 33;
		WaypointAgent agent = Agent("Enemy", new Vector3(0, 0, 30), new Vector3(0, 0, 31));
		WaypointBear bear = GameplayScene.Bear("Bear", new Vector3(10, 0, 30), new Vector3(10, 0, 31));
		WaypointBoss boss = Boss(1, new Vector3(20, 0, 30));
		WaypointFlyboss fly = Flyboss(1, new Vector3(30, 0, 30));
		Engine.Frame(dt);
		GameObject no = Blast();
		foreach (float x in new[] { 0f, 10f, 20f, 30f })
			Fire(no, new Vector3(x, 0, 30));
		Engine.Run(0.1f, dt);

		Assert.Equal(4, tutorial.state);
		Assert.Equal(1, AchievementState.number_mouse);
		Assert.Null(GameObject.Find("chuotgia(Clone)"));
		Assert.Equal(1, AchievementState.number_panda);
		Assert.Equal(new Vector3(10, 1.5f, 30), GameObject.Find("gaugia(Clone)").transform.position);
		Assert.True(boss == null);
		Assert.True(fly == null);
		// Two kills at 150 and two boss kills at 2000 give 4300. The agent killed by blast leaves
		// no chuotgia corpse, while the bear leaves one.
		Assert.Equal(150 + 150 + 2000 + 2000, RamboState.dola);
	}

	[Fact]
	public void BossDrivesAimingAtRamboAndDiesAfterItsHits()
	{
		Scene();
		WaypointBoss boss = Boss(2, new Vector3(-5, 0, 20), new Vector3(5, 0, 20));
		AudioSource engine = boss.GetComponent<AudioSource>();
		Engine.Run(1, dt);
		Assert.True(engine.enabled);
		Assert.True(Faces(boss.sung, RamboAt));
		// While driving toward x 5 the gun faces Rambo, the body faces along +x and the front
		// wheel turns. The engine sound stops once the boss halts near x 5.
		Assert.True(Faces(boss.xe, new Vector3(100, 0, 20)));
		Assert.NotEqual(0f, boss.banhtruoc.localEulerAngles.x);
		Until(() => !engine.enabled, 2);
		Assert.True(boss.transform.position.x > 4.7f);

		boss.trungdan();
		Engine.Frame(dt);
		Assert.False(boss.model.activeSelf);
		Assert.Equal(0, RamboState.dola);
		boss.trungdan();
		Vector3 at = boss.transform.position;
		Engine.Frame(dt);
		Assert.True(boss == null);
		Assert.Equal(2000, RamboState.dola);
		Assert.Equal("+2000", Popup());
		Assert.Equal(at, GameObject.Find("bossno(Clone)").transform.position);
	}

	[Fact]
	public void FlybossFliesFacingRamboWithEngineNearAndExplodesAfterItsHits()
	{
		Scene();
		WaypointFlyboss fly = Flyboss(2, new Vector3(0, 5, 60), new Vector3(0, 5, 10));
		AudioSource engine = fly.GetComponent<AudioSource>();
		Engine.Run(1, dt);
		// The fly boss starts 55 units from Rambo with its engine sound off. The sound is expected
		// to come on when it is 11.5–12 units from Rambo.
		Assert.False(engine.enabled);
		Assert.True(Faces(fly.transform, RamboAt));
		Assert.NotEqual(0f, fly.quatdit.localEulerAngles.y);
		Until(() => engine.enabled);
		Assert.InRange(Vector3.Distance(fly.transform.position, RamboAt), 11.5f, 12f);

		fly.trungdan();
		Engine.Frame(dt);
		Assert.False(fly.model.activeSelf);
		fly.trungdan();
		Engine.Frame(dt);
		Assert.True(fly == null);
		Assert.Equal(2000, RamboState.dola);
		Assert.Equal("+2000", Popup());
		Assert.NotNull(GameObject.Find("flyno(Clone)"));
		Assert.True(Played("oto_no"));
	}

	[Theory]
	[InlineData(1, 12, 2)]
	[InlineData(3, 2, 32)]
	public void BossesTakeTheModesHealth(int mode, int hp, int hits)
	{
		Scene();
		RamboState.mode = mode;
		WaypointBoss boss = Boss(hp, new Vector3(-5, 0, 20), new Vector3(5, 0, 20));
		WaypointFlyboss fly = Flyboss(hp, new Vector3(0, 5, 60), new Vector3(0, 5, 10));
		Engine.Frame(dt);
		// hits − 1 hits must leave both alive after a frame, and the last hit must destroy both.
		for (int i = 1; i < hits; i++) {
			boss.trungdan();
			fly.trungdan();
		}
		Engine.Frame(dt);
		Assert.False(boss == null || fly == null);
		boss.trungdan();
		fly.trungdan();
		Engine.Frame(dt);
		Assert.True(boss == null && fly == null);
	}

	[Theory]
	[InlineData(false, 0.5f, 7, false)]
	[InlineData(true, 3f, 1, true)]
	public void HostageWaitsForItsGuardToDieThenFliesOff(bool guardFirst, float wait, int seed, bool coin)
	{
		Scene(seed);
		new GameObject("iconmau").AddComponent<dfTweenVector2>();
		GameObject go = Box("Hostage", "hostage", Vector3.zero);
		Animator ani = go.AddComponent<Animator>();
		WaypointHostage hostage = go.AddComponent<WaypointHostage>();
		hostage.path = GameplayScene.Path("HostagePath", new Vector3(0, 0, 20), new Vector3(3, 0, 20), new Vector3(3, 0, 40));
		// The hostage walks to waypoint 2 and waits there while its guard, with state_hostage 1,
		// lives. In the first row it stays still for a full second until the guard dies.
		hostage.destinationWaypoint = 1;
		hostage.speed = 4;
		hostage.hieuungbay = GameplayScene.Child(go, "hieuungbay");
		hostage.hieuungbay.SetActive(false);
		hostage.coin = Engine.Prefab("coin");
		WaypointAgent guard = Agent("Enemy", new Vector3(-6, 0, 50), new Vector3(6, 0, 50));
		guard.state_hostage = 1;
		Engine.Frame(dt);
		if (guardFirst)
			guard.kill_grenade();
		Until(() => hostage.currentWaypoint == 2, 2);
		Vector3 stop = hostage.transform.position;
		if (!guardFirst) {
			Engine.Run(1, dt);
			Assert.Equal(stop, hostage.transform.position);
			guard.kill_grenade();
		}

		float waited = 0;
		// waited grows by dt on every call of the predicate, including Until's final check. It can
		// run a little past the real wait, which the 0.15 s margin covers.
		Until(() => (waited += dt) > 0 && ani.GetBool("bay"), 4);
		Assert.InRange(waited, wait, wait + 0.15f);
		Assert.True(hostage.hieuungbay.activeSelf);
		Assert.True(Played("giaithoatcontin"));
		Assert.Equal(coin, GameObject.Find("coin(Clone)") != null);
		// A dropped coin leaves Rambo at 3 health, and with no coin he keeps 4.
		Assert.Equal(coin ? 3f : 4f, RamboState.hp_rambo);
		Assert.Equal(1, AchievementState.number_hostage_dacuu);
		Assert.Equal(1, AchievementState.achievement[49]);
		Assert.Equal(!guardFirst, Get<dfLabel>("noidung").Text == "Save one hostage");
		Assert.Equal(1, AchievementState.number_hostage);
		Until(() => hostage == null, 8);
	}
}
