/*
 * Draws a menu scene with immediate-mode GUILayout, where a set of public bools picks the page to
 * show: home, play (loading), settings, help, about and exit. Start opens on the about page, so
 * its end-of-game text and Exit button are the first thing seen. OnGUI tests each flag on its own,
 * and each home-page button sets one flag true and the rest false, so one page draws per pass.
 * Settings change static fields on WorldGenerator, and the game scene reads them after Play or
 * Continue loads it. One shared GUIStyle serves every label and button, so pages that tint it cyan
 * set it back to yellow afterwards.
 */
using System;
using UnityEngine;
using System.Collections;

public class finalGUI : MonoBehaviour
{
	// VARIABILI PER LA GESTIONE DEL FONT
	#region variabili per la gestione delle font size
	private int font_size;

	/// <summary>
	/// Screen width divided by the 800-pixel reference width; it scales the font so text keeps the
	/// same share of the screen, e.g. a 1280-wide screen gives 1.6 and a 50 * 1.6 = 80 point font,
	/// and the int cast truncates, so 1000 wide gives 62.
	/// </summary>
	private float rapportoDiRisoluzione;

	public Font carattere;
	#endregion

	// VARIABILI PER LA GESTIONE DELLE PAGINE HOME/PLAY/HELP
	#region variabili gestione homePage, play, help
	public bool homePage;
	public bool play;
	public bool help;
	public bool about;
	public bool Exit;
	public bool settings;

	/// <summary>
	/// Set only by Continue; when true, the play branch calls WorldGenerator.loadGame before
	/// loading the game scene.
	/// </summary>
	private bool continuaLaPArtita;
	#endregion
	
	// GESTIONE DELLO SCROLL PER L'HELP
	#region gestione istruzioni scroll
	private Vector2 scrollposition;
	#endregion
	
	// creo lo stile che mi servirà nella funzione OnGUI	
	private GUIStyle stile = new GUIStyle();
		
	// risoluzione di riferimento della telecamera
	#region risoluzione di riferimento
	private int riferimentoResX = 800;
	private int riferimentoResy = 480;
	#endregion

	// Use this for initialization
	void Start ()
	{
		// VARIABILI PER LE PAGINE ----------------
		homePage = false;
		play = false;
		help = false;
		about = true;
		Exit = false;
		settings = false;
		
		continuaLaPArtita = false;
		
		// Restores normal time, because the game scene's GUI sets Time.timeScale to 0 on game over
		// or level completion and that value carries over into this scene.
		Time.timeScale = 1;

		//recupero il rapporto tra la larghezza dello schermo e di quella di riferimento dello sviluppatore
		rapportoDiRisoluzione = (float)Screen.width/(float)riferimentoResX;
		font_size = (int)(50 * rapportoDiRisoluzione);

		//stile
		stile.font = carattere;
		stile.normal.textColor = Color.yellow;
		stile.fontSize = font_size;

		// Five pixels above and below each control keep the stacked menu buttons apart.
		RectOffset margin = new RectOffset();
		margin.top = 5;
		margin.bottom = 5;
		stile.margin = margin;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Both branches compute the same 50 * ratio size, so every page uses one font size.
		if(homePage) {
			font_size = (int)(50 * rapportoDiRisoluzione);
			stile.fontSize = font_size;
		} else {
			font_size = (int)(50 * rapportoDiRisoluzione);
			stile.fontSize = font_size;
		}
	}												

	void OnGUI () {
		if(homePage) {
			// Help and about share this scroll offset, so resetting it while the home page shows
			// makes either of them open scrolled to the top.
			scrollposition = new Vector2(0, 0);

			GUILayout.BeginArea(new Rect(10, 10, Screen.width/2, Screen.height));
				GUILayout.BeginVertical();
					if (GUILayout.Button ("Play", stile)) {
						homePage = false;
						play = true;
						help = false;
						about = false;
						Exit = false;
						settings = false;
					}

					// Continue does what Play does and also sets continuaLaPArtita, which makes
					// the play branch call loadGame first.
					if (GUILayout.Button ("Continue", stile)) {
						homePage = false;
						play = true;
						help = false;
						about = false;
						Exit = false;
						settings = false;	
						continuaLaPArtita = true;
					}

					if (GUILayout.Button ("Settings", stile)) {
						// display button
						homePage = false;
						play = false;
						help = false;
						about = false;
						Exit = false;
						settings = true;
					}

					if (GUILayout.Button ("Help", stile)) {
						homePage = false;
						play = false;
						help = true;
						about = false;
						Exit = false;
						settings = false;
					}
					
					if (GUILayout.Button ("About", stile)) {
						homePage = false;
						play = false;
						help = false;
						about = true;
						Exit = false;
						settings = false;
					}

					if (GUILayout.Button ("Exit", stile)) {
						homePage = false;
						play = false;
						help = false;
						about = false;
						Exit = true;
						settings = false;
					}
				GUILayout.EndVertical();
			GUILayout.EndArea();
		}


						
		// play stays true until the scene changes, so every OnGUI pass until then draws the label
		// and requests the game scene.
		if(play) {

			GUILayout.BeginArea(new Rect(10, 10, Screen.width, Screen.height));
			GUILayout.BeginVertical();
			GUILayout.Label( "Loading..." , stile);
			GUILayout.EndVertical();
			GUILayout.EndArea();
			
			// loadGame is called before LoadLevel, so whatever it sets on WorldGenerator is
			// already in place when the game scene's scripts start.
			if(continuaLaPArtita) {
				WorldGenerator.loadGame();
			}
			
			Application.LoadLevel("game");	
		}

		if(settings) {
			GUILayout.BeginArea(new Rect(10, 10, Screen.width/2, Screen.height - 10));
			GUILayout.BeginVertical();
				GUILayout.Label("Settings:", stile);

				// Each settings button steps its WorldGenerator value by one and wraps it from
				// past the last option back to the first, so repeated taps cycle through the
				// choices.
				if(GUILayout.Button("Camera mode:", stile)) {
					WorldGenerator.CAMERA_MODE++;
					if(WorldGenerator.CAMERA_MODE > WorldGenerator.CAMERA_MODE_DYNAMIC)
						WorldGenerator.CAMERA_MODE = WorldGenerator.CAMERA_MODE_FIXED;
				}
				if(GUILayout.Button("Game speed:", stile)) {
					WorldGenerator.GAME_SPEED++;
					if(WorldGenerator.GAME_SPEED > WorldGenerator.GAME_SPEED_SLOW)
						WorldGenerator.GAME_SPEED = WorldGenerator.GAME_SPEED_NORMAL;
				}
				if(GUILayout.Button("Difficulty:", stile)) {
					WorldGenerator.GAME_DIFFICULTY++;
					if(WorldGenerator.GAME_DIFFICULTY > WorldGenerator.GAME_DIFFICULTY_HIGH)
						WorldGenerator.GAME_DIFFICULTY = WorldGenerator.GAME_DIFFICULTY_NORMAL;
				}
				if(GUILayout.Button("Gravity:", stile)) {
					WorldGenerator.GRAVITY_MODE++;
					// Gravity cycles in its own order: past NORMAL it wraps to HIGH, matching the
					// High-then-Normal order of GRAVITY_MODE_OPTION.
					if(WorldGenerator.GRAVITY_MODE > WorldGenerator.GRAVITY_MODE_NORMAL)
						WorldGenerator.GRAVITY_MODE = WorldGenerator.GRAVITY_MODE_HIGH;
				}

		
				if(GUILayout.Button("< Back", stile)) {
					// display button
					homePage = true;
					settings = false;
				}
			GUILayout.EndVertical();
			GUILayout.EndArea();
			
			
			// Current values are drawn cyan in the right half of the screen beside their buttons,
			// and the colour goes back to yellow once this area ends.
			stile.normal.textColor = Color.cyan;
			GUILayout.BeginArea( new Rect (Screen.width/2, 10, Screen.width/2, Screen.height - 10 ) );
				// Each list is indexed with its setting minus one, so a setting must equal 1 or 2
				// to name one of the two entries; a value of 1 shows the first entry, e.g. Fixed
				// for camera mode.
				ArrayList CAMERA_MODE_OPTION = new ArrayList();
				ArrayList GAME_SPEED_OPTION = new ArrayList();
				ArrayList GAME_DIFFICULTY_OPTION = new ArrayList();
				ArrayList GRAVITY_MODE_OPTION = new ArrayList();
				CAMERA_MODE_OPTION.Add("Fixed");
				CAMERA_MODE_OPTION.Add("Dynamic");

				GAME_DIFFICULTY_OPTION.Add("Normal");
				GAME_DIFFICULTY_OPTION.Add("High");

				GAME_SPEED_OPTION.Add("Normal");
				GAME_SPEED_OPTION.Add("Slow");

				GRAVITY_MODE_OPTION.Add("High");
				GRAVITY_MODE_OPTION.Add("Normal");


				GUILayout.BeginVertical();
				// The blank label takes the place of the Settings heading on the left, so each
				// value lines up with its button.
				GUILayout.Label(" ", stile);
				GUILayout.Label(""+CAMERA_MODE_OPTION[WorldGenerator.CAMERA_MODE-1], stile);
				GUILayout.Label(""+GAME_SPEED_OPTION[WorldGenerator.GAME_SPEED-1], stile);
				GUILayout.Label(""+GAME_DIFFICULTY_OPTION[WorldGenerator.GAME_DIFFICULTY-1], stile);
				GUILayout.Label(""+GRAVITY_MODE_OPTION[WorldGenerator.GRAVITY_MODE-1], stile);
				GUILayout.EndVertical();
			GUILayout.EndArea();
			
			stile.normal.textColor = Color.yellow;
			
		}

		if(help) {
			stile.normal.textColor = Color.cyan;
			
			// disegno il rettangolo principale ( 10,10, LarghezzaSchermo, AltezzaSchermo
			GUILayout.BeginArea(new Rect(10, 10, Screen.width - 10, Screen.height - 10));


			// creo un rettangolo dove è possibile muoversi attraverso i tocchi sullo schermo
			// scrollable area
			scrollposition = GUILayout.BeginScrollView(scrollposition, GUILayout.Width (Screen.width - 20), GUILayout.Height (Screen.height - font_size - 20)); 
			
			// The heading is drawn cyan and the colour switches to yellow right after, so only
			// this line is cyan.
			GUILayout.Label( "Help:" , stile);

			stile.normal.textColor = Color.yellow;
			
			GUILayout.Label( "Touch screen: place the magnet." , stile);
			GUILayout.Label( "Red button: activate the turbo or reload current/next level." , stile);
			GUILayout.Label( "Key 'Escape': Exit Game.\n\n" , stile);

			// One label holds the whole description, with explicit newlines for breaks; the scroll
			// view lets it run past the screen height.
			string istruzioni = "Full darkness is an action game based on physics.\n\nThe aim of the game is to guide the little spaceship " +
						"\nto take bonuses scattered on each level.\n\nTo move the spacecraft is necessary to insert the magnets " +
						"\nthat have an attractive force that lasts 1 second.\n\nThere is a limited number of magnets that can be placed for each level.\n\n" +
						"Each level has a time limit and a number of bonuses that must be met.\n\nFor more info please visit the site:" + 
						"\nhttp://fulldarkness.example/\n\nThree game modes:\nNORMAL - The obstacles are positioned in a regular manner.\nCHAOS - The obstacles are randomly placed.\nFREE - The number of obstacles increases according to the level.\n";

			GUILayout.Label( istruzioni , stile);
						
			GUILayout.EndScrollView();
			
			// passo il tocco sul rettangolo principale
			// Drag scrolling. Touch y is measured from the bottom, so it is flipped to GUI
			// coordinates before the hit test. Deltas are divided by 3 to slow the scroll, and y
			// is added because screen y and GUI y run in opposite directions.
			Rect r = new Rect(10, 10, Screen.width - 20 , Screen.height - font_size - 20 );
			// Each finger is checked separately, so two fingers moving inside the area both add to
			// the offset in the same frame.
			foreach(Touch t in Input.touches){
				if (r.Contains (new Vector2 (t.position.x, (Screen.height - t.position.y)))) {
					if( t.phase == TouchPhase.Moved){
						scrollposition.x -= t.deltaPosition.x/3;
						scrollposition.y += t.deltaPosition.y/3;
					}
				}
			}
			
			stile.normal.textColor = Color.cyan;
			// The Back button sits below the scroll view, inside the outer area, in the space left
			// by subtracting font_size + 20 from the scroll view's height.
			if (GUILayout.Button ("< Back to menu", stile)) {
				// display button
				homePage = true;
				help = false;
			}
			GUILayout.EndArea();
			
			stile.normal.textColor = Color.yellow;
		}
			
		
				
		// Open when the scene starts; it draws the same scrolling layout as help, with end-of-game
		// text.
		if(about) {
			stile.normal.textColor = Color.cyan;
		
			// disegno il rettangolo principale ( 10,10, LarghezzaSchermo, AltezzaSchermo
			GUILayout.BeginArea(new Rect(10, 10, Screen.width - 10, Screen.height - 10));
			
			
			
			// creo un rettangolo dove è possibile muoversi attraverso i tocchi sullo schermo
			// scrollable area
			scrollposition = GUILayout.BeginScrollView(scrollposition, GUILayout.Width (Screen.width - 20), GUILayout.Height (Screen.height - font_size - 20)); 
			
			GUILayout.Label( "CONGRATULATIONS!" , stile);
			GUILayout.Label( "All levels completed!" , stile);
			GUILayout.Label( "And now...Back to life!" , stile);

			stile.normal.textColor = Color.yellow;
			
			GUILayout.Label( "Design: Marco Rossini" , stile);
			GUILayout.Label( "Programming: Marco Rossini" , stile);
			GUILayout.Label( "Graphics: Marco Rossini" , stile);
			GUILayout.Label( "Music: Various artists" , stile);

			GUILayout.EndScrollView();
			
			// passo il tocco sul rettangolo principale
			Rect r = new Rect(10, 10, Screen.width - 20 , Screen.height - font_size - 20 );
			// Same drag scrolling as the help page, on the shared scrollposition.
			foreach(Touch t in Input.touches){
				if (r.Contains (new Vector2 (t.position.x, (Screen.height - t.position.y)))) {
					if( t.phase == TouchPhase.Moved){
						scrollposition.x -= t.deltaPosition.x/3;
						scrollposition.y += t.deltaPosition.y/3;
					}
				}
			}
			
			stile.normal.textColor = Color.cyan;
			// Unlike help, this page's button sets Exit rather than returning to the home page, so
			// the check below quits.
			if (GUILayout.Button ("< Exit!", stile)) {
				// display button
				Exit = true;
				about = false;
			}
			GUILayout.EndArea();
			
			stile.normal.textColor = Color.yellow;
		}
		
		// Checked last, so a page that sets Exit during this pass quits in the same pass.
		if(Exit) {
			Application.Quit();
		}
	}


}
