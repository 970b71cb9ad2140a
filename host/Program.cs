// The game's start: lays out the scenes (Scenes.cs), opens the start menu and runs the frame loop
// on commands typed one a line, printing what changed after each wait.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program {
	/// <summary>
	/// Printed for any line not in these forms, such as a known word with the wrong count of parts
	/// or a number that fails to parse.
	/// </summary>
	const string uso = "usage: click TEXT | mouse X Y [down|up] | touch X Y | lift | key NAME down|up | wait SECONDS | look";
	/// <summary>
	/// The GUI lines printed last; a GUI that has not changed is not printed again.
	/// </summary>
	static List<string> mostrato = new List<string>();

	public static void Main (string[] args) {
		// Invariant culture, so numbers print and parse with a dot on any machine.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Scenes.mouseControl = !args.Contains("--touch");
		Scenes.Register();
		Application.LoadLevel("startMenu");
		// Two frames run (2/60 × 60) before any input is read; if the game ends in them, nothing
		// is read.
		if (!Wait(2f / 60))
			return;
		for (string riga; (riga = Console.ReadLine()) != null; )
			if (!Command(riga.Trim()))
				return;
		Console.WriteLine("quit");
	}

	/// <summary>
	/// Returns false only when a wait ends the game; every other line, unknown ones included,
	/// returns true.
	/// </summary>
	static bool Command (string riga) {
		string[] p = riga.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (p.Length == 0)
			return true;
		float x = 0, y = 0;
		bool punto = p.Length >= 3 && Num(p[1], out x) && Num(p[2], out y);
		KeyCode tasto;
		// Substring(5) drops the five letters of click and keeps the rest with its inner spaces,
		// so click < Back to menu clicks < Back to menu.
		if (p.Length > 1 && p[0] == "click")
			GUILayout.Click(riga.Substring(5).Trim());
		else if (p[0] == "mouse" && punto && (p.Length == 3 || (p.Length == 4 && (p[3] == "down" || p[3] == "up")))) {
			Input.mousePosition = new Vector3(x, y, 0);
			if (p.Length == 4)
				Input.SetMouseButton(0, p[3] == "down");
		} else if (p[0] == "touch" && punto && p.Length == 3) {
			// a finger that was down moves by the difference
			Touch dito = new Touch { position = new Vector2(x, y), phase = TouchPhase.Began };
			// For example, touch 100 50 then touch 130 50 gives a delta of 30,0 and phase Moved;
			// the same point again is Stationary.
			if (Input.touchCount > 0) {
				dito.deltaPosition = new Vector2(x - Input.touches[0].position.x, y - Input.touches[0].position.y);
				dito.phase = dito.deltaPosition.x == 0 && dito.deltaPosition.y == 0 ? TouchPhase.Stationary : TouchPhase.Moved;
			}
			Input.touches = new[] { dito };
		} else if (riga == "lift")
			Input.touches = new Touch[0];
		else if (p[0] == "key" && p.Length == 3 && Enum.TryParse(p[1], out tasto) && (p[2] == "down" || p[2] == "up"))
			Input.SetKey(tasto, p[2] == "down");
		else if (p[0] == "wait" && p.Length == 2 && Num(p[1], out x))
			return Wait(x);
		else if (riga == "look")
			foreach (GameObject g in GameObject.FindObjectsOfType(typeof(GameObject))) {
				Vector3 v = g.transform.position, s = g.transform.localScale;
				Quaternion q = g.transform.rotation;
				Console.WriteLine(g.name + " at " + v.x.ToString("0.0") + "," + v.y.ToString("0.0") + "," + v.z.ToString("0.0")
					+ " scale " + s.x.ToString("0.00") + "," + s.y.ToString("0.00") + "," + s.z.ToString("0.00")
					+ " turn " + q.x.ToString("0.00") + "," + q.y.ToString("0.00") + "," + q.z.ToString("0.00") + "," + q.w.ToString("0.00")
					+ (g.renderer != null && !g.renderer.enabled ? " off" : ""));
			}
		else
			Console.WriteLine(uso);
		return true;
	}

	static bool Num (string s, out float f) {
		return float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f);
	}

	// runs the frames of that many seconds, then prints the scene loaded, the sounds and the GUI
	static bool Wait (float secondi) {
		bool vivo = true;
		// Frames are seconds × 60 rounded, so wait 0.5 runs 30 and wait 0 runs none; the loop
		// stops at the frame that ends the game.
		for (int i = 0; vivo && i < Math.Round(secondi * 60); i++) {
			vivo = Application.RunFrame();
			if (Scenes.loaded != null)
				Console.WriteLine("scene " + Scenes.loaded);
			// Cleared each frame so a built scene is printed only once.
			Scenes.loaded = null;
		}
		foreach (string suono in AudioSource.played)
			Console.WriteLine("sound " + suono);
		// Cleared so that each wait reports only the sounds played since the last one.
		AudioSource.played.Clear();
		if (!GUI.drawn.SequenceEqual(mostrato)) {
			mostrato = GUI.drawn;
			foreach (string s in mostrato)
				Console.WriteLine(s.Replace("\n", "\\n"));
		}
		// Main returns on false without printing quit, so it is printed here.
		if (!vivo)
			Console.WriteLine("quit");
		return vivo;
	}
}
