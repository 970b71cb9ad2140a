/*
 * Draws the in-game HUD and end-of-level screens from static state kept by gameLogicController and
 * WorldGenerator. During play it shows level and percentage at the bottom and remaining seconds at
 * the top; on game over or completion it freezes time and waits for the FIRE touch button, then
 * reloads the game scene, advances the level or loads the final scene. Escape returns to the start
 * menu at any time.
 */
using UnityEngine;

public class gameGUI : MonoBehaviour
{
	// VARIABILI PER LA GESTIONE DEL FONT
	#region variabili per la gestione delle font size
	private int font_size;

	private float rapportoDiRisoluzione;

	public Font carattere;
	#endregion
	
	// VARIABILI PER LA GESTIONE DEGLI OGGETTI
	#region variabili gestione oggetti
	private GameObject buttonFIRE;
	#endregion

	/// <summary>
	/// Guards the level increment: OnGUI can run more than once while the FIRE button is down
	/// before the new scene replaces this one, and without the flag each pass would add another
	/// level.
	/// </summary>
	private bool quadroAumentato;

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
		//recupero il rapporto tra la larghezza dello schermo e di quella di riferimento dello sviluppatore
		rapportoDiRisoluzione = (float)Screen.width/(float)riferimentoResX;
		// The HUD font is 70 at the 800-pixel reference width, larger than the menu's 50.
		font_size = (int)(70 * rapportoDiRisoluzione);
		
		// ----------------
		
		stile.font = carattere;
		stile.normal.textColor = Color.yellow;
		stile.fontSize = font_size;
		
		buttonFIRE = GameObject.Find ("GUIbuttonFIRE");
		
		quadroAumentato = false;

	}

	// Update is called once per frame
	void Update ()
	{
		gestioneInput ();
	}
	
	void OnGUI () {
		if(!gameLogicController.gameOver && !gameLogicController.levelCompleted) {
			GUILayout.BeginArea(new Rect(0, Screen.height - font_size - 20, Screen.width, font_size + 20));
			GUILayout.BeginHorizontal();
				GUILayout.Label("Level " + WorldGenerator.LEVEL, stile);
				GUILayout.Label("" + Mathf.Round(gameLogicController.percentuale) + "%", stile);
			GUILayout.EndHorizontal();
			GUILayout.EndArea();
			
			GUILayout.BeginArea(new Rect(0,0, Screen.width, font_size + 20));
			GUILayout.BeginHorizontal();
				// Remaining time is the limit minus elapsed time, rounded, e.g. 60 - 12.4 = 47.6
				// shows 48.
				GUILayout.Label("" + Mathf.Round(WorldGenerator.tempoLimite - gameLogicController.guiTime) + "",stile);
			GUILayout.EndHorizontal();
			GUILayout.EndArea();
		}
			
		// --------------------------

		if(gameLogicController.gameOver ) {
			GUILayout.BeginArea(new Rect(0,0, Screen.width, font_size + 20));
			GUILayout.BeginHorizontal();
			GUILayout.Label( "Game Over!" ,stile);
			GUILayout.EndHorizontal();
			GUILayout.EndArea();

			// Freezing time also stops gameLogicController's elapsed timer, which is measured with
			// Time.time.
			Time.timeScale = 0f;
			
			if(buttonFIRE.GetComponent<GestioneTouchButton>().premuto) {
				GUILayout.BeginArea(new Rect(0, Screen.height - font_size - 20, Screen.width, font_size + 20));
				GUILayout.BeginHorizontal();
				GUILayout.Label( "Loading..." ,stile);
				GUILayout.EndHorizontal();
				GUILayout.EndArea();

				Application.LoadLevel("game");	
			}

		}
		
		if(gameLogicController.levelCompleted) {
			GUILayout.BeginArea(new Rect(0,0, Screen.width, font_size + 20));
			GUILayout.BeginHorizontal();
			GUILayout.Label( "Level OK!" ,stile);
			GUILayout.EndHorizontal();
			GUILayout.EndArea();
			
			Time.timeScale = 0f;
			
			if(buttonFIRE.GetComponent<GestioneTouchButton>().premuto) {
				GUILayout.BeginArea(new Rect(0, Screen.height - font_size - 20, Screen.width, font_size + 20));
				GUILayout.BeginHorizontal();
				GUILayout.Label( "Loading..." ,stile);
				GUILayout.EndHorizontal();
				GUILayout.EndArea();
				
				// Level 100 leads to the final scene instead of another game level.
				if(WorldGenerator.LEVEL == 100) {
					Application.LoadLevel("final");
				} else {
					if(!quadroAumentato) {
						WorldGenerator.LEVEL++;
						quadroAumentato = true;
					}
					Application.LoadLevel("game");
				}
			}
		}

	}
		
	void gestioneInput() {
		if( Input.GetKey (KeyCode.Escape) )
			Application.LoadLevel("startMenu");
	}
}
