/*
 * Builds, in code, the named objects that the game scripts find by name or reach through their
 * fields, so a Gameplay scene can run with no scene file. Build makes the effects object "Cube",
 * music, camera, the achievement HUD and Rambo, and fills each component field with a prefab from
 * Engine.Prefab or a child object from Child. Bear does the same for one enemy, and Path, Bullet,
 * Gui and Child are the helpers both use. Names matter: WaypointAgent finds "Cube", "combo",
 * "combonumber", "IconHeadshot" and "Rambo" by name.
 */
using UnityEngine;
using com.dev.util.lib.Pathfinding;

/// <summary>
/// The host's part: builds the objects of a small Gameplay scene that the scripts look up by name,
/// as the scene file would. The tests build their scenes with it too.
/// </summary>
public static class GameplayScene
{
	/// <summary>
	/// Rambo on his Path with TouchScreen, "Cube", "ms", "Main Camera", "Achievement" and the HUD
	/// parts. Returns Rambo's TouchScreen.
	/// </summary>
	public static TouchScreen Build(params Vector3[] ramboPath)
	{
		GameObject cube = new GameObject("Cube");
		Control control = cube.AddComponent<Control>();
		control.chu = Engine.Prefab("chu");
		// Control.creat_text instantiates chu and calls setText on its Text, so the prefab needs a
		// Text whose text child carries a TextMesh.
		control.chu.AddComponent<Text>().text = Child(control.chu, "so");
		control.chu.GetComponent<Text>().text.AddComponent<TextMesh>();
		control.hieuungvip = Engine.Prefab("hieuungvip");
		new GameObject("ms").AddComponent<MusicControl>();

		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>();
		camera.AddComponent<CameraControl>();

		GameObject achievement = new GameObject("Achievement");
		Achievement_Gameplay notice = achievement.AddComponent<Achievement_Gameplay>();
		notice.bangthongbao = Gui<dfPanel>("bangthongbao");
		notice.bangthongbao.AddComponent<Tatthongbao>();
		notice.tienthuong = Gui<dfLabel>("tienthuong");
		notice.noidung = Gui<dfLabel>("noidung");
		Gui<dfTweenVector3>("combo");
		Gui<dfTweenVector3>("combonumber");
		// It starts hidden; WaypointAgent.head_shot sets its opacity to 1.
		Gui<dfSprite>("IconHeadshot").GetComponent<dfSprite>().Opacity = 0;

		GameObject rambo = new GameObject("Rambo");
		rambo.AddComponent<BoxCollider>().size = new Vector3(0.6f, 1.8f, 0.6f);
		rambo.AddComponent<Animator>();
		rambo.AddComponent<AudioSource>();
		rambo.AddComponent<Clothers>();
		PlayerMove move = rambo.AddComponent<PlayerMove>();
		// PlayerMove.Start puts Rambo on point 0, and he runs to point 1 and crouches there. With
		// Program's points he starts at (0,0,0) and stops at (0,0,5).
		move.path = Path("RamboPath", ramboPath);
		TouchScreen touch = rambo.AddComponent<TouchScreen>();
		// Guns 1, 2, 3 and 5 all share this one bullet prefab.
		touch.bullet1 = touch.bullet2 = touch.bullet3 = touch.bullet5 = Bullet();
		touch.bullet4 = Engine.Prefab("tenlua");
		// The trigger box lets BulletScrip_Tenlua.OnTriggerEnter blow the rocket up on a hit.
		touch.bullet4.AddComponent<BoxCollider>().isTrigger = true;
		touch.bullet4.AddComponent<BulletScrip_Tenlua>().no = Engine.Prefab("no");
		// The blast prefab gets its own trigger box so that it can reach what lies inside it.
		touch.bullet4.GetComponent<BulletScrip_Tenlua>().no.AddComponent<BoxCollider>().isTrigger = true;
		// These are the corpse prefabs the blast spawns for the kinds of target it kills.
		BankinhLudanNo blast = touch.bullet4.GetComponent<BulletScrip_Tenlua>().no.AddComponent<BankinhLudanNo>();
		blast.chuotgia = Engine.Prefab("chuotgia");
		blast.gaugia = Engine.Prefab("gaugia");
		blast.khigia = Engine.Prefab("khigia");
		blast.hamagia = Engine.Prefab("hamagia");
		blast.hostage_gia = Engine.Prefab("hostagegia");
		blast.hieuungno = Engine.Prefab("hieuungno");
		touch.luudan = Engine.Prefab("luudan");
		touch.luudan.AddComponent<Rigidbody>();
		touch.hieuungno = Engine.Prefab("hieuungno");
		touch.rambo_gia = Engine.Prefab("RamboGia");
		touch.chimbay = Engine.Prefab("chimbay");
		touch.vodan = Engine.Prefab("vodan");
		touch.kinhgia = Engine.Prefab("kinhdamgia");
		touch.aogiaogia = Engine.Prefab("aogiapgia");
		touch.rambo_that = Child(rambo, "rambo_that");
		touch.than = touch.rambo_that.transform;
		touch.kinh = Child(touch.rambo_that, "kinh");
		touch.aogiap = Child(touch.rambo_that, "aogiap");
		touch.sung = Child(touch.rambo_that, "sung");
		touch.vitriban = Child(touch.sung, "vitriban").transform;
		touch.hieuungnongsung = Child(touch.sung, "hieuungnongsung");
		touch.luudan_rambo = Child(touch.rambo_that, "luudan_rambo");
		touch.vitri_nemluudan = touch.luudan_rambo.transform;
		touch.munoel = Child(touch.rambo_that, "munoel");
		touch.shield = Child(rambo, "shield");
		touch.cube = Child(rambo, "cube");
		touch.Gui_saveme = Gui<dfPanel>("Gui_saveme");
		touch.gui_buyBullet = Gui<dfPanel>("gui_buyBullet");
		touch.Gui_boom = Gui<dfPanel>("Gui_boom");
		touch.bt_jump = Gui<dfTweenColor32>("bt_jump");
		touch.khungmau = Gui<dfSprite>("khungmau");
		touch.khungmau2 = Gui<dfSprite>("khungmau2");
		touch.chuthaydan = Gui<dfTweenVector2>("chuthaydan");
		// The HUD panels start hidden, and the game shows them only when they are needed.
		touch.Gui_saveme.SetActive(false);
		touch.gui_buyBullet.SetActive(false);
		touch.Gui_boom.SetActive(false);
		touch.bt_jump.SetActive(false);
		touch.khungmau.SetActive(false);
		touch.khungmau2.SetActive(false);
		return touch;
	}

	/// <summary>
	/// An enemy with WaypointBear on a Path of the given points, its box on its position.
	/// </summary>
	public static WaypointBear Bear(string name, params Vector3[] points)
	{
		GameObject enemy = new GameObject(name);
		enemy.tag = "Enemygau";
		// The "Enemygau" tag makes BulletScrip call WaypointBear.shot on a hit, and it lets the
		// rocket blow up on this enemy.
		enemy.AddComponent<BoxCollider>().size = new Vector3(1.5f, 2f, 1f);
		enemy.AddComponent<Animator>();
		enemy.AddComponent<EnemyBearScrip>();
		WaypointBear bear = enemy.AddComponent<WaypointBear>();
		bear.path = Path(name + "Path", points);
		bear.model = Child(enemy, "model");
		bear.xuong1 = Child(enemy, "xuong1");
		bear.xuong2 = Child(enemy, "xuong2");
		// A bear's corpse is the "gaugia" prefab, even though the field is named chuotgia.
		bear.chuotgia = Engine.Prefab("gaugia");
		return bear;
	}

	public static Path Path(string name, params Vector3[] points)
	{
		Path path = new GameObject(name).AddComponent<Path>();
		// Each point becomes one Waypoint, in the order given. With no points the list is empty,
		// so every index is invalid and walkers stay where they are.
		path.waypointList = new Waypoint[points.Length];
		for (int i = 0; i < points.Length; i++) {
			path.waypointList[i] = new Waypoint { waypointPos = points[i] };
		}
		return path;
	}

	/// <summary>
	/// The gun's bullet: a small trigger box that BulletScrip flies to the point aimed at and on.
	/// </summary>
	public static GameObject Bullet()
	{
		GameObject bullet = Engine.Prefab("dan");
		bullet.AddComponent<BoxCollider>().isTrigger = true;
		bullet.GetComponent<BoxCollider>().size = new Vector3(0.1f, 0.1f, 0.1f);
		bullet.AddComponent<BulletScrip>();
		return bullet;
	}

	/// <summary>
	/// Returns the GameObject, not the component, so callers use GetComponent&lt;T&gt;() to reach
	/// the component.
	/// </summary>
	public static GameObject Gui<T>(string name) where T : Component
	{
		GameObject control = new GameObject(name);
		control.AddComponent<T>();
		return control;
	}

	/// <summary>
	/// A part of an object, placed on it.
	/// </summary>
	public static GameObject Child(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		// A zero local position puts the child exactly on its parent's position.
		child.transform.localPosition = Vector3.zero;
		return child;
	}
}
