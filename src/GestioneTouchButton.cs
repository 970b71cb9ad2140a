using UnityEngine;

public class GestioneTouchButton : MonoBehaviour {
	
	public bool premuto;
	public Rect region;
	public bool debug;
	public bool mouseControl;
	public Texture immagineDaDisegnare = null;
	
	private float Xpad;
	private float Ypad;
	private float Xreg;
	private float Yreg;
	private int dimensionX;
	private int dimensionY;
	private float percentualeX;
	private float percentualeY;
	
	void Start () {
		
		//rapporto tra la nuova larghezza dello schermo e la grafica precedentemente dimensionata sulla larghezza di 800 px
		percentualeX = ((float)Screen.width / 800);
		// Height-to-width ratio of the inset, used to keep the button's proportions when it is
		// rescaled.
		percentualeY = guiTexture.pixelInset.height / guiTexture.pixelInset.width;
		
		dimensionX = (int)(guiTexture.pixelInset.width*percentualeX);
		// Width scales with screen width and height follows the ratio; a 100x50 inset on a 1600 px
		// screen becomes 200x100.
		dimensionY = (int)(dimensionX*percentualeY);
		
		//le medesime posizioni e dimensioni possono essere determinate anche per il campo Region
		Xreg = Screen.width * transform.position.x;
		// Flipped into GUI space, where y grows downward, and moved up by the button height so the
		// rect covers the drawn texture.
		Yreg = Screen.height - (Screen.height * transform.position.y) - (dimensionY);
		
		region.width = dimensionX;
		region.height = dimensionY;
		region.x = Xreg + (int)guiTexture.pixelInset.x;
		region.y = Yreg - (int)guiTexture.pixelInset.y;
		
		premuto = false;
		
	}
	
	void Update () {
		
		
		if(mouseControl){
			// Mouse y is flipped to match the GUI-space region rect.
			if(Input.GetMouseButton(0) && region.Contains(new Vector2(Input.mousePosition.x, Screen.height-Input.mousePosition.y)))
				{
					premuto = true;
				}
			else {premuto=false;
				}
		}
		else{//controllo touch screen android
			// Each touch overwrites the result, so only the last touch decides whether the button
			// is pressed.
			foreach(Touch touch in Input.touches) {	
				if (region.Contains(new Vector2(touch.position.x, Screen.height-touch.position.y)))
					premuto=true;
				else
					premuto=false;
			}
			if(Input.touchCount==0)
				premuto=false;
		}
		
	}
	
	void OnGUI(){
		
		if(debug){
			// Debug overlay drawing the hit region and the current touch and mouse points.
			GUI.TextField(new Rect(region.x,region.y,region.width,region.height),"X");
			//focalizzazione in tempo reale delle regioni del guiTexture e delle regioni di premuto
			foreach(Touch touch in Input.touches) {	
				Vector2 newPosition = touch.position;
				
				GUI.TextField(new Rect(newPosition.x,Screen.height - touch.position.y,region.width,region.height),"Touch");
			}
			Vector3 pos = Input.mousePosition;
			GUI.TextField(new Rect(pos.x,Screen.height - Input.mousePosition.y,region.width,region.height),"Mouse");
		}
		
		if(immagineDaDisegnare!=null)
			GUI.DrawTexture(new Rect(region.x, region.y, region.width, region.height), immagineDaDisegnare);
	}
}
