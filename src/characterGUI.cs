using UnityEngine;

/// <summary>
/// Draws the static text at the sphere's screen position and blinks it from black to yellow.
/// </summary>
public class characterGUI : MonoBehaviour
{
	// VARIABILI PER LA GESTIONE DEL FONT
	#region variabili per la gestione delle font size
	private int font_size;

	private float rapportoDiRisoluzione;

	public Font carattere;
	#endregion
	
	// VARIABILI RELATIVE AL POSIZIONAMENTO DEL TESTO
	#region variabili posizionamento del testo
	private Camera camera;

	/// <summary>
	/// Static, so any script can set the text shown over the sphere.
	/// </summary>
	public static string testo;

	private GameObject personaggio;
	#endregion

	// VARIABILI COLORE TESTO LIVELLO
	#region variabili colore del testo
	private float durataColore;
	private float tempo_colore;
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
		//recupero il rapporto tra la larghezza dello schermo e di quella di riferimento dello sviluppatore
		rapportoDiRisoluzione = (float)Screen.width/(float)riferimentoResX;
		
		// The font scales with screen width against 800 pixels. At 1600 pixels wide the size is
		// 100.
		font_size = (int)(50 * rapportoDiRisoluzione);
		
		//stile
		stile.font = carattere;
		stile.normal.textColor = Color.yellow;
		stile.fontSize = font_size;

		camera = GameObject.Find ("Main Camera").camera;

		personaggio = GameObject.Find ("Main Sphere");
		
		//colore
		tempo_colore = 0;
		durataColore = 0.5f;
	}

	// Update is called once per frame
	void Update ()
	{
		if(personaggio != null) {
			transform.position = personaggio.transform.position;
		}
		
		// tempo_colore ramps from 0 to 1 over durataColore seconds (0.5 s) and then wraps to 0,
		// giving two blinks per second.
		stile.normal.textColor = Color.Lerp (Color.black, Color.yellow, tempo_colore);
		if(tempo_colore < 1) {
			tempo_colore += Time.deltaTime / durataColore;
		}
		if(tempo_colore > 1) {
			tempo_colore = 0.0F;			
		}
	}

	void OnGUI () {
		Vector2 label_pos = new Vector2();

		// se abbiamo trovato la camera
		if(camera != null ) {
			// label_pos Calcolata in base alla posizione del GameObject del personaggio
			label_pos = camera.WorldToScreenPoint(transform.position);
			// screen y grows upward from the bottom, GUI y downward from the top
			label_pos.y = Screen.height - label_pos.y;
		}

		// If the camera was not found, label_pos stays (0,0) and the text is drawn at the top-left
		// corner.
		GUI.Label (new Rect(label_pos.x, label_pos.y, 200, 100), testo, stile);
	}
}
