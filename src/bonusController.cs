using UnityEngine;

public class bonusController : MonoBehaviour {
		
	private float differenzaTempo;
	private GameObject cerchioEsplosivo;
	
	// Use this for initialization
	void Start () {
		cerchioEsplosivo = (GameObject)Resources.Load("prefabs/cerchioEsplosivo");
		differenzaTempo = 5;
	}
	
	// Update is called once per frame
	void Update () {
		Ondeggia();
	}
	
	private void OnCollisionEnter(Collision collision) {
		// The loop stops at the first ball contact, as Destroy only acts at the end of the frame, so
		// the bonus applies only once even with several contact points.
		foreach (ContactPoint contact in collision.contacts) {
			if(contact.otherCollider.name.ToLower().Contains("main sphere")){
				// Adding to the start time gives the player five more seconds.
				gameLogicController.startTime += differenzaTempo;
				
				WorldGenerator.creaPersonaggioGUI("Time UP");
				
				// Two rings rotated 90° about different axes, so the burst shows in two planes.
				creaCerchioEsploso(Quaternion.Euler(Vector3.forward * 90), 20, new Color(0.15f, 0.4f, 0.4f));
				creaCerchioEsploso(Quaternion.Euler(Vector3.left * 90), 20, new Color(0.15f, 0.4f, 0.4f));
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
		// Height wobbles with a sine at 10 rad/s. The change is applied per frame, so the scale
		// drifts around its start value.
		transform.localScale = new Vector3(scalaX, scalaY - Mathf.Sin(Time.time * 10) * Time.deltaTime*4, scalaZ);
	}
	
	private void creaCerchioEsploso(Quaternion rotazione, float grandezzaMassima, Color colore){
		
		GameObject cerchioEsplosivoClone = (GameObject)Instantiate(cerchioEsplosivo, 
			transform.position, rotazione);
		cerchioEsplosivoClone.GetComponent<auraEsplosivaController>().grandezza = grandezzaMassima;
		cerchioEsplosivoClone.GetComponent<auraEsplosivaController>().colore = colore;
	}
	
	private void suona(){
		GameObject soundController = GameObject.Find("soundController");
		if(soundController != null)
			soundController.GetComponent<soundController>().suona_esplosioneBonus();
	}
}
