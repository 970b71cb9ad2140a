using UnityEngine;

/// <summary>
/// Growing sphere that follows the Main Sphere, lights nearby platforms once at spawn, and destroys
/// itself past grandezza.
/// </summary>
public class pallaEsplosivaBeneficaController : MonoBehaviour {

	private GameObject pallaMadre;		//oggetto padre dell'onda di distruzione.
	private float scalaX;				//scala delle x iniziali.
	private float scalaY;				//scala delle y iniziali.
	private float scalaZ;				//scala delle z iniziali.
	/// <summary>
	/// With the default 0 the object is destroyed on its first Update, since scaleZ grows only
	/// upward.
	/// </summary>
	public float grandezza=0;				//grandezza da raggiungere.
	/*-------------------------------------------------------------------------------------------------
	 * inizializzo il cerchio di distruzione, le sue scale iniziali e il suo padre. Inoltre accendo
	 * tutte le piattaforme che si trovano vicino alla Main Sphere.
	 *-------------------------------------------------------------------------------------------------*/
	void Start () {
		scalaX=transform.localScale.x;
		scalaY=transform.localScale.y;
		scalaZ=transform.localScale.z;
		pallaMadre=GameObject.Find("Main Sphere");
		// Platforms are lit only once, at spawn, within 20 units of the sphere at that moment; the
		// growing shell lights none after that.
		accendiTuttiCubiVisibili();
	}
	/*-------------------------------------------------------------------------------------------------
	 * aggiorno la posizione della palla seguendo quella della main sphere, se c'è ancora un padre.
	 * Poi aumento la scala e, quando supera la grandezza da raggiungere, la distruggo.
	 *-------------------------------------------------------------------------------------------------*/	
	void Update () {
		if(pallaMadre!=null){
			transform.position=pallaMadre.transform.position;
		}
		aumentaScala();
		// Scale grows by 20 per second, so a start of 1 and grandezza 30 lasts about 1.45 seconds.
		if(scalaZ>grandezza){
			Destroy(gameObject);
		}
	}
	
	void aumentaScala(){
		scalaX+=20.0f*Time.deltaTime;
		scalaY+=20.0f*Time.deltaTime;
		scalaZ+=20.0f*Time.deltaTime;
		
		transform.localScale=new Vector3(scalaX,scalaY,scalaZ);
	}
	/*-----------------------------------------------------------------------------------------------------------------
	 * funzione per trovare tutte le piattaforme con tag "cellulaGrande" che stanno nella scena. Quelle che distano
     * meno di 20 unità dalla Main Sphere vengono accese.
     *----------------------------------------------------------------------------------------------------------------*/
	void accendiTuttiCubiVisibili(){
		if(pallaMadre!=null){
			GameObject[] cubiControllati=GameObject.FindGameObjectsWithTag("cellulaGrande");
			for(int k=0;k<cubiControllati.Length;k++){
				float distance=Vector3.Distance(cubiControllati[k].transform.position,pallaMadre.transform.position);
				if(distance<20.0f){
					// Every tagged object must have a piattaformaController on itself or a child,
					// or this call fails.
					cubiControllati[k].GetComponentInChildren<piattaformaController>().accendila();
				}
			}
		}
	}
}
