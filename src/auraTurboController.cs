/*
 * On creation it sets the main sphere's vertical velocity to 30 with high gravity or 20 otherwise,
 * then follows the sphere every frame.
 */
using UnityEngine;

public class auraTurboController : MonoBehaviour {
	
	private GameObject pallaMadre;
	private Vector3 velocityIniziale;
	private Vector3 velocityCambiata;
	private float impulso;
		
	// Use this for initialization
	void Start () {
		pallaMadre = GameObject.Find("Main Sphere");
		
		if(WorldGenerator.GRAVITY_MODE == WorldGenerator.GRAVITY_MODE_HIGH)
			impulso = 30;
		else
			impulso = 20;
			
		if (pallaMadre!=null){
			Vector3 nuovaForzaPalla = pallaMadre.rigidbody.velocity;
			// Only y is overwritten, so horizontal motion is kept.
			nuovaForzaPalla.y = impulso;
			pallaMadre.rigidbody.velocity = nuovaForzaPalla;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (pallaMadre!=null)
			transform.position = pallaMadre.transform.position;
	}
	
	void OnDestroy() {	
	}
}
