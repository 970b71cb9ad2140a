using UnityEngine;

/// <summary>
/// Sways its material's texture tiling; the Perlin-noise buffer is allocated here, but in this
/// class CalcNoise is never called and noiseTex is never assigned to the material.
/// </summary>
public class mattoneController : MonoBehaviour {
	public int pixWidth;			//larghezza tessitura.
	public int pixHeight;			//altezza tessitura.
	public float xOrg;				//origine del Perlin Noise sulle x.
	public float yOrg;				//origine del Perlin Noise sulle y.
	private Texture2D noiseTex;		//tipo di tessitura Unity.
	private Color[] pix;			//colore dei pixel.
	private Vector2 scala_immagine;	//scala tessitura.
	public float scale = 1.0F;		//scala globale Perlin Noise.
	
	void Start () {
		//inizializza variabili.
		noiseTex = new Texture2D(pixWidth,pixHeight);
		pix = new Color[noiseTex.width * noiseTex.height];
		// Each instance starts with its own tiling between 2 and 3 on each axis, so neighbouring
		// objects do not repeat the texture in step.
		scala_immagine=new Vector2(Random.Range(2f,3f),Random.Range(2f,3f));
		renderer.material.mainTextureScale=scala_immagine;
	}
	
	/*Siccome la tessitura è uno spazio bidimensionale, e che le nostre coordinate sono
	 * monodimensionali, dobbiamo cambiare un po' le carte in tavola. Calcoleremo noi la coordinata
	 * related alla tessitura.*/
	void CalcNoise () {
		// Per creare noise texture, per ogni pixel del vettore di pixel
		for (float y = 0.0F; y < noiseTex.height; y++) {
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
		noiseTex.Apply();
	}
	
	// durante l'update la scala della tessitura viene fatta ondeggiare.
	void Update () {
		ondeggiaTexture();
	}
	
	void ondeggiaTexture(){
		float x=scala_immagine.x;
		float y=scala_immagine.y;
		// The added term is sin/cos of time times deltaTime/2, so over one 2π-second period it
		// sums to about zero and the tiling drifts back and forth by at most about 1 around its
		// start value.
		scala_immagine=new Vector2(x+Mathf.Sin(Time.time)*Time.deltaTime/2,y+Mathf.Cos(Time.time)*Time.deltaTime/2);
		renderer.material.mainTextureScale=scala_immagine;
	}
}
