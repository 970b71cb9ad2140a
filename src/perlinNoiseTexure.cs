using UnityEngine;

/// <summary>
/// Rebuilds a grey Perlin noise texture every frame and shows it as the main texture.
/// </summary>
public class perlinNoiseTexure : MonoBehaviour {
	public int pixWidth;		//larghezza pixel.
	public int pixHeight;		//altezza pixel.
	public float xOrg;			//origine del perlin noise in posizione x.
	public float yOrg;			//origine del perlin noise in posizione y.
	private Texture2D noiseTex;	//tipo di tessitrua Unity.
	private Color[] pix;		//colore dei pixel nel vettore.
	public float scale = 1.0F;	//scala globa del perlin wave.
	
	void Start () {
		noiseTex = new Texture2D(pixWidth,pixHeight);
		pix = new Color[noiseTex.width * noiseTex.height];
		renderer.material.mainTexture = noiseTex;
	}
	
	/*Siccome la tessitura è uno spazio bidimensionale, e che le nostre coordinate sono
	 * monodimensionali, dobbiamo cambiare un po' le carte in tavola. Calcoleremo noi la coordinata
	 * related alla tessitura.*/
	void CalcNoise () {
		// Per creare noise texture, per ogni pixel del vettore di pixel
		for (float y = 0.0F; y < noiseTex.height; y++) {
			// The float counters index exactly, since the sizes are far below float's integer
			// precision limit.
			for (float x = 0.0F; x < noiseTex.width; x++) {
				// Calcola le coordinate a partire dai width e height, quindi calcola il Perlin noise
				float xCoord = xOrg + x / noiseTex.width * scale;
				float yCoord = yOrg + y / noiseTex.height * scale;
				float sample = Mathf.PerlinNoise(xCoord, yCoord);
				//Assegna il valore del noise al pixel come colore grigio.
				pix[(int)(y * noiseTex.width + x)] = new Color(sample, sample, sample);
			}
		}
		//copia l'array di pixel nella tessitura e fa l'update.
		noiseTex.SetPixels(pix);
		// Apply uploads the pixels to the GPU; without it SetPixels has no visible effect.
		noiseTex.Apply();
	}
	
	// durante l'update l'immagine viene ricalcolata dal Perlin Noise.
	void Update () {
		// Recalculating every pixel each frame costs width×height noise samples per frame.
		CalcNoise();
	}
}
