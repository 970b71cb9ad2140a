// One short test for each job of shared/JOBS.md, in its order, through the host's scenes.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class JobTests : Play {
	static readonly string[] menu = { "button Play", "button Continue", "button Settings", "button Help", "button About", "button Exit" };

	[Fact]
	public void StartMenuShowsHelpAndAboutAndScrollsByADrag () {
		Load("startMenu");
		Assert.Equal(menu, GUI.drawn);
		Assert.True(GameObject.Find("oggetto_sigla").renderer.enabled);
		Click("Help");
		Frames(1);
		Assert.Contains("label Help:", GUI.drawn);
		Assert.False(GameObject.Find("oggetto_sigla").renderer.enabled);
		Assert.False(GameObject.Find("stella_della_vita").renderer.enabled);
		// A finger moving at the screen's centre, 6 across and 30 up since the last frame.
		Input.touches = new[] { new Touch { position = new Vector2(400, 240), deltaPosition = new Vector2(6, 30), phase = TouchPhase.Moved } };
		Frames(2);
		// The drag is expected to show as this scroll line within two frames.
		Assert.Contains("scroll -2,10", GUI.drawn);
		Click("< Back to menu");
		Click("About");
		Frames(1);
		Assert.Contains("label Design: Luca Ferrante", GUI.drawn);
		Click("< Back to menu");
		Frames(1);
		Assert.Equal(menu, GUI.drawn);
		Assert.True(GameObject.Find("stella_della_vita").renderer.enabled);
	}

	[Fact]
	public void SettingsStepTheirValuesAndGoBack () {
		Load("startMenu");
		Click("Settings");
		Frames(1);
		// The last five GUI lines are the values beside the five setting buttons, in the order
		// they are clicked below.
		Assert.Equal(new[] { "label Dynamic", "label Normal", "label Normal", "label High", "label Fixed" }, GUI.drawn.Skip(GUI.drawn.Count - 5));
		foreach (string b in new[] { "Camera mode:", "Game speed:", "Difficulty:", "Gravity:", "Cells:" })
			Click(b);
		// One click steps each value once: Dynamic to Top, Normal to Slow, Normal to High, High to
		// Normal, Fixed to Dynamic.
		Assert.Equal(new[] { "label Top", "label Slow", "label High", "label Normal", "label Dynamic" }, GUI.drawn.Skip(GUI.drawn.Count - 5));
		Assert.Equal(WorldGenerator.CAMERA_MODE_TOP, WorldGenerator.CAMERA_MODE);
		Click("< Back");
		Frames(1);
		Assert.Equal(menu, GUI.drawn);
	}

	[Fact]
	public void PlayBuildsLevelOneAndSavesIt () {
		Load("startMenu");
		Click("Play");
		Frames(1);
		Assert.Contains("label Loading...", GUI.drawn);
		Frames(1);
		Assert.Equal(1, WorldGenerator.LEVEL);
		piattaformaController[] celle = All<piattaformaController>();
		// Nine cells at x 0, 8 and 16 form a 3 × 3 grid 8 apart, with heights within 0 to 16.
		Assert.Equal(9, celle.Length);
		Assert.All(celle, c => Assert.InRange(c.transform.position.y, 0, 16));
		Assert.Equal(new[] { 0f, 8, 16 }, celle.Select(c => c.transform.position.x).Distinct().OrderBy(x => x));
		// The walls stand 8 beyond the grid's 0 to 16 edges: muro1 at z -8, muro4 at x 24.
		Assert.Equal(new Vector3(8, 0, -8), GameObject.Find("muro1").transform.position);
		Assert.Equal(new Vector3(40, 60, 8), GameObject.Find("muro1").transform.localScale);
		Assert.Equal(new Vector3(24, 0, 8), GameObject.Find("muro4").transform.position);
		Assert.Equal(new Vector3(8, -10, 8), GameObject.Find("pavimento").transform.position);
		Assert.Equal(30, GameObject.Find("soffitto").transform.position.y);
		Assert.Equal(48, WorldGenerator.tempoLimite);
		Texture2D alien = (Texture2D)Resources.Load("images/alien2");
		Color grigio = new Color(0.5f, 0.5f, 0.5f);
		// Playing recolours the shared alien2 texture, and going back to the menu makes it grey
		// again.
		Assert.NotEqual(grigio, alien.GetPixels()[0]);
		Assert.Equal("level=1", File.ReadAllText(PlayerPrefs.path).Trim());
		Load("startMenu");
		Assert.Equal(grigio, alien.GetPixels()[0]);
	}

	[Fact]
	public void ContinueLoadsTheSavedLevelFromThePrefsFile () {
		// Written before the menu loads, so Continue finds level 7, whose grid is 4 × 4, or 16
		// cells.
		File.WriteAllText(PlayerPrefs.path, "level=7\n");
		Load("startMenu");
		Click("Continue");
		Frames(2);
		Assert.Equal(7, WorldGenerator.LEVEL);
		Assert.Equal(16, All<piattaformaController>().Length);
	}

	[Fact]
	public void HeldMouseAimsAndPlacesMagnetsThatPullTheBall () {
		WorldGenerator.GRAVITY_MODE = WorldGenerator.GRAVITY_MODE_NORMAL;
		Load("game");
		Quiet();
		Press(700, 240);
		Frames(2);
		// Holding at 700, 240 for two frames draws the aim at 650, 190 in GUI coordinates.
		Assert.Contains("texture bersaglio at 650,190", GUI.drawn);
		PallaGaleraController calamita = All<PallaGaleraController>().Single();
		Vector3 palla = Ball.transform.position;
		// Exactly one magnet, 8 to 12 to the right of the ball and at about its height.
		Assert.InRange(calamita.transform.position.x - palla.x, 8, 12);
		Assert.InRange(calamita.transform.position.y - palla.y, -1, 1);
		Frames(20);
		Assert.Single(All<PallaGaleraController>());
		Assert.True(Ball.rigidbody.velocity.x > 0);
		// The magnet's line ends at the ball, and the ball is pulled toward +x.
		Assert.InRange(Vector3.Distance(Ball.transform.position, calamita.GetComponent<LineRenderer>().GetPosition(1)), 0, 0.5f);
		Frames(15);
		// With the button still held, a second magnet exists after 37 frames in all; Scenes.Game
		// set frequenzaPiazzamentoBalle to 0.5.
		Assert.Equal(2, All<PallaGaleraController>().Length);
		Input.SetMouseButton(0, false);
		Ball.transform.position = calamita.transform.position;
		Frames(1);
		// Once released, with the ball on the magnet, the magnet is destroyed within a frame; ==
		// null holds for destroyed objects.
		Assert.True(calamita == null);
		// touch aims as well in a scene with no fire button
		UnityEngine.Object.Destroy(GameObject.Find("GUIbuttonFIRE"));
		Frames(1);
		GestioneMovimentiBersaglio dito = new GameObject("dito").AddComponent<GestioneMovimentiBersaglio>();
		Input.touches = new[] { new Touch { position = new Vector2(700, 240) } };
		Frames(1);
		Assert.True(dito.premuto);
	}

	[Fact]
	public void FireButtonScalesWithTheScreenAndGivesTheTurbo () {
		Screen.SetResolution(1600, 960, false);
		Load("game");
		Quiet();
		Rect region = GameObject.Find("GUIbuttonFIRE").GetComponent<GestioneTouchButton>().region;
		// At 1600 × 960, twice 800 × 480, the region is Scenes.Game's values doubled: 0.85 × 1600
		// = 1360, inset 100 × 2 = 200, and 960 − 0.05 × 960 − 200 = 712 from the top.
		Assert.Equal(new Rect(1360, 712, 200, 200), region);
		// 1460 is the region's middle across, and 148 from the bottom is 812 from the top, the
		// middle of 712 to 912.
		Press(1460, 148);
		Frames(3);
		Assert.InRange(Ball.rigidbody.velocity.y, 29, 30);
		Assert.NotEmpty(All<auraEsplosivaController>());
		Frames(10);
		Assert.Single(All<auraTurboController>());
		Assert.Empty(All<PallaGaleraController>());
		Input.SetMouseButton(0, false);
		Seconds(3);
		Assert.Empty(All<auraTurboController>());
	}

	[Fact]
	public void LightingNinetyPercentEndsTheLevelAndFireLoadsTheNext () {
		WorldGenerator.GRAVITY_MODE = WorldGenerator.GRAVITY_MODE_NORMAL;
		Load("game");
		Quiet();
		// Puts the ball above each of the nine cells of level one's grid, one frame each.
		for (int i = 0; i < 3; i++)
			for (int j = 0; j < 3; j++) {
				Ball.transform.position = new Vector3(8 * i, 40, 8 * j);
				Frames(1);
			}
		Frames(1);
		Assert.Equal(9, gameLogicController.piattaformeAccese);
		// Nine lit cells read as 90 percent, which ends the level and stops time.
		Assert.Equal(90, gameLogicController.percentuale);
		Assert.Contains("label Level OK!", GUI.drawn);
		Assert.Equal(0, Time.timeScale);
		// The middle of the fire button at 800 × 480: 0.85 × 800 + 50 = 730 across, and 74 from
		// the bottom is 406 from the top, midway between 480 − 24 − 100 = 356 and 456.
		Press(730, 74);
		Frames(3);
		// Fire loads level two, clears the completed flag and restores normal time.
		Assert.Equal(2, WorldGenerator.LEVEL);
		Assert.False(gameLogicController.levelCompleted);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void RunningOutOfTimeIsGameOverAndFireReloadsTheLevel () {
		Load("game");
		Quiet();
		Assert.Contains("label 47", GUI.drawn);
		// Moving the start back by level one's 48-second limit runs the clock out.
		gameLogicController.startTime -= 48;
		Frames(1);
		Assert.Contains("label Game Over!", GUI.drawn);
		Assert.Equal(0, Time.timeScale);
		Press(730, 74);
		Frames(3);
		Assert.Equal(1, WorldGenerator.LEVEL);
		Assert.False(gameLogicController.gameOver);
		// After the reload the clock shows the full 48 again, still on level one.
		Assert.Contains("label 48", GUI.drawn);
	}

	[Fact]
	public void EnemiesAndBonusesSpawnAtOnceThenAtTheirIntervals () {
		WorldGenerator.GRAVITY_MODE = WorldGenerator.GRAVITY_MODE_NORMAL;
		Load("game");
		// Moves the ball far off the 0 to 16 grid, clear of what spawns.
		Ball.transform.position = new Vector3(500, 22, 500);
		string[] nomi = All<GameObject>().Select(g => g.name).ToArray();
		// On load there is one enemy of each kind and one time bonus, and no
		// bonus_disinfetta_test.
		Assert.Single(nomi, "nemico_test(Clone)");
		Assert.Single(nomi, "nemico_diverso_test(Clone)");
		Assert.Single(nomi, "bonus_test(Clone)");
		Assert.DoesNotContain("bonus_disinfetta_test(Clone)", nomi);
		Assert.All(All<bonusController>(), b => Assert.InRange(b.transform.position.y, 19, 20));
		Seconds(10.1f);
		// After 10.1 seconds a second nemicoController and a second bonus exist, but still only
		// one nemicoDiversoController.
		Assert.Equal(2, All<nemicoController>().Length);
		Assert.Single(All<nemicoDiversoController>());
		Assert.Equal(2, All<bonusController>().Length);
	}

	[Fact]
	public void BacteriumChasesJumpsAndCostsFiveSeconds () {
		WorldGenerator.GRAVITY_MODE = WorldGenerator.GRAVITY_MODE_NORMAL;
		Load("game");
		Quiet();
		Ball.transform.position = new Vector3(500, 22, 500);
		GameObject nemico = Spawn("nemico_test", new Vector3(0, 20, 0));
		float salto = 0;
		// 300 frames are five seconds at 60 frames a second; the highest upward speed is kept.
		for (int i = 0; i < 300; i++) {
			Frames(1);
			salto = System.Math.Max(salto, nemico.rigidbody.velocity.y);
		}
		Assert.True(salto > 15);
		// The enemy has moved toward the ball at 500, 500.
		Assert.True(nemico.transform.position.x > 0 && nemico.transform.position.z > 0);
		float inizio = gameLogicController.startTime;
		int anelli = All<auraEsplosivaController>().Length;
		Ball.transform.position = nemico.transform.position;
		Frames(1);
		// Touching the ball takes five seconds off, shows Time DOWN, plays the small blast,
		// destroys the enemy and adds two rings.
		Assert.Equal(inizio - 5, gameLogicController.startTime);
		Assert.Equal("Time DOWN", characterGUI.testo);
		Assert.Contains("esplosioneNemicoPiccolo", AudioSource.played);
		Assert.True(nemico == null);
		Assert.Equal(anelli + 2, All<auraEsplosivaController>().Length);
	}

	[Fact]
	public void VirusDarkensACellOnceAndIsRemovedByTheBall () {
		WorldGenerator.GRAVITY_MODE = WorldGenerator.GRAVITY_MODE_NORMAL;
		Load("game");
		Quiet();
		piattaformaController cella = Cell(0, 0);
		cella.accendila();
		int accese = gameLogicController.piattaformeAccese;
		// The virus starts 5.5 above a cell that was lit just before.
		GameObject virus = Spawn("nemico_diverso_test", cella.transform.position + new Vector3(0, 5.5f, 0));
		float larghezza = virus.transform.localScale.x;
		Frames(20);
		Assert.False(cella.toccata);
		// Within 20 frames the virus darkens that cell, leaving one fewer lit, and changes its
		// width as it moves.
		Assert.Equal(accese - 1, gameLogicController.piattaformeAccese);
		Assert.NotEqual(larghezza, virus.transform.localScale.x);
		Assert.True(virus.transform.position.x > 0);
		float inizio = gameLogicController.startTime;
		virus.transform.position = Ball.transform.position;
		Frames(1);
		Assert.Equal("Virus removed", characterGUI.testo);
		Assert.Contains("esplosioneNemicoGrosso", AudioSource.played);
		Assert.True(virus == null);
		Assert.Equal(inizio, gameLogicController.startTime);
	}

	[Fact]
	public void TimeBonusGivesFiveSecondsAndTealRings () {
		WorldGenerator.GRAVITY_MODE = WorldGenerator.GRAVITY_MODE_NORMAL;
		Load("game");
		Quiet();
		float inizio = gameLogicController.startTime;
		GameObject bonus = Spawn("bonus_test", Ball.transform.position);
		Frames(1);
		Assert.Equal(inizio + 5, gameLogicController.startTime);
		Assert.Equal("Time UP", characterGUI.testo);
		Assert.Contains("esplosioneBonus", AudioSource.played);
		Assert.True(bonus == null);
		auraEsplosivaController[] anelli = All<auraEsplosivaController>();
		Assert.Equal(2, anelli.Length);
		// Both rings have size 20 and the same teal, compared as one pair.
		Assert.All(anelli, a => Assert.Equal((20f, new Color(0.15f, 0.4f, 0.4f)), (a.grandezza, a.colore)));
	}

	[Fact]
	public void PowerUpLightsTheCellsNearTheBallWithItsHelper () {
		// a 5 x 5 grid, so that the lit cells stay under 90 %
		WorldGenerator.LEVEL = 10;
		WorldGenerator.GRAVITY_MODE = WorldGenerator.GRAVITY_MODE_NORMAL;
		Load("game");
		Quiet();
		float inizio = gameLogicController.startTime;
		Spawn("bonus_disinfetta_test", Ball.transform.position);
		Frames(2);
		Assert.Equal(inizio + 5, gameLogicController.startTime);
		Assert.Equal("Power UP", characterGUI.testo);
		Assert.All(All<auraEsplosivaController>(), a => Assert.Equal((40f, new Color(0.9f, 0.7f, 0.1f)), (a.grandezza, a.colore)));
		Assert.Single(All<pallaEsplosivaBeneficaController>());
		Vector3 palla = Ball.transform.position;
		// Each cell is lit exactly when it lies within 20 of the ball or is the cell at x 8, z 8.
		Assert.All(All<piattaformaController>(), c => Assert.Equal(Vector3.Distance(c.transform.position, palla) < 20 || (c.transform.position.x == 8 && c.transform.position.z == 8), c.toccata));
		Seconds(1.5f);
		Assert.Empty(All<pallaEsplosivaBeneficaController>());
	}

	[Fact]
	public void FloatingMessageIsOneAtTheBallAndBlinksTwiceASecond () {
		WorldGenerator.GRAVITY_MODE = WorldGenerator.GRAVITY_MODE_NORMAL;
		Load("game");
		Quiet();
		WorldGenerator.creaPersonaggioGUI("Time UP");
		Frames(1);
		WorldGenerator.creaPersonaggioGUI("Time UP");
		Frames(1);
		characterGUI messaggio = All<characterGUI>().Single();
		// the ball rises, so the message is off the screen's middle; GUI y runs down from the top
		Ball.rigidbody.velocity = new Vector3(0, 30, 0);
		Frames(1);
		Vector3 schermo = GameObject.Find("Main Camera").camera.WorldToScreenPoint(messaggio.transform.position);
		// The label sits at the camera's projection of the message, with y flipped to count from
		// the top.
		Assert.Contains("label Time UP at " + System.Math.Round(schermo.x) + "," + System.Math.Round(Screen.height - schermo.y), GUI.drawn);
		// from black up to yellow, then black again every half second
		System.Collections.Generic.List<int> lampi = new System.Collections.Generic.List<int>();
		float prima = 0;
		for (int i = 0; i < 90; i++) {
			Frames(1);
			float rosso = ((GUIStyle)Field(messaggio, "stile")).normal.textColor.r;
			// A drop of more than 0.5 in red is the jump back to black, counted as a blink.
			if (rosso < prima - 0.5f)
				lampi.Add(i);
			prima = rosso;
		}
		// Two blinks 29 to 31 frames apart make half a second at 60 frames a second.
		Assert.InRange(lampi[1] - lampi[0], 29, 31);
	}

	[Fact]
	public void CamerasFollowTheBall () {
		WorldGenerator.GRAVITY_MODE = WorldGenerator.GRAVITY_MODE_NORMAL;
		Load("game");
		Quiet();
		Ball.transform.position = new Vector3(16, 22, 16);
		Frames(1);
		// The camera sits at ball + (0, 10, -10), the distance and height of 10 set in
		// Scenes.Game, so (16, 22, 16) gives (16, 32, 6).
		Assert.Equal(new Vector3(16, 32, 6), GameObject.Find("Main Camera").transform.position);
		// The map camera stays 36 above the ball, to three decimals.
		Assert.Equal(22 + 36, GameObject.Find("cameraMappa").transform.position.y, 3);
		WorldGenerator.CAMERA_MODE = WorldGenerator.CAMERA_MODE_FIXED;
		Load("game");
		Ball.transform.position = new Vector3(16, 22, 0);
		Frames(1);
		// In fixed mode the map camera follows x and z at a height of 60.
		Assert.Equal(new Vector3(16, 60, 0), GameObject.Find("cameraMappa").transform.position);
	}

	[Fact]
	public void MusicLoopsAndTheBallSoundsOnCollision () {
		Load("game");
		Quiet();
		Assert.Equal("musicaSottofondoGame", AudioSource.played[0]);
		Assert.True(GameObject.Find("soundController").audio.loop);
		AudioSource.played.Clear();
		Seconds(2);
		Assert.Contains("collisionePalla", AudioSource.played);
	}

	[Fact]
	public void HudShowsLevelPercentAndTimeAndEscapeGoesToTheMenu () {
		WorldGenerator.LEVEL = 3;
		Load("game");
		Quiet();
		Assert.Equal(new[] { "label Level 3", "label 10%", "label 47" }, GUI.drawn.Where(l => l.StartsWith("label")));
		Input.SetKey(KeyCode.Escape, true);
		Frames(3);
		Assert.Equal(menu, GUI.drawn);
	}

	[Fact]
	public void FinalScreenShowsTheCreditsAndExits () {
		Load("final");
		Assert.Equal(new[] { "scroll 0,0", "label CONGRATULATIONS!" }, GUI.drawn.Take(2));
		Assert.Contains("label Design: Marco Rossini", GUI.drawn);
		// The exit button is expected to end the program, with Click reporting false.
		Assert.False(Click("< Exit!"));
	}

	[Fact]
	public void ExitOnTheStartMenuEndsTheProgram () {
		Load("startMenu");
		Assert.True(Frames(1));
		Assert.False(Click("Exit"));
	}

	[Fact]
	public void AmbientScriptsMoveTheirObjects () {
		WorldGenerator.GRAVITY_MODE = WorldGenerator.GRAVITY_MODE_NORMAL;
		Load("startMenu");
		Vector3 scala = GameObject.Find("oggetto_sigla").transform.localScale;
		Frames(10);
		Assert.NotEqual(Quaternion.identity, GameObject.Find("stella_della_vita").transform.rotation);
		Assert.NotEqual(scala, GameObject.Find("oggetto_sigla").transform.localScale);
		WorldGenerator.CELL_MODE = WorldGenerator.CELL_MODE_DYNAMIC;
		Load("game");
		Quiet();
		float altezza = Cell(0, 0).transform.position.y;
		Vector2 trama = GameObject.Find("muro1").renderer.material.mainTextureScale;
		Frames(10);
		Assert.NotEqual(altezza, Cell(0, 0).transform.position.y);
		Assert.NotEqual(trama, GameObject.Find("muro1").renderer.material.mainTextureScale);
		Color[] rumore = ((Texture2D)GameObject.Find("pavimento").renderer.material.mainTexture).GetPixels();
		// Pixel (5, 3) of the 16 × 16 floor texture is at index 3 × 16 + 5 = 53, and its red is
		// the noise at 5/16, 3/16.
		Assert.Equal(Mathf.PerlinNoise(5f / 16, 3f / 16), rumore[3 * 16 + 5].r);
		Assert.Equal(Ball.transform.position.y - 20, GameObject.Find("astaPrincipale").transform.position.y);
		GameObject anello = Spawn("cerchioEsplosivo", Vector3.zero);
		anello.GetComponent<auraEsplosivaController>().grandezza = 30;
		Frames(30);
		// After 30 frames, half a second, the ring's scale is 1 + 50 × 0.5 = 26, to three
		// decimals.
		Assert.Equal(1 + 50 * 30 / 60f, anello.transform.localScale.x, 3);
		Frames(6);
		// By 36 frames the scale would be 1 + 50 × 0.6 = 31, past the size of 30 set above, and
		// the ring is expected to be gone.
		Assert.True(anello == null);
		PallaGaleraController calamita = Spawn("calamita_test", new Vector3(0, 30, 0)).GetComponent<PallaGaleraController>();
		Frames(1);
		calamita.creaFiammata();
		calamita.creaFiammataPiccola();
		Assert.Equal(new Vector3(0, 30, 0), GameObject.Find("EsplosioneBonus(Clone)").transform.position);
		Assert.Equal(new Vector3(0, 30, 0), GameObject.Find("EsplosioneDistruttiva(Clone)").transform.position);
	}
}
