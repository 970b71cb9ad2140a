// What the tests share: the host's scenes, the engine's and the game's statics set back before
// each test, Random seeded, a saves file of the test's own, and frames run as the host runs them.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play : IDisposable {
	protected Play () {
		Scenes.Register();
		Scenes.mouseControl = true;
		Screen.SetResolution(800, 480, false);
		Input.SetMouseButton(0, false);
		Input.SetKey(KeyCode.Escape, false);
		Input.touches = new Touch[0];
		AudioSource.played.Clear();
		WorldGenerator.LEVEL = 1;
		WorldGenerator.CAMERA_MODE = WorldGenerator.CAMERA_MODE_DYNAMIC;
		WorldGenerator.GAME_SPEED = WorldGenerator.GAME_SPEED_NORMAL;
		WorldGenerator.GAME_DIFFICULTY = WorldGenerator.GAME_DIFFICULTY_NORMAL;
		WorldGenerator.GRAVITY_MODE = WorldGenerator.GRAVITY_MODE_HIGH;
		WorldGenerator.CELL_MODE = WorldGenerator.CELL_MODE_FIXED;
		UnityEngine.Random.seed = 7;
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
	}

	public void Dispose () {
		File.Delete(PlayerPrefs.path);
	}

	protected static bool Frames (int n) {
		bool vivo = true;
		for (int i = 0; i < n; i++)
			vivo &= Application.RunFrame();
		return vivo;
	}

	protected static bool Seconds (float s) {
		return Frames((int)Math.Round(s * 60));
	}

	// the scene loads at the end of a frame, then starts and updates in the next
	protected static void Load (string scene) {
		Application.LoadLevel(scene);
		Frames(2);
	}

	protected static bool Click (string text) {
		GUILayout.Click(text);
		return Frames(1);
	}

	protected static void Press (float x, float y) {
		Input.mousePosition = new Vector3(x, y, 0);
		Input.SetMouseButton(0, true);
	}

	protected static GameObject Ball { get { return GameObject.Find("Main Sphere"); } }

	protected static T[] All<T> () where T : UnityEngine.Object {
		return UnityEngine.Object.FindObjectsOfType(typeof(T)).Cast<T>().ToArray();
	}

	protected static GameObject Spawn (string prefab, Vector3 at) {
		return (GameObject)UnityEngine.Object.Instantiate(Resources.Load("prefabs/" + prefab), at, Quaternion.identity);
	}

	// the game without the spawned enemies and bonuses
	protected static void Quiet () {
		foreach (GameObject g in All<GameObject>())
			if (g.name.Contains("nemico") || g.name.Contains("bonus"))
				UnityEngine.Object.Destroy(g);
		// their rings go too
		Frames(40);
	}

	protected static piattaformaController Cell (int i, int j) {
		return All<piattaformaController>().First(c => c.transform.position.x == 8 * i && c.transform.position.z == 8 * j);
	}

	protected static object Field (object o, string name) {
		return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
	}
}
