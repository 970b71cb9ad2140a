using UnityEngine;

/// <summary>
/// Like nemicoController but slower (3 to 4 units per second), with no time penalty on contact and
/// with a pulsing width.
/// </summary>
public class nemicoDiversoController : MonoBehaviour {

	private GameObject oggettoMadre;		//oggetto che controlla il movimento del nemico.
	private GameObject obiettivoDelNemico;	//punto nel quale è rivolto il nemico
	private float speed;					//velocità dello spostamento.
	private GameObject cerchioEsplosivo;	//oggetto di particelle con effetto esplosivo.
	/*-----------------------------------------------------------------------------------------------------------------
	 * viene inizializzato l'oggetto padre e gli viene dato una velocità e un salto casuale per creare dinamicità dei
	 * nemici della partita.
	 * ----------------------------------------------------------------------------------------------------------------*/
	void Start () {
		oggettoMadre=GameObject.Find("Main Sphere");
		speed=Random.Range(3f,4f);					//velocità della camminata del nemico.
		InvokeRepeating("salta", Random.Range(0f, 5f), 5f);	//utilizzata per creare il salto.
		obiettivoDelNemico=new GameObject();		//creo l'oggetto che rappresenterà l'obiettivo del nemico.
		obiettivoDelNemico.name="obiettivoNemico";	//gli cambio nome.
		cerchioEsplosivo=(GameObject)Resources.Load("prefabs/cerchioEsplosivo");
	}
	/*-----------------------------------------------------------------------------------------------------------------
	 * Nell'update viene aggiornato l'obiettivo del nemico, gli viene impostato il forward vector verso questo
	 * obiettivo e viene spostato in avanti. questa condizione viene fatta solo se l'elemento padre, ovvero "Main
	 * Sphere" ancora non è distrutto. Se è distrutto, vuol dire che siamno alla fine del gioco, quindi mantengo il
	 * palloncino casuale e fermo.
	 *----------------------------------------------------------------------------------------------------------------*/
	void Update () {
		if (oggettoMadre!=null) {
			// The target keeps the enemy's height so the turn stays horizontal while it jumps.
			obiettivoDelNemico.transform.position=new Vector3(oggettoMadre.transform.position.x,transform.position.y,oggettoMadre.transform.position.z);
			transform.LookAt(obiettivoDelNemico.transform);
			transform.Translate(Vector3.forward * speed * Time.deltaTime,Space.Self);
		}
		// The pulse runs even after the sphere is gone, so enemies keep pulsing when they stop
		// moving.
		Ondeggia ();
	}
	/*-----------------------------------------------------------------------------------------------------------------
	 * questa funzione viene chiamata per far saltare il nemico con un impulso verso l'alto, ed usata nel metodo
	 * InvokeRepeating
	 *----------------------------------------------------------------------------------------------------------------*/
	public void salta(){
		rigidbody.AddForce(Vector3.up * 20, ForceMode.Impulse);
	}
	/*-----------------------------------------------------------------------------------------------------------------
	 * viene controllato se il nemico colpisce la "Main Sphere". Se colpisce, apparirà la scritta "Virus removed" e
	 * suonerà il suono dell'esplosione. poi il nemico viene distrutto.
	 *----------------------------------------------------------------------------------------------------------------*/
	void OnCollisionEnter(Collision collision) {
        foreach (ContactPoint contact in collision.contacts) {
            // The match is a case-insensitive substring of the collider name; touching the sphere
            // only shows a message and plays a sound, with no change to time.
            if(contact.otherCollider.name.ToLower().Contains("main sphere")){
				WorldGenerator.creaPersonaggioGUI("Virus removed");
				suona();
				creaCerchioEsploso(Quaternion.identity,30,new Color(0.5f,0.5f,0.5f));
				creaCerchioEsploso(Quaternion.Euler(Vector3.forward * 90),30,new Color(0.5f,0.5f,0.5f));
				Destroy(gameObject);
				break;
			}
        }
	}
	
	void Ondeggia(){
		float x,y,z;
		x=transform.localScale.x;
		y=transform.localScale.y;
		z=transform.localScale.z;
		// The increment is sin(10t)·deltaTime·2, so over one period of about 0.63 s it sums to
		// about zero; X and Z each swing by up to about 0.4 around their start.
		transform.localScale=new Vector3(x+Mathf.Sin(Time.time*10)*Time.deltaTime*2,y,z+Mathf.Sin(Time.time*10)*Time.deltaTime*2);
	}
	
	void creaCerchioEsploso(Quaternion rotazione,float grandezzaMassima,Color colore){
		GameObject cerchioEsploso=(GameObject)Instantiate(cerchioEsplosivo,transform.position,rotazione);
		cerchioEsploso.GetComponent<auraEsplosivaController>().grandezza=grandezzaMassima;
		cerchioEsploso.GetComponent<auraEsplosivaController>().colore=colore;
		
	}
	
	/// <summary>
	/// The removal of the helper target also happens when the object is destroyed by a scene unload.
	/// </summary>
	void OnDestroy(){
		Destroy(obiettivoDelNemico);
	}
	
	void suona(){
		GameObject soundController=GameObject.Find("soundController");
		if(soundController!=null){
			soundController.GetComponent<soundController>().suona_esplosioneNemicoGrosso();
		}
	}
}
