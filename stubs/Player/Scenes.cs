// Stand-in (Unity player): the scene set-ups that replace the missing Unity scenes, one builder per scene.
using iGUI;
using UnityEngine;

namespace Player
{
	public static class Scenes
	{
		public static void RegisterAll()
		{
			StandInScenes.Register(0, "Welcome", BuildWelcome);
			StandInScenes.Register(1, "World", BuildWorld);
			RaceScene.RegisterAll();
		}

		public static void BuildWelcome()
		{
			GameObject go = new GameObject("iGUIRoot");
			iGUIRoot root = go.AddComponent<iGUIRoot>();
			iGUICode_Welcome code = go.AddComponent<iGUICode_Welcome>();
			root.Bind(code);
		}

		public static void BuildWorld() { WorldScene.Build(); }
	}
}
