/*
 * Tracks one level's state in static fields read by the HUD and the ship controller: elapsed time,
 * the share piattaformeAccese holds of WorldGenerator.piattaformePresenti, and the game-over and
 * level-completed flags. Start resets them on every scene load, since statics keep their values
 * across scenes, and Update raises either flag once its threshold is reached.
 */
using UnityEngine;

public class gameLogicController : MonoBehaviour
{
	// COMPORTAMENTI
	#region prerequisiti
	private GameObject buttonFIRE;

	private GameObject personaggio;

	public static bool gameOver;
	#endregion
	
	// GESTIONE TEMPO
	#region prerequisiti gestione tempo
	public static float startTime;
	public static float guiTime;
	#endregion

	// TUTTE LE VARIABILI RELATIVE ALLO STATO DELL'OGGETTO GIOCO
	#region stato attuale del gioco
	public static int piattaformeAccese;
	public static float percentuale;
	
	public static bool levelCompleted;
	#endregion

	// Use this for initialization
	void Start ()
	{
		gameOver = false;
		levelCompleted = false;
		startTime = Time.time;
		
		buttonFIRE = GameObject.Find ("GUIbuttonFIRE");

		piattaformeAccese = 0;
		percentuale = 0;
	}

	// Update is called once per frame
	void Update ()
	{
		// GUI Time
		guiTime = Time.time - startTime;

		if(piattaformeAccese != 0) {
			// Share as a percent, e.g. 3 of 12 gives 25; while the count is 0 it stays at the 0
			// set in Start.
			percentuale = ( ( float ) piattaformeAccese / ( float ) WorldGenerator.piattaformePresenti ) * 100;
		}
		
		if( guiTime >= WorldGenerator.tempoLimite ) {
			gameOver = true;
		}
		
		if(percentuale >= WorldGenerator.percentualeDiRiempimento) {
			levelCompleted = true;
		}
			

	}
	
	void OnGUI () {
	}
	

	void gestisciGameOver() {
		if ( gameOver ) {
			Time.timeScale = 0f;
			
			if(buttonFIRE.GetComponent<GestioneTouchButton>().premuto) {
				Application.LoadLevel("game");
			}
		}
	}
	
	void gestisciLevelCompleted() {
		if ( levelCompleted ) {
			Time.timeScale = 0f;
			
			if(buttonFIRE.GetComponent<GestioneTouchButton>().premuto) {
				if(WorldGenerator.LEVEL == 200) {
					Application.LoadLevel("final");
				} else {
					WorldGenerator.LEVEL++;
					Application.LoadLevel("game");
				}
			}
		}
	}

}
