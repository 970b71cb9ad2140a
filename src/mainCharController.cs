/*
 * Drives the object it is attached to: each frame it may push it down for high gravity, makes its
 * vertical scale wobble, places magnet prefabs where the pointer object reports a press, and
 * spawns a turbo aura while the FIRE touch button is down. Collisions with objects whose names
 * contain set words either end the game or spawn coloured expanding circles, and every collision
 * plays a sound through soundController.
 */
using System;
using UnityEngine;

public class mainCharController : MonoBehaviour
{
	private float startTime;

	private float nextFire;

	public float frequenzaPiazzamentoBalle;
	
	private GameObject buttonFIRE;

	// spara oggetti - variabili base
	#region variabili per la gestione dello sparo
	GameObject pallaMadre;
	GameObject AuraTurbo;
	GameObject cerchioEsplosivo;
	
	/// <summary>
	/// Caps how many magnets one level can place; each placement spends one, and none are placed
	/// once it reaches 0.
	/// </summary>
	int numeroCalamiteDisponibili = 100;
	#endregion

	// Use this for initialization
	void Start ()
	{
		buttonFIRE = GameObject.Find ("GUIbuttonFIRE");
	
		pallaMadre = GameObject.Find ("Main Sphere");
		
		AuraTurbo = (GameObject) Resources.Load ( "prefabs/AuraTurbo" );
		cerchioEsplosivo = (GameObject) Resources.Load ( "prefabs/cerchioEsplosivo" );

	}

	// Update is called once per frame
	void Update ()
	{				
		// mainChar è senza gravità
		if(WorldGenerator.GRAVITY_MODE == WorldGenerator.GRAVITY_MODE_HIGH)
			rigidbody.AddForce(Vector3.down * Time.deltaTime * 1500f);

		Ondeggia ();		
		moveWithTarget ();		

	}	
	
	void moveWithTarget () {
		if(numeroCalamiteDisponibili > 0) {
			GameObject puntatore = GameObject.Find("movimentiCursore");
			
			// The cooldown makes presses wait frequenzaPiazzamentoBalle seconds between
			// placements, e.g. with 0.5 and a placement at 3.0 the next can come after 3.5.
			if ( puntatore != null && puntatore.GetComponent<GestioneMovimentiBersaglio>().premuto && ( Time.time > ( nextFire ) ) )  {
				nextFire = Time.time + frequenzaPiazzamentoBalle;
				
				GameObject palla =(GameObject) Resources.Load ( "prefabs/calamita_test" );
				
				Instantiate ( palla , puntatore.GetComponent<GestioneMovimentiBersaglio>().worldPosition , Quaternion.identity);
				numeroCalamiteDisponibili--;
								
			}
		}
		
		if( buttonFIRE.GetComponent<GestioneTouchButton>().premuto ) {
			// Unity names instantiated copies with a (Clone) suffix, so this finds an aura already
			// in the scene and allows only one at a time.
			GameObject aura = GameObject.Find("AuraTurbo(Clone)");
			if(aura == null) {
				Instantiate (AuraTurbo, transform.position, transform.rotation);
				
				creaCerchioEsploso (Quaternion.identity, 30, new Color(0.3f,0.2f,0.3f));
			}
		}
		
	}	

	void OnCollisionEnter(Collision collision) {
	    foreach (ContactPoint contact in collision.contacts) {
			if(contact.otherCollider.name.ToLower().Contains("pavimento")) {
				gameLogicController.gameOver = true;
				// The break stops scanning further contacts once the game is over.
				break;
			} else if(contact.otherCollider.name.ToLower().Contains("muro1")
					  || contact.otherCollider.name.ToLower().Contains("muro2")) {
				creaCerchioEsploso (contact.point, Quaternion.Euler(Vector3.left * 90), 20, new Color(0.15f,0.4f,0.4f));
			}
			// Not an else branch, so each contact is also checked against this wall pair; each
			// pair uses its own circle rotation.
			if(contact.otherCollider.name.ToLower().Contains("muro3")
					  || contact.otherCollider.name.ToLower().Contains("muro4")) {
				creaCerchioEsploso (contact.point, Quaternion.Euler(Vector3.forward * 90), 20, new Color(0.15f,0.4f,0.4f));
			}
	        
	    }
		suona ();
	}

	void Ondeggia () {		
		float x,y,z;
		
		x = transform.localScale.x;
		y = transform.localScale.y;
		z = transform.localScale.z;
		
		// Only y scale changes, by a sine step per frame, so the object pulses vertically at about
		// 10 / (2π) ≈ 1.6 cycles per second.
		transform.localScale = new Vector3 (x, y + Mathf.Sin (Time.time * 10) * Time.deltaTime * 2, z);
	}
	
	void creaCerchioEsploso(Quaternion rotazione, float grandezzaMassima, Color colore) {
		GameObject cerchio = (GameObject)Instantiate(cerchioEsplosivo, transform.position,rotazione);
		cerchio.GetComponent<auraEsplosivaController>().grandezza = grandezzaMassima;
		cerchio.GetComponent<auraEsplosivaController>().colore = colore;
	}
	
	/// <summary>
	/// This overload places the circle at a given point, such as a contact point, instead of at
	/// this object.
	/// </summary>
	void creaCerchioEsploso(Vector3 posizione, Quaternion rotazione, float grandezzaMassima, Color colore) {
		GameObject cerchio = (GameObject)Instantiate(cerchioEsplosivo, posizione, rotazione);
		cerchio.GetComponent<auraEsplosivaController>().grandezza = grandezzaMassima;
		cerchio.GetComponent<auraEsplosivaController>().colore = colore;
	}

	void suona() {
		GameObject suoni = GameObject.Find("soundController");
		if(suoni != null)
			suoni.GetComponent<soundController>().suona_collisionePalla();
	}
	
}
