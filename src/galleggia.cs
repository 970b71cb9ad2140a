/*
 * Makes an object bob by adding a sine-shaped offset to its position each frame on each axis whose
 * cambia flag is set; all enabled axes share one sine, so they move in step.
 */
using UnityEngine;

public class galleggia : MonoBehaviour
{
	public float velocity;

	public float traslazioneAggiunta;
	public bool cambiaX;
	public bool cambiaY;
	public bool cambiaZ;

	private float modificaPosizioneX;
	private float modificaPosizioneY;
	private float modificaPosizioneZ;


	
	// Use this for initialization
	void Start ()
	{
		modificaPosizioneX = 0;
		modificaPosizioneY = 0;
		modificaPosizioneZ = 0;

	}
	
	// Update is called once per frame
	void Update ()
	{
		if(cambiaX) {
			// The step is scaled by Time.deltaTime, so summed over frames it traces an oscillation
			// of amplitude about traslazioneAggiunta / velocity, e.g. 1 / 2 = 0.5 units.
			modificaPosizioneX = Mathf.Sin(Time.time * velocity) * Time.deltaTime * traslazioneAggiunta;
		}
		if(cambiaY) {
			modificaPosizioneY = Mathf.Sin(Time.time * velocity) * Time.deltaTime * traslazioneAggiunta;
		}
		if(cambiaZ) {
			modificaPosizioneZ = Mathf.Sin(Time.time * velocity) * Time.deltaTime * traslazioneAggiunta;
		}
		
		Galleggia ();
	}
	
	void Galleggia () {		
		float x,y,z;
		
		x = transform.position.x;
		y = transform.position.y;
		z = transform.position.z;
		
		transform.position = new Vector3 (x + modificaPosizioneX, y + modificaPosizioneY, z + modificaPosizioneZ);
	}
}
