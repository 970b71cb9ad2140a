// The host's part of Unity: the three scenes and the prefabs that the scripts look up by name, laid
// out in code, with blank placeholders for art and sound.
using System;
using UnityEngine;

public static class Scenes {
	// both controls take the mouse; false with --touch
	public static bool mouseControl = true;
	// the scene last built, until the host has said so
	public static string loaded;

	/// <summary>
	/// Adds the three scenes by name and stores images under images/ and prefabs under prefabs/ in
	/// Resources; Program calls it before loading startMenu, which needs the level added here.
	/// </summary>
	public static void Register () {
		Level("startMenu", StartMenu);
		Level("game", Game);
		Level("final", Final);

		// An 8 × 8 texture whose pixels are all set to mid grey (0.5); GetPixels gives a copy, so
		// the grey takes effect only through SetPixels.
		Texture2D alien = Image("alien2", 8);
		Color[] grigio = alien.GetPixels();
		for (int i = 0; i < grigio.Length; i++)
			grigio[i] = new Color(0.5f, 0.5f, 0.5f);
		alien.SetPixels(grigio);
		Resources.Add("images/alien2", alien);

		GameObject cella = Thing("cubo_smussato_test", 8, typeof(Collider), typeof(Renderer), typeof(piattaformaController));
		cella.tag = "cellulaGrande";
		cella.AddComponent<Collider>().isTrigger = true;
		// The cell's shared material points at this same texture object, so pixel changes to it
		// show on every copy of the cell.
		cella.renderer.sharedMaterial.mainTexture = alien;
		GameObject faccia = Thing("faccia", 1, typeof(Renderer));
		// Set before parenting, because the parent setter keeps the world position; the cell sits
		// at the origin, so the face ends 4 above it at local (0, 4, 0).
		faccia.transform.position = new Vector3(0, 4, 0);
		faccia.transform.parent = cella.transform;
		Prefab(cella);
		Prefab(Thing("nemico_test", 2, typeof(Rigidbody), typeof(Collider), typeof(Renderer), typeof(nemicoController)));
		Prefab(Thing("nemico_diverso_test", 3, typeof(Rigidbody), typeof(Collider), typeof(Renderer), typeof(nemicoDiversoController)));
		Prefab(Thing("bonus_test", 2, typeof(Rigidbody), typeof(Collider), typeof(Renderer), typeof(bonusController)));
		Prefab(Thing("bonus_disinfetta_test", 2, typeof(Rigidbody), typeof(Collider), typeof(Renderer), typeof(bonusDisinfettaController)));
		GameObject calamita = Thing("calamita_test", 1, typeof(Collider), typeof(LineRenderer), typeof(PallaGaleraController));
		calamita.collider.isTrigger = true;
		// Values set on the prefab carry over to each copy, since Instantiate clones the component
		// with its fields.
		calamita.GetComponent<PallaGaleraController>().forzaAttrazione = 1000;
		calamita.GetComponent<PallaGaleraController>().durataAttrazione = 1;
		Prefab(calamita);
		Prefab(Thing("AuraTurbo", 3, typeof(Renderer), typeof(auraTurboController)));
		GameObject cerchio = Thing("cerchioEsplosivo", 1, typeof(Renderer), typeof(auraEsplosivaController));
		// A flat ring: full width in x and z, and a tenth as high.
		cerchio.transform.localScale = new Vector3(1, 0.1f, 1);
		Prefab(cerchio);
		GameObject palla = Thing("pallaBenefica", 1, typeof(Renderer), typeof(pallaEsplosivaBeneficaController));
		palla.GetComponent<pallaEsplosivaBeneficaController>().grandezza = 30;
		Prefab(palla);
		Prefab(Thing("characterGUI", 1, typeof(characterGUI)));
		Prefab(Thing("EsplosioneBonus", 1, typeof(Renderer)));
		Prefab(Thing("EsplosioneDistruttiva", 1, typeof(Renderer)));
	}

	/// <summary>
	/// Wraps the builder so that loaded is set only after all of the scene's objects exist;
	/// Program.Wait prints it and clears it.
	/// </summary>
	static void Level (string name, Action build) {
		Application.AddLevel(name, () => {
			build();
			loaded = name;
		});
	}

	static void StartMenu () {
		Thing("menu", 1, typeof(startGUI));
		ondeggia sigla = Thing("oggetto_sigla", 1, typeof(Renderer), typeof(ondeggia)).GetComponent<ondeggia>();
		sigla.velocity = 2;
		sigla.grandezzaAggiunta = 1;
		sigla.cambiaX = sigla.cambiaY = sigla.cambiaZ = true;
		RuotaSuTuttiGliAssi stella = Thing("stella_della_vita", 1, typeof(Renderer), typeof(RuotaSuTuttiGliAssi)).GetComponent<RuotaSuTuttiGliAssi>();
		stella.rotazioneX = 10;
		stella.rotazioneY = 20;
		stella.rotazioneZ = 30;
	}

	static void Game () {
		GameObject telecamera = Thing("Main Camera", 1, typeof(Camera), typeof(SmoothFollow));
		telecamera.transform.position = new Vector3(8, 32, -2);
		GameObject mappa = Thing("cameraMappa", 1, typeof(Camera), typeof(cameraMappaController));
		mappa.transform.position = new Vector3(8, 60, 8);
		// A 90° turn about x takes forward (0, 0, 1) to (0, -1, 0), so the map camera looks
		// straight down from a height of 60.
		mappa.transform.rotation = Quaternion.Euler(90, 0, 0);
		GameObject sfera = Thing("Main Sphere", 2, typeof(Rigidbody), typeof(Collider), typeof(Renderer), typeof(mainCharController));
		sfera.transform.position = new Vector3(8, 22, 8);
		sfera.rigidbody.useGravity = false;
		sfera.GetComponent<mainCharController>().frequenzaPiazzamentoBalle = 0.5f;
		SmoothFollow segui = telecamera.GetComponent<SmoothFollow>();
		// The camera follows the ball at a distance of 10 and a height of 10; CamerasFollowTheBall
		// expects it at ball + (0, 10, -10).
		segui.target = sfera.transform;
		segui.distance = 10;
		segui.height = 10;
		Thing("astaPrincipale", 1, typeof(Renderer), typeof(astaPrincipaleController));

		// the fire button's place is a fraction of the screen
		GameObject fuoco = Thing("GUIbuttonFIRE", 1, typeof(GUITexture), typeof(GestioneTouchButton));
		fuoco.transform.position = new Vector3(0.85f, 0.05f, 0);
		// Unlike the position, the inset is in pixels: 100 × 100.
		fuoco.guiTexture.pixelInset = new Rect(0, 0, 100, 100);
		GestioneTouchButton bottone = fuoco.GetComponent<GestioneTouchButton>();
		bottone.immagineDaDisegnare = Image("buttonFIRE", 1);
		bottone.mouseControl = mouseControl;
		GestioneMovimentiBersaglio cursore = Thing("movimentiCursore", 1, typeof(GestioneMovimentiBersaglio)).GetComponent<GestioneMovimentiBersaglio>();
		cursore.bersaglioTexture = Image("bersaglio", 1);
		cursore.mouseControl = mouseControl;

		// Four walls, muro1 to muro4, each with pixWidth and pixHeight of 16.
		for (int i = 1; i <= 4; i++) {
			mattoneController muro = Thing("muro" + i, 1, typeof(Collider), typeof(Renderer), typeof(mattoneController)).GetComponent<mattoneController>();
			muro.pixWidth = muro.pixHeight = 16;
		}
		foreach (string nome in new[] { "pavimento", "soffitto" }) {
			perlinNoiseTexure piano = Thing(nome, 1, typeof(Collider), typeof(Renderer), typeof(perlinNoiseTexure)).GetComponent<perlinNoiseTexure>();
			piano.pixWidth = piano.pixHeight = 16;
		}

		// Each clip is named after its field, and those names are what the tests and the host's
		// sound lines look for.
		soundController suoni = Thing("soundController", 1, typeof(soundController)).GetComponent<soundController>();
		suoni.musicaSottofondoGame = Clip("musicaSottofondoGame");
		suoni.esplosioneBonus = Clip("esplosioneBonus");
		suoni.esplosioneNemicoPiccolo = Clip("esplosioneNemicoPiccolo");
		suoni.esplosioneNemicoGrosso = Clip("esplosioneNemicoGrosso");
		suoni.collisionePalla = Clip("collisionePalla");

		Thing("WorldGenerator", 1, typeof(WorldGenerator));
		Thing("gameLogicController", 1, typeof(gameLogicController));
		Thing("gameGUI", 1, typeof(gameGUI));
	}

	static void Final () {
		Thing("menu", 1, typeof(finalGUI));
	}

	/// <summary>
	/// Creates the object, which enters the scene at once, gives it a uniform scale and adds the
	/// parts in order; each part must be a Component with a constructor that takes no arguments.
	/// </summary>
	static GameObject Thing (string name, float scale, params Type[] parts) {
		GameObject g = new GameObject(name);
		g.transform.localScale = Vector3.one * scale;
		foreach (Type t in parts)
			g.AddComponent(t);
		return g;
	}

	/// <summary>
	/// Stored under prefabs/ and its name, such as prefabs/nemico_test, so that Resources can look
	/// it up by that path.
	/// </summary>
	static void Prefab (GameObject g) {
		Resources.Add("prefabs/" + g.name, g);
	}

	static Texture2D Image (string name, int size) {
		// Pixels start as default colours, with every channel at 0.
		Texture2D t = new Texture2D(size, size);
		t.name = name;
		return t;
	}

	static AudioClip Clip (string name) {
		AudioClip c = new AudioClip();
		c.name = name;
		return c;
	}
}
