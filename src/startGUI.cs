/*
 * Runs the start menu: a set of page flags picks what OnGUI draws. Buttons on each page change
 * those flags, and the chosen page is drawn on the next GUI pass. Update keeps the font size and
 * the visibility of two title objects in step with the home page. The settings page cycles
 * WorldGenerator's static mode values, and the play page resets and optionally loads a game before
 * switching to the "game" scene.
 */
using UnityEngine;
using System.Collections;
using System;

//----------------------------------------------------------
// startGUI
//----------------------------------------------------------

public class startGUI : MonoBehaviour {
	
	/// <summary>
	/// Reference width used to scale the font to the actual screen.
	/// </summary>
	int riferimentoResX = 800;
    int riferimentoResy = 480;
	
	int font_size;
	/// <summary>
	/// Screen width divided by the reference width, computed only in Start, so the font follows the
	/// width seen at startup.
	/// </summary>
	float rapportoDiRisoluzione;
	public Font carattere;
	
	/// <summary>
	/// One style shared by every label and button; branches switch its text colour to cyan and set
	/// it back to yellow before leaving.
	/// </summary>
	GUIStyle stile = new GUIStyle();
	
	/// <summary>
	/// Page flags: the buttons leave at most one of them true, and OnGUI checks them in order
	/// homePage, play, settings, help, about.
	/// </summary>
	public bool homePage;
	public bool play;
	public bool help;
	public bool about;
	public bool Exit;
	public bool settings;
	/// <summary>
	/// Set only by Continue; it makes the play page call WorldGenerator.loadGame.
	/// </summary>
	bool continuaLaPArtita;
	
	/// <summary>
	/// One scroll offset shared by the help and about pages, reset to zero whenever the home page
	/// draws so either page opens at the top.
	/// </summary>
	Vector2 scrollposition;
	
	/// <summary>
	/// Starts on the home page with every other flag cleared.
	/// </summary>
	void Start () {
		
		homePage = true;
		play = false;
		help = false;
		about = false;
		Exit = false;
		settings = false;
		
		continuaLaPArtita = false;
		
		//start application.
		Time.timeScale = 1;
		
		// Example: a 1280-pixel-wide screen gives 1.6, so the font is 80; a 480-pixel screen gives
		// 0.6, so 30 after int truncation.
		rapportoDiRisoluzione = (float)Screen.width / (float)riferimentoResX;
		font_size = (int)(50 * rapportoDiRisoluzione);
		
		stile.font = carattere;
		stile.normal.textColor = Color.yellow;
		stile.fontSize = font_size;
		
		RectOffset oggettoMargin = new RectOffset();
		oggettoMargin.top = 5;
		oggettoMargin.bottom = 5;
		stile.margin = oggettoMargin;
		
	}
	
	/// <summary>
	/// Both branches set the same font size; only the title objects' visibility differs, shown on
	/// the home page and hidden elsewhere.
	/// </summary>
	void Update () {

		if(homePage){
			font_size = (int)(50 * rapportoDiRisoluzione);
			stile.fontSize = font_size;
			// Looked up by name on every frame; the objects must exist in the scene under these
			// names.
			GameObject.Find("oggetto_sigla").renderer.enabled = true;
			GameObject.Find("stella_della_vita").renderer.enabled = true;
		}else
		{
			font_size = (int)(50 * rapportoDiRisoluzione);
			stile.fontSize = font_size;
			GameObject.Find("oggetto_sigla").renderer.enabled = false;
			GameObject.Find("stella_della_vita").renderer.enabled = false;
		}
	}
	
	void OnGUI () {
		
		//-----HOME PAGE------

		if(homePage){
			//back to top of list.
			scrollposition = new Vector2(0f, 0f);
				
			GUILayout.BeginArea(new Rect(10, 10, Screen.width/2, Screen.height));
			GUILayout.BeginVertical();
				 
			// Each menu button clears every page flag except the one it opens.
			if(GUILayout.Button("Play", stile))
			{
				homePage = false;	play = true;	help = false;	about = false;	Exit = false;	settings = false;
			}
			
			// Same as Play, but also sets the continue flag.
			if(GUILayout.Button("Continue", stile))
			{
				continuaLaPArtita = true;
				homePage = false;	play = true;	help = false;	about = false;	Exit = false;	settings = false;
			}
			
			if(GUILayout.Button("Settings", stile))
			{
				homePage = false;	play = false;	help = false;	about = false;	Exit = false;	settings = true;
			}
			
			if(GUILayout.Button("Help", stile))
			{
				homePage = false;	play = false;	help = true;	about = false;	Exit = false;	settings = false;
			}
			
			if(GUILayout.Button("About", stile))
			{
				homePage = false;	play = false;	help = false;	about = true;	Exit = false;	settings = false;
			}
			
			if(GUILayout.Button("Exit", stile))
			{
				// The Exit check at the end of OnGUI runs in this same pass, so Application.Quit
				// is called right away.
				homePage = false;	play = false;	help = false;	about = false;	Exit = true;	settings = false;
			}
			
			GUILayout.EndVertical();
			GUILayout.EndArea();
		}
		
		//-----PLAY AREA-------
		// A page chosen in this pass is drawn from the next one, which lays it out first.
		
		else if(play){
			// Shows "Loading..." and then switches scenes from inside OnGUI.
			GUILayout.BeginArea(new Rect(10, 10, Screen.width, Screen.height));
			GUILayout.BeginVertical();
			
			GUILayout.Label ("Loading...", stile);
			
			GUILayout.EndVertical();
			GUILayout.EndArea();
			
			// Continue differs from Play only by calling loadGame after LEVEL is reset to 1 and
			// before the scene loads.
			WorldGenerator.LEVEL = 1;
			
			if(continuaLaPArtita)
			{
				WorldGenerator.loadGame();
			}
			
			Application.LoadLevel ("game");
			
		}
		
		//-----SETTINGS--------
		
		else if(settings){
			
			// Left column: the buttons that change each setting; the right column shows the
			// current values.
			GUILayout.BeginArea(new Rect(10, 10, Screen.width/2, Screen.height-10));
			GUILayout.BeginVertical();
			
			GUILayout.Label ("Settings:", stile);
			
			if(GUILayout.Button("Camera mode:", stile)){
				// Each press moves to the next mode and wraps past the last one, e.g. past
				// CAMERA_MODE_TOP it returns to CAMERA_MODE_FIXED.
				WorldGenerator.CAMERA_MODE++;
				if(WorldGenerator.CAMERA_MODE>WorldGenerator.CAMERA_MODE_TOP){
					WorldGenerator.CAMERA_MODE = WorldGenerator.CAMERA_MODE_FIXED;	
				}
			}
			
			if(GUILayout.Button("Game speed:", stile)){
				WorldGenerator.GAME_SPEED++;
				if(WorldGenerator.GAME_SPEED>WorldGenerator.GAME_SPEED_SLOW){
					WorldGenerator.GAME_SPEED = WorldGenerator.GAME_SPEED_NORMAL;	
				}
			}
			
			if(GUILayout.Button("Difficulty:", stile)){
				WorldGenerator.GAME_DIFFICULTY++;
				if(WorldGenerator.GAME_DIFFICULTY>WorldGenerator.GAME_DIFFICULTY_HIGH){
					WorldGenerator.GAME_DIFFICULTY = WorldGenerator.GAME_DIFFICULTY_NORMAL;	
				}
			}
			
			if(GUILayout.Button("Gravity:", stile)){
				// Gravity wraps from above NORMAL back to HIGH, matching the High-then-Normal
				// order of its name list.
				WorldGenerator.GRAVITY_MODE++;
				if(WorldGenerator.GRAVITY_MODE>WorldGenerator.GRAVITY_MODE_NORMAL){
					WorldGenerator.GRAVITY_MODE = WorldGenerator.GRAVITY_MODE_HIGH;	
				}
			}
			
			if(GUILayout.Button("Cells:", stile)){
				WorldGenerator.CELL_MODE++;
				if(WorldGenerator.CELL_MODE>WorldGenerator.CELL_MODE_DYNAMIC){
					WorldGenerator.CELL_MODE = WorldGenerator.CELL_MODE_FIXED;	
				}
			}
			
			if(GUILayout.Button("< Back", stile)){
				homePage = true;
				settings = false;
			}
			
			GUILayout.EndVertical();
			GUILayout.EndArea();
			
			//--------
			
			stile.normal.textColor = Color.cyan;
			
			// Right column: the current setting names, drawn in cyan.
			GUILayout.BeginArea(new Rect(Screen.width/2, 10, Screen.width/2, Screen.height-10));
			
			ArrayList CAMERA_MODE_OPTION = new ArrayList();
			ArrayList GAME_SPEED_OPTION = new ArrayList();
			ArrayList GAME_DIFFICULTY_OPTION = new ArrayList();
			ArrayList GRAVITY_MODE_OPTION = new ArrayList();
			ArrayList CELL_TYPE_MODE_OPTION = new ArrayList();
			
			CAMERA_MODE_OPTION.Add("Fixed");
			CAMERA_MODE_OPTION.Add("Dynamic");
			CAMERA_MODE_OPTION.Add("Top");

			GAME_DIFFICULTY_OPTION.Add("Normal");
			GAME_DIFFICULTY_OPTION.Add("High");
			
			GAME_SPEED_OPTION.Add("Normal");
			GAME_SPEED_OPTION.Add("Slow");
			
			GRAVITY_MODE_OPTION.Add("High");
			GRAVITY_MODE_OPTION.Add("Normal");
			
			CELL_TYPE_MODE_OPTION.Add("Fixed");
			CELL_TYPE_MODE_OPTION.Add("Dynamic");
			
			GUILayout.BeginVertical();
			// Blank row lines up the values with the buttons under the "Settings:" label.
			GUILayout.Label(" ", stile);
			// Names are read at index value minus one, so each list must follow the numeric order
			// of its WorldGenerator constants, and the first constant must be 1.
			GUILayout.Label ((string)CAMERA_MODE_OPTION[WorldGenerator.CAMERA_MODE-1], stile);
			GUILayout.Label ((string)GAME_SPEED_OPTION[WorldGenerator.GAME_SPEED-1], stile);
			GUILayout.Label ((string)GAME_DIFFICULTY_OPTION[WorldGenerator.GAME_DIFFICULTY-1], stile);
			GUILayout.Label ((string)GRAVITY_MODE_OPTION[WorldGenerator.GRAVITY_MODE-1], stile);
			GUILayout.Label ((string)CELL_TYPE_MODE_OPTION[WorldGenerator.CELL_MODE-1], stile);
			GUILayout.EndVertical();
			GUILayout.EndArea();
			
			// Resets the shared style for the pages drawn after this one.
			stile.normal.textColor = Color.yellow;
		}
		
		//-----HELP------

		else if(help){
			
			stile.normal.textColor = Color.cyan;
				
			// The scroll view height leaves room for roughly one font-height row, where the back
			// button sits below it.
			GUILayout.BeginArea(new Rect(10, 10, Screen.width-10, Screen.height-10));
					
			//scroll list
			scrollposition = GUILayout.BeginScrollView(scrollposition, 
				                                GUILayout.Width (Screen.width-20), 
				                                GUILayout.Height (Screen.height - font_size-20));
				
				GUILayout.Label ("Help:", stile);
				
				stile.normal.textColor = Color.yellow;

				GUILayout.Label ("Touch screen: move character.", stile);
				GUILayout.Label ("Button: jump or reload current/next level.", stile);
				
				GUILayout.Label ("Key 'Escape': Exit Game.\n", stile);
				
				string doc = "The aim of each level is to revitalize at least \n90% of the cubic cells.\n\nTo revitalize these cells you must \nfly over or jump over them.\n\nTo give direction to the main character just tap \nanywhere on the screen to move towards that direction.\n\nTo jump, simply press the button to the right of the screen.\n\nONCE MADE THE JUMP, YOU CAN MAKE THE NEXT JUMP ONLYV AFTER \nA FEW SECONDS (WHEN THE BALL OF ENERGY ON THE CHARACTER DISAPPEAR).\n\nCollision with an enemy blue (bacterium): -5 seconds \nCollision with a bonus: +5 seconds\n\nThe large and dark reds enemies are viruses \nthat kill cubic cells thus lowering the percentage of coverage.\n\nTo kill the viruses you need to touch them.\nFor each level there is a time limit.\n\nFor more info please visit the site:\nhttp://game-author.example/\n\n";
				GUILayout.Label (doc, stile);
				
			GUILayout.EndScrollView();
			
			//touchscreen area list scroll
			Rect scrollableArea = new Rect(10, 10, Screen.width-20, Screen.height - font_size-20);
			// Touch y counts up from the bottom but GUI rects count down from the top, hence
			// Screen.height minus y in the hit test.
			foreach (Touch theTouch in Input.touches) {
						if (scrollableArea.Contains (new Vector2(theTouch.position.x, Screen.height - theTouch.position.y)) && theTouch.phase == TouchPhase.Moved) {
								// Drag distance is divided by 3 to slow scrolling; e.g. a finger
								// moving 30 pixels up adds 10 to the vertical offset, which shows
								// on the next pass.
								scrollposition.x -= theTouch.deltaPosition.x / 3;
								scrollposition.y += theTouch.deltaPosition.y / 3;
						}
				}
			
			//bottom button menu
			stile.normal.textColor = Color.cyan;
			// Returning home also resets the scroll offset there.
			if(GUILayout.Button("< Back to menu", stile)){
				homePage = true;
				help = false;
			}
		
			GUILayout.EndArea();
			// Restores yellow so the next page starts with the default colour.
			stile.normal.textColor = Color.yellow;
		}
		
		//-----ABOUT------

		else if(about){
			
			stile.normal.textColor = Color.cyan;
				
			// Same layout and touch scrolling as the help page, with credits as the content.
			GUILayout.BeginArea(new Rect(10, 10, Screen.width-10, Screen.height-10));
					
			//scroll list
			scrollposition = GUILayout.BeginScrollView(scrollposition, 
				                                GUILayout.Width (Screen.width-20), 
				                                GUILayout.Height (Screen.height - font_size-20));
				
				GUILayout.Label ("About:", stile);
				GUILayout.Label ("Back to life", stile);
				
				stile.normal.textColor = Color.yellow;

				GUILayout.Label ("Design: Luca Ferrante", stile);
				GUILayout.Label ("Programming: Luca Ferrante", stile);
				GUILayout.Label ("Graphics: Luca Ferrante", stile);
				GUILayout.Label ("Music: Various artists", stile);
				
			GUILayout.EndScrollView();
			
			//touchscreen area list scroll
			Rect scrollableArea = new Rect(10, 10, Screen.width-20, Screen.height - font_size-20);
			foreach (Touch theTouch in Input.touches) {
						if (scrollableArea.Contains (new Vector2(theTouch.position.x, Screen.height - theTouch.position.y)) && theTouch.phase == TouchPhase.Moved) {
								scrollposition.x -= theTouch.deltaPosition.x / 3;
								scrollposition.y += theTouch.deltaPosition.y / 3;
						}
				}
			
			//bottom button menu
			stile.normal.textColor = Color.cyan;
			// Back clears the about flag and reopens the home page.
			if(GUILayout.Button("< Back to menu", stile)){
				homePage = true;
				about = false;
			}
		
			GUILayout.EndArea();
			stile.normal.textColor = Color.yellow;
		}

		//-----EXIT------
		
		if(Exit){
			// A separate if rather than another else-if, so it is checked on every pass whatever
			// page was drawn.
			Application.Quit ();
		}
		
	}
}
