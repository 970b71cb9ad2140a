/*
 * Tracks where the player is aiming. Each frame it turns the mouse or touch position into a world
 * point at the ball's height, kept in worldPosition. It sets premuto while the pointer is held,
 * unless the fire button (a GestioneTouchButton on "GUIbuttonFIRE") reports itself pressed. OnGUI
 * then draws a crosshair texture centred on the pointer.
 */
using UnityEngine;

public class GestioneMovimentiBersaglio : MonoBehaviour {
	
	public bool premuto;
	private Vector3 mousePosition = new Vector3(0, 0, 0);
	private Vector3 touchPosition = new Vector3(0, 0, 0);
	public Vector3 worldPosition;
	private GameObject mainCharacter=null;
	public bool mouseControl;
	public Texture bersaglioTexture;
	private GameObject buttonFIRE = null;
	
	void Start () {
		premuto = false;
		// If no "GUIbuttonFIRE" exists this stays null, and Update then treats every press as
		// aiming.
		buttonFIRE = GameObject.Find ("GUIbuttonFIRE");
	}
	
	void Update () {
		
		GameObject mainCamera = GameObject.Find("Main Camera");
		// Both objects are looked up by name every frame.
		mainCharacter = GameObject.Find("Main Sphere");
		
		if (mouseControl){
			mousePosition = Input.mousePosition;
			// ScreenToWorldPoint reads z as depth from the camera, so this depth projects the
			// pointer out to the ball's distance.
			mousePosition.z = Vector3.Distance(mainCamera.transform.position, mainCharacter.transform.position);
			worldPosition = mainCamera.camera.ScreenToWorldPoint(mousePosition);
			// Forcing y to the ball's height keeps the aim point on the horizontal plane through
			// the ball.
			worldPosition.y = mainCharacter.transform.position.y;
			
			if(Input.GetMouseButton(0)){
				if(buttonFIRE!=null){
					if (!buttonFIRE.gameObject.GetComponent<GestioneTouchButton>().premuto)
						premuto = true;
				}
				else
						premuto = true;
			}
			else premuto=false;			
		}
		else{//controllo con lo schermo o android
			// With several touches, the last one in the list sets both touchPosition and
			// worldPosition.
			foreach(Touch touch in Input.touches) {	
				touchPosition.x = touch.position.x;
				touchPosition.y = touch.position.y;
				touchPosition.z = Vector3.Distance(mainCamera.transform.position, mainCharacter.transform.position);
				worldPosition = mainCamera.camera.ScreenToWorldPoint(touchPosition);
				worldPosition.y = mainCharacter.transform.position.y;
			}
			
			if(Input.touchCount>0)
				{
					// As with the mouse, a touch on the fire button does not also aim; with no fire
					// button in the scene every touch aims.
					if (buttonFIRE == null || !buttonFIRE.gameObject.GetComponent<GestioneTouchButton>().premuto)
						premuto = true;
				}
			else premuto=false;
		}
		
	}
	
	void OnGUI(){
		if(premuto){
			if(mouseControl){
				// The crosshair scales with screen width against an 800 px base; for example, 1600
				// px gives 2 and a 200 px crosshair.
				float resolution = Screen.width / 800f;
				float size = 100f*resolution;
				// GUI y runs top-down while input y runs bottom-up, hence Screen.height minus y.
				GUI.DrawTexture(new Rect(mousePosition.x-size/2f,Screen.height-mousePosition.y-size/2f, size, size),
						bersaglioTexture, ScaleMode.ScaleToFit, true, 0);
			}
			else{
				float resolution = Screen.width / 800f;
				float size = 100f*resolution;
				GUI.DrawTexture(new Rect(touchPosition.x-size/2f,Screen.height-touchPosition.y-size/2f, size, size),
						bersaglioTexture, ScaleMode.ScaleToFit, true, 0);
			}
		}
	}
}
