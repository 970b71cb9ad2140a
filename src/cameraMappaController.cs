using UnityEngine;

public class cameraMappaController : MonoBehaviour
{
	private GameObject oggettoMain;
	private Vector3 posizione;
	private float altezza;
	
	// Use this for initialization
	void Start ()
	{
		oggettoMain = GameObject.Find ("Main Sphere");

		// SmoothFollow is added only in dynamic mode, and the dynamic branch of Update relies on
		// this component being present.
		if(WorldGenerator.CAMERA_MODE == WorldGenerator.CAMERA_MODE_DYNAMIC) {
			SmoothFollow smoothFollow = gameObject.AddComponent<SmoothFollow>();
			smoothFollow.target = oggettoMain.transform;
		}

	}
	
	// Update is called once per frame
	void Update ()
	{
		// In fixed or top mode the camera sits 60 units above the sphere. If the sphere is gone,
		// the last computed position is kept.
		if(WorldGenerator.CAMERA_MODE == WorldGenerator.CAMERA_MODE_FIXED 
		   || WorldGenerator.CAMERA_MODE == WorldGenerator.CAMERA_MODE_TOP) {
			// attivo la modalità TOP o FIXED
			
			if(oggettoMain != null) {
				// sposto la camera con l'oggetto al centro
				posizione = new Vector3(oggettoMain.transform.position.x,60,oggettoMain.transform.position.z);
			}
			
			// sposto la camera nel vettore posizione calcolato precedentemente
			transform.position = posizione;
		} else {
			// attivo la modalità DYNAMIC
			
			int imperfezione = 0;
			// The height grows with the scene width. A width of 4 gives 4*4*3 = 48, and any width
			// of 5 or more is capped at 60.
			altezza = (WorldGenerator.scenaWidth * (4+imperfezione)) * 3;
			if(altezza > 60) {
				// l'altezza non deve superare i 60 metri
				altezza = 60;
			}

			// calcolo una distanza fissa dallo schermo in altezza. (UGUALE per x e z)
			GetComponent<SmoothFollow>().height = altezza;
		}

	}
}
