/*
 * A pickup that wobbles in height. When the main sphere hits it, it adds time, shows "Power UP",
 * bursts two gold rings, spawns pallaBenefica at its position, plays a sound and destroys itself.
 */
using UnityEngine;

public class bonusDisinfettaController : MonoBehaviour {
		
	private float differenzaTempo;
	private GameObject cerchioEsplosivo;
	private GameObject pallaDisinfettante;
	
	// Use this for initialization
	void Start () {
		cerchioEsplosivo = (GameObject)Resources.Load("prefabs/cerchioEsplosivo");
		pallaDisinfettante = (GameObject)Resources.Load("prefabs/pallaBenefica");
		differenzaTempo = 5;
	}
	
	// Update is called once per frame
	void Update () {
		Ondeggia();
	}
	
	private void OnCollisionEnter(Collision collision) {
		foreach (ContactPoint contact in collision.contacts) {
			if(contact.otherCollider.name.ToLower().Contains("main sphere")){
				// The time is added before the object is destroyed; Destroy takes effect at frame
				// end, so the loop stops here to apply it once whatever the contact points.
				gameLogicController.startTime += differenzaTempo;
				WorldGenerator.creaPersonaggioGUI("Power UP");
				
				// The rotations about z and x put the two rings on perpendicular planes. Each ring
				// is destroyed once its z scale passes 40.
				creaCerchioEsploso(Quaternion.Euler(Vector3.forward * 90), 40, new Color(0.9f, 0.7f, 0.1f));
				creaCerchioEsploso(Quaternion.Euler(Vector3.left * 90), 40, new Color(0.9f, 0.7f, 0.1f));
				
				// The disinfecting ball spawns where the pickup was, before the pickup is removed.
				creaPallaDisinfettante();
				suona();
				Destroy(gameObject);
				break;
			}
		}
	}
	
	private void Ondeggia(){
		float scalaX, scalaY, scalaZ;
		scalaX = transform.localScale.x;
		scalaY = transform.localScale.y;
		scalaZ = transform.localScale.z;
		// Subtracting sin(10t)*dt*4 makes the height oscillate about every 0.63 s with little net
		// drift.
		transform.localScale = new Vector3(scalaX, scalaY - Mathf.Sin(Time.time * 10) * Time.deltaTime*4, scalaZ);
	}
	
	private void creaCerchioEsploso(Quaternion rotazione, float grandezzaMassima, Color colore){
		
		GameObject cerchioEsplosivoClone = (GameObject)Instantiate(cerchioEsplosivo, 
			transform.position, rotazione);
		cerchioEsplosivoClone.GetComponent<auraEsplosivaController>().grandezza = grandezzaMassima;
		cerchioEsplosivoClone.GetComponent<auraEsplosivaController>().colore = colore;
	}
	
	private void creaPallaDisinfettante(){
		
		Instantiate(pallaDisinfettante, 
			transform.position, Quaternion.identity);
	}
	
	private void suona(){
		GameObject soundController = GameObject.Find("soundController");
		// With no "soundController" in the scene, the pickup still works, just without sound.
		if(soundController != null)
			soundController.GetComponent<soundController>().suona_esplosioneBonus();
	}
}
