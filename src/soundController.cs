/*
 * Starts looping background music from an AudioSource added in Awake and offers one-shot explosion
 * and collision sounds, which the enemy scripts reach by finding the object named
 * "soundController".
 */
using UnityEngine;

public class soundController : MonoBehaviour {

	public AudioClip musicaSottofondoGame;
	public AudioClip esplosioneBonus;
	public AudioClip esplosioneNemicoPiccolo;
	public AudioClip esplosioneNemicoGrosso;
	public AudioClip collisionePalla;
	
	void Awake(){
		AudioSource source = gameObject.AddComponent<AudioSource>();
		source.clip=musicaSottofondoGame;
		source.loop=true;
		source.playOnAwake=true;
		source.volume=1.0f;
		// A pan level of zero makes the music fully 2D, so its volume ignores listener distance.
		source.panLevel=0.0f;
		source.pan=0.0f;
		source.Play();
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void suona_esplosioneBonus(){
		// PlayOneShot layers the clip without stopping the looping music.
		audio.PlayOneShot(esplosioneBonus);
	}
	
	public void suona_esplosioneNemicoPiccolo(){
		audio.PlayOneShot(esplosioneNemicoPiccolo);
	}
	
	public void suona_esplosioneNemicoGrosso(){
		audio.PlayOneShot(esplosioneNemicoGrosso);
	}
	
	public void suona_collisionePalla(){
		audio.PlayOneShot(collisionePalla);
	}
}
