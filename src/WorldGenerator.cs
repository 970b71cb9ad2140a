/*
 * Builds a level from the static settings, which other scripts also read and which must be set
 * before Start. It saves LEVEL, sizes a square grid from it and schedules repeating enemy and
 * bonus spawns. It then samples Perlin noise into the grid and places one block per cell at a
 * noise-driven height. Finally it moves and scales the scene's walls, floor and ceiling to enclose
 * the grid. It also randomly tints the alien2 texture and restores its original pixels on destroy.
 */
using UnityEngine;
using System;

public class WorldGenerator : MonoBehaviour {
	
	public float scale = 1.0F;
	public static int scenaWidth;
	public static int scenaHeight;
	/// <summary>
	/// Static, so the pixels saved by one run are still there for the reset in the next Start.
	/// </summary>
	private static Color[] initial_colors_cell;
	private float xOrg;
	private float yOrg;
	private float[,] scena2D;
	
	public static int scalaDeiPezzi;
	
	public static int LEVEL = 1;
	public static int CAMERA_MODE_FIXED = 1;
	public static int CAMERA_MODE_DYNAMIC = 2;
	public static int CAMERA_MODE_TOP = 3;
	public static int CAMERA_MODE = WorldGenerator.CAMERA_MODE_DYNAMIC;
	public static int GAME_SPEED_NORMAL = 1;
	public static int GAME_SPEED_SLOW = 2;
	public static int GAME_SPEED = WorldGenerator.GAME_SPEED_SLOW;
	public static int GAME_DIFFICULTY_NORMAL = 1;
	public static int GAME_DIFFICULTY_HIGH = 2;
	public static int GAME_DIFFICULTY = WorldGenerator.GAME_DIFFICULTY_NORMAL;
	public static int GRAVITY_MODE_HIGH = 1;
	public static int GRAVITY_MODE_NORMAL = 2;
	public static int GRAVITY_MODE = WorldGenerator.GRAVITY_MODE_HIGH;
	public static int CELL_MODE_FIXED = 1;
	public static int CELL_MODE_DYNAMIC = 2;
	public static int CELL_MODE = WorldGenerator.CELL_MODE_FIXED;
	
	public float frequenzaPiazzamentoNemici;
	public float frequenzaPiazzamentoNemiciDiversi;
	public float frequenzaPiazzamentoBonus;
	public float frequenzaPiazzamentoBonusDisinfetta;
	private float altezzaPiazzamentoOggettiMobili;
	public static float tempoLimite;
	public static float percentualeDiRiempimento;
	public static int piattaformePresenti;
	private Texture materiale;
	private Texture2D texture;
	private static GameObject ballGUI;
	
	// Use this for initialization
	void Start () {
		
		saveGame();
		
		// inizializzazione di variabili
		scenaWidth = (LEVEL/5)+3;
		// Integer division grows the grid by one cell every 5 levels: level 1 gives 3×3 and level
		// 12 gives 5×5, with tempoLimite 30+5*6 = 60.
		scenaHeight = (LEVEL/5)+3;
		altezzaPiazzamentoOggettiMobili = 20;
		tempoLimite = 30+scenaWidth*6;
		percentualeDiRiempimento = 90;
		// Starts at 1 and is incremented once per block, ending at width*height+1.
		piattaformePresenti=1;
		ballGUI = (GameObject)Resources.Load("prefabs/characterGUI");
		
		if(CAMERA_MODE == CAMERA_MODE_FIXED)
		{
			GameObject mainCamera = GameObject.Find("Main Camera");
			// The camera modes differ only in the SmoothFollow settings written here.
			mainCamera.GetComponent<SmoothFollow>().rotationDamping=0;
		}
		else if(CAMERA_MODE == CAMERA_MODE_DYNAMIC)
		{
			GameObject mainCamera = GameObject.Find("Main Camera");
			mainCamera.GetComponent<SmoothFollow>().rotationDamping=1;
		}
		else if(CAMERA_MODE == CAMERA_MODE_TOP)
		{
			GameObject mainCamera = GameObject.Find("Main Camera");
			SmoothFollow smoothFollow = mainCamera.GetComponent<SmoothFollow>();
			smoothFollow.rotationDamping=0;
			smoothFollow.distance = 5;
			smoothFollow.height = 20;
		}
		
		// A slow speed of 0.7 scales Time.deltaTime and physics for the whole game.
		if(GAME_SPEED == GAME_SPEED_NORMAL)
			Time.timeScale = 1;
		else if(GAME_SPEED == GAME_SPEED_SLOW)
			Time.timeScale = 0.7f;
		
		if(GAME_DIFFICULTY == GAME_DIFFICULTY_NORMAL){
			frequenzaPiazzamentoNemici = 10;//secondi
			frequenzaPiazzamentoNemiciDiversi = 20;//secondi
			frequenzaPiazzamentoBonus = 10;
			frequenzaPiazzamentoBonusDisinfetta = 15;
		}
		else if(GAME_DIFFICULTY == GAME_DIFFICULTY_HIGH){
			frequenzaPiazzamentoNemici = 5;//secondi
			frequenzaPiazzamentoNemiciDiversi = 10;//secondi
			frequenzaPiazzamentoBonus = 5;
			frequenzaPiazzamentoBonusDisinfetta = 10;
		}
		
		// A zero delay means each spawner fires once immediately at Start and then every interval
		// seconds.
		InvokeRepeating("piazzaNemico", 0, frequenzaPiazzamentoNemici);
		InvokeRepeating("piazzaNemicoDiverso", 0, frequenzaPiazzamentoNemiciDiversi);
		InvokeRepeating("piazzaBonus", 0, frequenzaPiazzamentoBonus);
		
		// The disinfectant bonus is scheduled only from level 20 on.
		if(LEVEL>=20)
		InvokeRepeating("piazzaBonusDisinfetta", 0, frequenzaPiazzamentoBonusDisinfetta);
		
		scalaDeiPezzi = 8;
		xOrg = UnityEngine.Random.Range(0.0f,100.0f);
		yOrg = UnityEngine.Random.Range(0.0f,100.0f);
		scena2D = new float[scenaWidth,scenaHeight];
		
		// Noise must be computed before createWorld reads scena2D.
		CalcNoise();
		
		// Restoring first stops tints from piling up on the texture across reloads, because the
		// asset keeps modified pixels in memory.
		this.resetColoreTextureCellula();
		this.cambiaColoreTextureCellula();
		createWorld();
	}
	
	// Compute the Perlin Noise values and store in an 2D array
	void CalcNoise () {
		for (int y = 0; y < scenaHeight; y++) {
			for (int x = 0; x < scenaWidth; x++) {
				// Coordinates span one noise unit per scale across the grid; for example, with
				// width 3 and scale 1 the offsets are 0, 0.33 and 0.67 from a random origin.
				float xCoord = xOrg + (float)x / scenaWidth * scale;
				float yCoord = yOrg + (float)y / scenaHeight * scale;
				float sample = Mathf.PerlinNoise(xCoord, yCoord);
				scena2D[x,y] = sample;
			}
		}
		
	}
	
	private void createWorld(){
		for(int i = 0; i<scenaWidth; i++)
			for(int j = 0; j<scenaHeight; j++){
				GameObject plane = (GameObject)Resources.Load("prefabs/cubo_smussato_test");
				// Mathf.PerlinNoise gives about 0 to 1, so with scalaDeiPezzi 8 block heights
				// range from about 0 to 16.
				float height = scena2D[i,j]*scalaDeiPezzi*2;
				GameObject planeClone = (GameObject)Instantiate(plane, 
					new Vector3(i*scalaDeiPezzi, height, j*scalaDeiPezzi), Quaternion.identity);
				
				if(CELL_MODE == CELL_MODE_DYNAMIC){
					planeClone.AddComponent<galleggia>();
					galleggia gall = planeClone.GetComponent<galleggia>();
					gall.cambiaX = false;
					gall.cambiaY = true;
					gall.cambiaZ = false;
					gall.traslazioneAggiunta = UnityEngine.Random.Range(-5.0f,5.0f);
					gall.velocity = 2;
				}
				piattaformePresenti++;
			}
		
		
		GameObject muro1 = GameObject.Find ("muro1");
		GameObject muro2 = GameObject.Find ("muro2");
		GameObject muro3 = GameObject.Find ("muro3");
		GameObject muro4 = GameObject.Find ("muro4");
		GameObject pavimento = GameObject.Find ("pavimento");
		GameObject soffitto = GameObject.Find ("soffitto");
		
		muro1.transform.localScale = new Vector3((scenaWidth+2)*scalaDeiPezzi, 60, scalaDeiPezzi);
		// Translate adds to the walls' current positions. The centre (w*8/2)-4 matches the block
		// centres: for w=3 the blocks sit at 0, 8 and 16, and the centre is 8. Walls extend one
		// cell past each side.
		muro1.transform.Translate(new Vector3((scenaWidth*scalaDeiPezzi/2)-scalaDeiPezzi/2, 0, -scalaDeiPezzi));
		muro2.transform.localScale = new Vector3((scenaWidth+2)*scalaDeiPezzi, 60, scalaDeiPezzi);
		// The far wall sits one cell beyond the last row, which for w=3 is z=24 against a last
		// block at 16.
		muro2.transform.Translate(new Vector3((scenaWidth*scalaDeiPezzi/2)-scalaDeiPezzi/2, 0, scenaHeight*scalaDeiPezzi));
		muro3.transform.localScale = new Vector3(scalaDeiPezzi, 60, (scenaHeight+2)*scalaDeiPezzi);
		muro3.transform.Translate(new Vector3(-scalaDeiPezzi, 0, (scenaHeight*scalaDeiPezzi/2)-scalaDeiPezzi/2));
		muro4.transform.localScale = new Vector3(scalaDeiPezzi, 60, (scenaHeight+2)*scalaDeiPezzi);
		muro4.transform.Translate(new Vector3(scenaWidth*scalaDeiPezzi, 0, (scenaHeight*scalaDeiPezzi/2)-scalaDeiPezzi/2));
		
		pavimento.transform.localScale = new Vector3((scenaWidth+2)*scalaDeiPezzi, 10, (scenaHeight+2)*scalaDeiPezzi);
		pavimento.transform.Translate(new Vector3((scenaWidth*scalaDeiPezzi/2)-scalaDeiPezzi/2, -10, (scenaHeight*scalaDeiPezzi/2)-scalaDeiPezzi/2));
		soffitto.transform.localScale = new Vector3((scenaWidth+2)*scalaDeiPezzi, 10, (scenaHeight+2)*scalaDeiPezzi);
		// The ceiling sits 10 units above the height where enemies and bonuses are dropped.
		soffitto.transform.Translate(new Vector3((scenaWidth*scalaDeiPezzi/2)-scalaDeiPezzi/2, altezzaPiazzamentoOggettiMobili+10, (scenaHeight*scalaDeiPezzi/2)-scalaDeiPezzi/2));
		
	}
	// Update is called once per frame
	void Update () {
		
	}
	
	public void piazzaNemico(){
		GameObject nemico = (GameObject)Resources.Load("prefabs/nemico_test");
		// The integer overload excludes its upper bound, so spawns land on a valid cell index,
		// scaled to align with a block.
		int posX = UnityEngine.Random.RandomRange(0, scenaWidth);
		int posZ = UnityEngine.Random.RandomRange(0, scenaHeight);
		float posizioneX = posX*scalaDeiPezzi;
		float posizioneZ = posZ*scalaDeiPezzi;
		Instantiate(nemico, 
			new Vector3(posizioneX, altezzaPiazzamentoOggettiMobili, posizioneZ), Quaternion.identity);
	}
	
	public void piazzaNemicoDiverso(){
		GameObject nemico = (GameObject)Resources.Load("prefabs/nemico_diverso_test");
		int posX = UnityEngine.Random.RandomRange(0, scenaWidth);
		int posZ = UnityEngine.Random.RandomRange(0, scenaHeight);
		float posizioneX = posX*scalaDeiPezzi;
		float posizioneZ = posZ*scalaDeiPezzi;
		Instantiate(nemico, 
			new Vector3(posizioneX, altezzaPiazzamentoOggettiMobili, posizioneZ), Quaternion.identity);
	}
	
	public void piazzaBonus(){
		GameObject bonus = (GameObject)Resources.Load("prefabs/bonus_test");
		int posX = UnityEngine.Random.RandomRange(0, scenaWidth);
		int posZ = UnityEngine.Random.RandomRange(0, scenaHeight);
		float posizioneX = posX*scalaDeiPezzi;
		float posizioneZ = posZ*scalaDeiPezzi;
		Instantiate(bonus, 
			new Vector3(posizioneX, altezzaPiazzamentoOggettiMobili, posizioneZ), Quaternion.identity);
	}
	
	public void piazzaBonusDisinfetta(){
		GameObject bonus = (GameObject)Resources.Load("prefabs/bonus_disinfetta_test");
		int posX = UnityEngine.Random.RandomRange(0, scenaWidth);
		int posZ = UnityEngine.Random.RandomRange(0, scenaHeight);
		float posizioneX = posX*scalaDeiPezzi;
		float posizioneZ = posZ*scalaDeiPezzi;
		Instantiate(bonus, 
			new Vector3(posizioneX, altezzaPiazzamentoOggettiMobili, posizioneZ), Quaternion.identity);
	}
	
	public static void saveGame(){
		PlayerPrefs.SetInt("level", LEVEL);
		PlayerPrefs.Save();
	}
	
	public static void loadGame(){
		// PlayerPrefs.GetInt returns 0 for a missing key, which is mapped to level 1.
		LEVEL = PlayerPrefs.GetInt("level");
		if (LEVEL==0)
		LEVEL = 1;
	}
	
	private void cambiaColoreTextureCellula()
	{
		caricaTexture();
		Color[] colors = new Color[texture.width * texture.height];
		initial_colors_cell = new Color[texture.width * texture.height];
		// The random tint is added to the texture's current pixels, which were saved just below as
		// the restore point.
		colors = texture.GetPixels();
		float red = UnityEngine.Random.Range(0.0f, 0.2f);
		float green = UnityEngine.Random.Range(0.0f, 0.2f);
		// Blue can shift up to 0.5, while red and green shift at most 0.2.
		float blue = UnityEngine.Random.Range(0.0f, 0.5f);
		
		initial_colors_cell = texture.GetPixels();
		
		for (int i = 0; i < colors.Length; i++)
        {
			colors[i].r += red;
			colors[i].g += green;
			colors[i].b += blue;
		}
		
		// Apply uploads the changed pixels, which affects every object using this texture.
		texture.SetPixels(colors);
		texture.Apply();
	}
	
	private void resetColoreTextureCellula()
	{
		caricaTexture();
		// Before any tint has been saved there is nothing to restore.
		if(initial_colors_cell != null)
		{
			texture.SetPixels(initial_colors_cell);
			texture.Apply();
		}
	}
	
	private void caricaTexture(){
		materiale = (Texture)Resources.Load("images/alien2");
		texture = (Texture2D)materiale;
	}
	
	void OnDestroy() {
		this.resetColoreTextureCellula();
	}
	
	public static void creaPersonaggioGUI(String testo){
		// Removing any existing clone first keeps only one character GUI on screen.
		GameObject gui = GameObject.Find("characterGUI(Clone)");
		if(gui!=null)
			Destroy(gui);
		
		// ballGUI is loaded in Start, so a WorldGenerator must have started before this is called.
		gui = (GameObject)Instantiate(ballGUI, 
			Vector3.zero, Quaternion.identity);
		characterGUI.testo = testo;
	}
	
}
