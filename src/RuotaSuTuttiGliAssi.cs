using UnityEngine;

public class RuotaSuTuttiGliAssi : MonoBehaviour {
		
	public float rotazioneX;
	public float rotazioneY;
	public float rotazioneZ;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Rates are degrees per second on each axis, made frame-rate independent by deltaTime.
		transform.Rotate(rotazioneX*Time.deltaTime, rotazioneY*Time.deltaTime, rotazioneZ*Time.deltaTime);
	}
}
