using UnityEngine;

/// <summary>
/// Adds a sine-shaped increment to the scale each frame on the chosen axes, so the size oscillates
/// around the starting value instead of growing.
/// </summary>
public class ondeggia : MonoBehaviour {

	public float velocity;						//parametro che valuta la velocità delle onde
	public float grandezzaAggiunta;				//parametro che continua ad aggiungere grandezza
	public bool cambiaX;
	public bool cambiaY;
	public bool cambiaZ;
	
	private float modificaGrandezzaX;
	private float modificaGrandezzaY;
	private float modificaGrandezzaZ;
	// Use this for initialization
	void Start () {
		modificaGrandezzaX=0;
		modificaGrandezzaY=0;
		modificaGrandezzaZ=0;
	}
	
	// Update is called once per frame
	void Update () {
		if(cambiaX){
			// Over one period of 2π/velocity seconds the sum is about zero; the peak swing is
			// about 2·grandezzaAggiunta/velocity.
			modificaGrandezzaX=Mathf.Sin(Time.time*velocity)*Time.deltaTime*grandezzaAggiunta;
		}
		if(cambiaY){
			modificaGrandezzaY=Mathf.Sin(Time.time*velocity)*Time.deltaTime*grandezzaAggiunta;
		}
		if(cambiaZ){
			modificaGrandezzaZ=Mathf.Sin(Time.time*velocity)*Time.deltaTime*grandezzaAggiunta;
		}
		Ondeggia();
		
	}
	
	void Ondeggia(){
		float x,y,z;
		x=transform.localScale.x;
		y=transform.localScale.y;
		z=transform.localScale.z;
		transform.localScale=new Vector3(x+modificaGrandezzaX,y+modificaGrandezzaY,z+modificaGrandezzaZ);
	}
}
