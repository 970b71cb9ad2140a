// Stand-in for the Unity engine: Application (levels that the host registers, loaded at the end of
// the frame; Quit), Time (a frame is 1/60 s, scaled by timeScale), Screen (800 x 480), PlayerPrefs
// kept in a file, and Resources that the host registers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public static class Application {
		static Dictionary<string, Action> livelli = new Dictionary<string, Action>();
		internal static string pending;
		internal static bool quitting;

		public static void LoadLevel (string name) {
			pending = name;
		}

		public static void Quit () {
			quitting = true;
		}

		// stand-in only: the host registers how each scene is built
		public static void AddLevel (string name, Action build) {
			livelli[name] = build;
		}

		internal static Action Level (string name) {
			return livelli[name];
		}

		// stand-in only: runs one frame; false once Application.Quit was called in it
		public static bool RunFrame () {
			return Scene.Frame();
		}
	}

	public static class Time {
		public static float time { get; private set; }
		public static float timeScale { get; set; } = 1;
		public static float deltaTime { get { return timeScale / 60f; } }

		internal static void Advance () {
			time += deltaTime;
		}
	}

	public static class Screen {
		public static int width { get; private set; } = 800;
		public static int height { get; private set; } = 480;

		public static void SetResolution (int width, int height, bool fullscreen) {
			Screen.width = width;
			Screen.height = height;
		}
	}

	public static class PlayerPrefs {
		// stand-in only: the file the values are kept in
		public static string path = "playerprefs.txt";
		static Dictionary<string, int> valori;
		static string letto;

		static Dictionary<string, int> Valori () {
			if (valori == null || letto != path) {
				letto = path;
				valori = new Dictionary<string, int>();
				if (File.Exists(path))
					foreach (string riga in File.ReadAllLines(path)) {
						string[] parti = riga.Split('=');
						valori[parti[0]] = int.Parse(parti[1]);
					}
			}
			return valori;
		}

		public static void SetInt (string key, int value) {
			Valori()[key] = value;
		}

		public static int GetInt (string key) {
			int v;
			Valori().TryGetValue(key, out v);
			return v;
		}

		public static void Save () {
			File.WriteAllLines(path, Valori().Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Resources {
		static Dictionary<string, Object> risorse = new Dictionary<string, Object>();

		public static Object Load (string path) {
			Object o;
			risorse.TryGetValue(path, out o);
			return o;
		}

		// stand-in only: a prefab or texture the host made; a prefab leaves the scene
		public static void Add (string path, Object asset) {
			if (asset is GameObject)
				Scene.Remove((GameObject)asset);
			risorse[path] = asset;
		}
	}
}
