// Stand-in (Unity player): the set-up of scene 1 "World" (menu): iGUI roots, sub-controllers, data, camera, lights, showroom cars, network and service objects.
using System.Text.RegularExpressions;
using iGUI;
using LostPolygon.AndroidBluetoothMultiplayer.Examples;
using UnityEngine;

namespace Player
{
	public static class WorldScene
	{
		const int LauncherModels = 4, GunModels = 3;

		public static void Build()
		{
			GameObject camera = new GameObject("Main Camera");
			camera.tag = "MainCamera";
			camera.transform.position = new Vector3(0f, 3f, -10f);
			camera.AddComponent<Camera>();
			camera.AddComponent<cam_world>();

			XML_DB db = new GameObject("XML_DB").AddComponent<XML_DB>();
			db.g_obj_camera = camera;
			new GameObject("gpic").AddComponent<gpic>();

			GameObject light = new GameObject("Directional Light");
			light.tag = "Light";
			light.AddComponent<Light>().enabled = false;

			AudioSource music = new GameObject("Music").AddComponent<AudioSource>();
			music.loop = true;

			GameObject worldGo = new GameObject("iGUIRoot_World");
			iGUIRoot worldRoot = worldGo.AddComponent<iGUIRoot>();
			iGUICode_World world = worldGo.AddComponent<iGUICode_World>();
			world.g_n_PlatformID = 0;
			world.g_n_NetVersion = 115;
			world.g_b_Hide_Add_Button = false;
			world.g_b_Hide_FB_Button = false;
			world.g_b_Hide_Ranking = false;
			world.g_b_Disable_IAP = false;
			world.bgmMusic = music;
			worldRoot.Bind(world);

			GameObject ggsGo = new GameObject("iGUIRoot_ggs");
			iGUIRoot ggsRoot = ggsGo.AddComponent<iGUIRoot>();
			ggsRoot.Bind(ggsGo.AddComponent<iGUICode_ggs>());

			GameObject wd = new GameObject("wd");
			world.g_wd_Core = wd.AddComponent<wd_core>();
			world.g_wd_Rank = wd.AddComponent<wd_rank>();
			world.g_wd_Chat = wd.AddComponent<wd_chat>();
			world.g_wd_Frd = wd.AddComponent<wd_frd>();
			world.g_wd_Fb = wd.AddComponent<wd_fb>();
			world.g_wd_Tt = wd.AddComponent<wd_tt>();
			world.g_wd_Cardetail = wd.AddComponent<wd_cardetail>();
			world.g_wd_Weap = wd.AddComponent<wd_weap>();
			world.g_wd_Scetrack = wd.AddComponent<wd_scetrack>();
			world.g_wd_Shop = wd.AddComponent<wd_shop>();
			world.g_wd_Ach = wd.AddComponent<wd_ach>();
			world.g_wd_Adv = wd.AddComponent<wd_adv>();
			world.g_wd_Core.g_igui_wd = world.g_wd_Rank.g_igui_wd = world.g_wd_Chat.g_igui_wd = world.g_wd_Frd.g_igui_wd = world;
			world.g_wd_Fb.g_igui_wd = world.g_wd_Tt.g_igui_wd = world.g_wd_Cardetail.g_igui_wd = world.g_wd_Weap.g_igui_wd = world;
			world.g_wd_Scetrack.g_igui_wd = world.g_wd_Shop.g_igui_wd = world.g_wd_Ach.g_igui_wd = world.g_wd_Adv.g_igui_wd = world;
			world.g_wd_Cardetail.g_wd_Rank = world.g_wd_Fb.g_wd_Rank = world.g_wd_Rank;

			string tag = XML_DB.g_lis_BaseValue_S != null && XML_DB.g_lis_BaseValue_S.Count > 78 ? (string)XML_DB.g_lis_BaseValue_S[78].sValue : "ShowCar";
			int cars = XML_DB.g_lis_Car != null ? XML_DB.g_lis_Car.Count : CarCount();
			for (int i = 0; i < cars; i++) ShowCar(tag + i, i);

			MakeOnce();
		}

		static int CarCount()
		{
			TextAsset t = Resources.Load("xml/tlb_cars", typeof(TextAsset)) as TextAsset;
			return t ? Regex.Matches(t.ToString(), "<RECORD[\\s>]").Count : 0;
		}

		static void ShowCar(string tag, int index)
		{
			GameObject car = new GameObject("ShowCar" + index);
			car.tag = tag;
			GameObject body = Child(car, "Body");
			body.AddComponent<Renderer>();
			body.AddComponent<carSkin>();
			for (int m = 0; m < LauncherModels; m++)
			{
				GameObject l = Child(car, "Launcher" + m);
				l.AddComponent<Renderer>();
				l.AddComponent<Shoot_Missile>().g_nModel_ID = m;
			}
			for (int m = 0; m < GunModels; m++)
				for (int side = 0; side < 2; side++)
				{
					GameObject g = Child(car, "Gun" + m + (side == 0 ? "L" : "R"));
					g.AddComponent<Renderer>();
					Shoot_Gun gun = g.AddComponent<Shoot_Gun>();
					gun.g_nModel_ID = m;
					gun.g_nGunPosSide = side;
				}
		}

		static GameObject Child(GameObject parent, string name)
		{
			GameObject g = new GameObject(name);
			g.transform.parent = parent.transform;
			return g;
		}

		// These objects keep themselves across loads (DontDestroyOnLoad); scene 1 is loaded again after every race.
		static void MakeOnce()
		{
			if (!Object.FindObjectOfType(typeof(NetCoreWork)))
			{
				GameObject net = new GameObject("NetCoreWork");
				net.AddComponent<NetworkView>();
				net.AddComponent<NetCoreWork>();
				net.AddComponent<PhotonView>();
				net.AddComponent<PhotonWork>();
			}
			if (!Object.FindObjectOfType(typeof(BTooth)))
			{
				GameObject bt = new GameObject("BTooth");
				bt.AddComponent<NetworkView>();
				bt.AddComponent<BTooth>();
			}
			Once<PhotonCore>();
			Once<cdo_adv_work>();
			Once<cdo_iap_work>();
		}

		static void Once<T>() where T : MonoBehaviour
		{
			if (!Object.FindObjectOfType(typeof(T))) new GameObject(typeof(T).Name).AddComponent<T>();
		}
	}
}
