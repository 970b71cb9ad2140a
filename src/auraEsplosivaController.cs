using UnityEngine;

public class auraEsplosivaController : MonoBehaviour {
	
	private float scalaX;
	private float scalaY;
	private float scalaZ;
	public float grandezza;
	public Color colore;
		
	// Use this for initialization
	void Start () {
		scalaX = transform.localScale.x;
		scalaY = transform.localScale.y;
		scalaZ = transform.localScale.z;
	}
	
	// Update is called once per frame
	void Update () {
		aumentaScala();
		// Only z is compared; x grows at the same rate, so the ring dies once it passes its target
		// size.
		if (scalaZ > grandezza)
			Destroy(gameObject);
	}
	
	private void aumentaScala(){
		// Grows 50 units per second on x and z while y stays fixed, which makes a flat expanding
		// ring.
		scalaX += 50*Time.deltaTime;
		scalaZ += 50*Time.deltaTime;
		
		transform.localScale = new Vector3(scalaX, scalaY, scalaZ);
		// material is this ring's own copy, so each ring keeps its own colour.
		renderer.material.SetColor ("_TintColor", colore);
	}
}
