using UnityEngine;

public class astaPrincipaleController : MonoBehaviour {
	
	private GameObject oggettoPrincipale;
		
	// Use this for initialization
	void Start () {
		oggettoPrincipale = GameObject.Find("Main Sphere");
	}
	
	// Update is called once per frame
	void Update () {
		if(oggettoPrincipale != null)
			transform.position = new Vector3(oggettoPrincipale.transform.position.x, oggettoPrincipale.transform.position.y-20, oggettoPrincipale.transform.position.z);
	}
}
