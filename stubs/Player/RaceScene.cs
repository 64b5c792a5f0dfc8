// Stand-in (Unity player): the race scenes (one per tlb_scenes record, build index 2 + id) and the car and weapon prefabs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using iGUI;
using UnityEngine;

namespace Player
{
	public static class RaceScene
	{
		public static void RegisterAll()
		{
			List<string> names = Records("xml/tlb_scenes", "LoadScene");
			for (int i = 0; i < names.Count; i++)
			{
				int id = i;
				StandInScenes.Register(2 + id, names[id], () => Build(id));
			}
		}

		static List<string> Records(string path, string field)
		{
			TextAsset ta = Resources.Load(path, typeof(TextAsset)) as TextAsset;
			if (ta == null) return new List<string>();
			return XDocument.Parse(ta.text).Root.Elements("RECORD").Select(r => ((string)r.Element(field) ?? "").Trim()).ToList();
		}

		static void Build(int sceneId)
		{
			RegisterPrefabs();
			string wpFile = "WP_" + Records("xml/tlb_scenes", "LoadScene")[sceneId];
			List<Vector3[]> wp = Waypoints(wpFile);

			GameObject battle = new GameObject("gDat_Battle") { tag = "gDatBattle" };
			gDat_Battle dat = battle.AddComponent<gDat_Battle>();
			dat.g_nSceneID = sceneId;
			dat.g_strWPFile = wpFile;

			// Start grid: lanes just behind waypoint 0, facing the way the waypoint IDs increase.
			Vector3 c0 = wp[0][0], fwd = Vector3.Normalize(wp[1 % wp.Count][0] - wp[wp.Count - 1][0]);
			Vector3 side = Vector3.Normalize(wp[0][1] - c0);
			Quaternion heading = Quaternion.Euler(0f, (float)(Math.Atan2(fwd.x, fwd.z) * 180.0 / Math.PI), 0f);
			for (int i = 0; i < 8; i++)
			{
				Vector3 p = i == 7 ? c0 - fwd * 3f : c0 - fwd * (6f + 6f * (i / 2)) + side * (i % 2 == 0 ? -3f : 3f);
				GameObject marker = new GameObject("Pos" + i) { tag = "Pos" + i };
				marker.transform.position = p;
				marker.transform.rotation = heading;
			}

			GameObject cam = new GameObject("Main Camera") { tag = "MainCamera" };
			cam.transform.position = c0 - fwd * 20f + Vector3.up * 6f;
			cam.transform.rotation = Quaternion.Euler(10f, heading.eulerAngles.y, 0f);
			cam.AddComponent<Camera>();
			cam.AddComponent<camfollow>();

			XML_DB db = new GameObject("XML_DB").AddComponent<XML_DB>();
			db.g_obj_camera = cam;
			db.g_snd_table_name = "SND_World";

			GameObject gui = new GameObject("iGUIRoot");
			iGUIRoot root = gui.AddComponent<iGUIRoot>();
			iGUICode_Scence0 code = gui.AddComponent<iGUICode_Scence0>();
			code.bgmMusic = gui.AddComponent<AudioSource>();
			code.bgmMusic.clip = Resources.Load<AudioClip>("snd/bgm_race");
			root.Bind(code);
			code.button1.rect = new Rect(0f, 470f, 250f, 250f);			// touch areas the code polls: left, right, shield
			code.button2.rect = new Rect(250f, 470f, 250f, 250f);
			code.button8.rect = new Rect(1030f, 470f, 250f, 250f);
			code.image4.rect = new Rect(1050f, 20f, 210f, 210f);			// the minimap the car markers are placed on

			new GameObject("Spline").AddComponent<Spline>().points = wp.Select(w => w[0]).ToList();
			new GameObject("ShieldGauge").AddComponent<ProgressBar.ProgressRadialBehaviour>();
			new GameObject("CreateTraps").AddComponent<CreateTraps>();

			// Sensor blocks and pads are triggers across the road, reaching a road's width past each edge, as the
			// autopilot's line runs outside the edges; the path blocks and the side wall are solid, along the road.
			GameObject track = new GameObject("Track");
			float road = Vector3.Magnitude(wp[0][1] - wp[0][2]);
			for (int i = 0; i < wp.Count; i++) Block(track, "SB_" + i, wp[i], wp[i][0], new Vector3(road * 3f, 40f, 2f), true);
			Block(track, "Sensor_Acc", wp[wp.Count / 4], wp[wp.Count / 4][0], new Vector3(road * 3f, 4f, 4f), true);
			Block(track, "Sensor_Item", wp[wp.Count / 2], wp[wp.Count / 2][0], new Vector3(road * 3f, 4f, 4f), true);
			Block(track, "PATH_IN", wp[0], c0, new Vector3(road, 1f, 20f), false);
			Block(track, "PATH_OUT", wp[0], wp[0][2] + (wp[0][2] - c0), new Vector3(2f, 4f, 20f), false);
			Block(track, "COLLIDER_SIDE_OUT", wp[0], wp[0][1] + (wp[0][1] - c0), new Vector3(2f, 4f, 20f), false);
		}

		// A box whose x axis runs across the road at waypoint w (edge to edge).
		static void Block(GameObject parent, string name, Vector3[] w, Vector3 position, Vector3 size, bool trigger)
		{
			GameObject g = new GameObject(name);
			g.transform.parent = parent.transform;
			g.transform.position = position;
			g.transform.rotation = Quaternion.Euler(0f, (float)(Math.Atan2(w[2].z - w[1].z, w[1].x - w[2].x) * 180.0 / Math.PI), 0f);
			BoxCollider box = g.AddComponent<BoxCollider>();
			box.size = size;
			box.isTrigger = trigger;
		}

		// Each waypoint as { centre, x1/y1/z1 edge, x2/y2/z2 edge }, in file order.
		static List<Vector3[]> Waypoints(string file)
		{
			TextAsset ta = Resources.Load("xml/" + file, typeof(TextAsset)) as TextAsset;
			Func<XElement, string, float> f = (e, a) => float.Parse((string)e.Attribute(a), CultureInfo.InvariantCulture);
			Func<XElement, int, Vector3> v = (e, n) => new Vector3(f(e, "x" + n), f(e, "y" + n), f(e, "z" + n));
			return XDocument.Parse(ta.text).Root.Elements("WAYPOINT").Select(e => new[] { v(e, 0), v(e, 1), v(e, 2) }).ToList();
		}

		// Templates are made inside the scene build, so no Awake runs on them before RegisterPrefab unlists them.
		static void RegisterPrefabs()
		{
			if (Resources.Load("PreFabWeap/Bullet_0", typeof(GameObject)) != null) return;

			GameObject hit = Prefab("PreFabWeap/Hit_0", new GameObject("Hit_0"));
			hit.AddComponent<AudioSource>();
			hit.AddComponent<Renderer>();
			GameObject spark = Prefab("PreFabWeap/Effect_Spark", new GameObject("Effect_Spark"));
			GameObject smokeBig = Prefab("PreFabWeap/Effect_Smoke_Big", new GameObject("Effect_Smoke_Big"));
			smokeBig.AddComponent<followObj>();
			GameObject smokeSmall = Prefab("PreFabWeap/Effect_Smoke_Small", new GameObject("Effect_Smoke_Small"));

			GameObject bul = Body("Bullet_0", true, new Vector3(0.3f, 0.3f, 0.3f));
			bul.AddComponent<bullet>().gobj_Hit000 = hit;
			Prefab("PreFabWeap/Bullet_0", bul);

			GameObject mis = Body("Missile_0", true, new Vector3(0.5f, 0.5f, 1.5f));
			mis.tag = "Missile";
			mis.AddComponent<Missile>().gobj_Hit000 = hit;
			Prefab("PreFabWeap/Missile_0", mis);

			GameObject mine = Body("Mine_0", false, new Vector3(1f, 0.5f, 1f));
			mine.AddComponent<Mine>();
			Prefab("PreFabWeap/Mine_0", mine);

			Prefab("PreFabWeap/Traps_0", Body("Traps_0", false, new Vector3(3f, 1f, 3f)));

			GameObject heli = Body("Heli_0", true, new Vector3(4f, 3f, 8f));
			heli.AddComponent<Heli>();
			Prefab("PreFabWeap/Heli_0", heli);

			foreach (string name in Records("xml/tlb_cars", "PreFabName"))
				Prefab("PreFab/" + name, Car(name, spark, smokeBig, smokeSmall));
		}

		static GameObject Prefab(string path, GameObject g)
		{
			Resources.RegisterPrefab(path, g);
			return g;
		}

		static GameObject Body(string name, bool rigid, Vector3 size)
		{
			GameObject g = new GameObject(name);
			if (rigid) g.AddComponent<Rigidbody>();
			g.AddComponent<BoxCollider>().size = size;
			g.AddComponent<Renderer>();
			return g;
		}

		static GameObject Car(string name, GameObject spark, GameObject smokeBig, GameObject smokeSmall)
		{
			GameObject car = new GameObject(name) { tag = "cars" };
			car.AddComponent<AudioSource>().clip = Resources.Load<AudioClip>("snd/car_engine");
			car.AddComponent<Rigidbody>();
			car.AddComponent<BoxCollider>().size = new Vector3(2f, 3f, 4.5f);
			CarAI_CKIT ai = car.AddComponent<CarAI_CKIT>();
			ai.Effect_Spark = spark;
			ai.Effect_Smoke_Big = smokeBig;
			ai.Effect_Smoke_Small = smokeSmall;
			CarControllerV1_4 ctrl = car.AddComponent<CarControllerV1_4>();
			ctrl.Wheel_FL = Child(car, "Wheel_FL", new Vector3(-0.8f, 0f, 1.3f)).AddComponent<WheelCollider>();
			ctrl.Wheel_FR = Child(car, "Wheel_FR", new Vector3(0.8f, 0f, 1.3f)).AddComponent<WheelCollider>();
			ctrl.Wheel_RL = Child(car, "Wheel_RL", new Vector3(-0.8f, 0f, -1.3f)).AddComponent<WheelCollider>();
			ctrl.Wheel_RR = Child(car, "Wheel_RR", new Vector3(0.8f, 0f, -1.3f)).AddComponent<WheelCollider>();

			for (int i = 0; i < 2; i++)
			{
				GameObject light = Child(car, "Light_" + i, new Vector3(i == 0 ? -0.6f : 0.6f, 0.5f, -2f));
				light.AddComponent<blink>();
				light.AddComponent<Renderer>();
			}
			string[] bodies = { "BodyNorm", "BodyDamg" };
			for (int i = 0; i < 2; i++)
			{
				GameObject body = Child(car, bodies[i], Vector3.zero);
				body.AddComponent<Renderer>();
				body.AddComponent<blink>();
				body.AddComponent<bodyStatus>().g_nStatus_ID = i;
				body.AddComponent<carSkin>();
			}
			GameObject shield = Child(car, "ShieldUp", Vector3.zero);
			shield.AddComponent<Renderer>();
			shield.AddComponent<ShieldUp>();

			for (int lv = 0; lv < 3; lv++)
				for (int s = 0; s < 2; s++)
				{
					GameObject gun = Child(car, "Gun_" + lv + "_" + s, new Vector3(s == 0 ? -0.7f : 0.7f, 1f, 1f));
					gun.AddComponent<Renderer>();
					Shoot_Gun sg = gun.AddComponent<Shoot_Gun>();
					sg.g_nModel_ID = lv;
					sg.g_nGunPosSide = s;
				}
			for (int lv = 0; lv < 4; lv++)
			{
				GameObject launcher = Child(car, "Launcher_" + lv, new Vector3(0f, 1.2f, 0f));
				launcher.AddComponent<Renderer>();
				launcher.AddComponent<Shoot_Missile>().g_nModel_ID = lv;
			}
			Child(car, "MineDropper", new Vector3(0f, 0.3f, -2.2f)).AddComponent<Shoot_Mine>();
			return car;
		}

		static GameObject Child(GameObject parent, string name, Vector3 localPosition)
		{
			GameObject g = new GameObject(name);
			g.transform.parent = parent.transform;
			g.transform.localPosition = localPosition;
			return g;
		}
	}
}
