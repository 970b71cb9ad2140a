/*
 * Anchors the "Main Sphere" like a tether. For durataAttrazione seconds after spawning, or after
 * the sphere hits it while not hooked, it pulls the sphere toward itself and draws a LineRenderer
 * between them. Once that window ends, the line collapses to a point. A trigger touch from the
 * sphere destroys it, and creaFiammata or creaFiammataPiccola spawn the loaded effect prefabs at
 * its position.
 */
using UnityEngine;

public class PallaGaleraController : MonoBehaviour {
		
	protected GameObject fiammata;
	protected GameObject fiammataPiccola;
	public float forzaAttrazione;
	public float durataAttrazione;
	public GameObject pallaMadre;
	public bool agganciatoAllaPalla;
	private float startTime;
	
	// Use this for initialization
	void Start () {
		pallaMadre = GameObject.Find("Main Sphere");
		fiammata = (GameObject)Resources.Load("prefabs/EsplosioneBonus");
		fiammataPiccola = (GameObject)Resources.Load("prefabs/EsplosioneDistruttiva");
		// Starting the clock here means the pull begins as soon as the object spawns.
		startTime = Time.time;
		agganciatoAllaPalla = false;
	}
	
	// Update is called once per frame
	void Update () {
		LineRenderer line = this.GetComponent<LineRenderer>();
		line.SetPosition(0, this.transform.position);
		line.SetPosition(1, pallaMadre.transform.position);
		
		if(Time.time < startTime + durataAttrazione){
			// The pull is skipped when the two positions coincide, since there is no direction to
			// normalise.
			if (Vector3.Distance(this.transform.position, pallaMadre.transform.position)>0)
				pallaMadre.rigidbody.AddForce((this.transform.position - pallaMadre.rigidbody.position).normalized *forzaAttrazione*Time.deltaTime);
			
			agganciatoAllaPalla = true;
		}
		else{
			// Setting both line ends to this object hides the tether once the window ends.
			line.SetPosition(1, this.transform.position);
			agganciatoAllaPalla = false;
		}
	}
	
	public void creaFiammata(){
		Instantiate(fiammata, 
			this.transform.position, Quaternion.identity);
	}
	
	public void creaFiammataPiccola(){
		Instantiate(fiammataPiccola, 
			this.transform.position, Quaternion.identity);
	}
	
	void OnTriggerEnter(Collider other) {
		if(other.name.ToLower().Contains("main sphere"))
			Destroy(this.gameObject);
	}
	
	private void OnCollisionEnter(Collision collision) {
		foreach (ContactPoint contact in collision.contacts) {
			if(contact.otherCollider.name.ToLower().Contains("main sphere") && !agganciatoAllaPalla){
				// The window restarts only while unhooked, so contacts during an active pull do
				// not extend it.
				startTime = Time.time;
			}
		}
	}
	
	
	void OnGUI(){
		
	}
}
