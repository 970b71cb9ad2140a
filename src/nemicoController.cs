using UnityEngine;

public class nemicoController : MonoBehaviour {

	private GameObject oggettoMadre;		//oggetto che controlla il movimento del nemico.
	private GameObject obiettivoDelNemico;	//punto nel quale è rivolto il nemico
	private float speed;					//velocità dello spostamento.
	private float differenzaTempo;			//liberà di tempo in sottrazione.
	private GameObject cerchioEsplosivo;	//oggetto di particelle con effetto esplosivo.
	/*-----------------------------------------------------------------------------------------------------------------
	 * viene inizializzato l'oggetto padre e gli viene dato una velocità e un salto casuale per creare dinamicità dei
	 * nemici della partita.
	 * ----------------------------------------------------------------------------------------------------------------*/
	void Start () {
		// The lookup is by exact object name; if "Main Sphere" is missing or later destroyed,
		// Update stops steering and the enemy stands still.
		oggettoMadre=GameObject.Find("Main Sphere");
		cerchioEsplosivo=(GameObject)Resources.Load("prefabs/cerchioEsplosivo");
		speed=Random.Range(3f,6f);					//velocità della camminata del nemico.
		// The first jump is at a random delay of 0 to 5 seconds, then every 5 seconds, so enemies
		// do not jump all together.
		InvokeRepeating("salta", Random.Range(0f, 5f), 5f);	//utilizzata per creare il salto.
		// A separate empty object is used as the look target, so it must be destroyed in OnDestroy
		// or one would be left in the scene per enemy.
		obiettivoDelNemico=new GameObject();		//creo l'oggetto che rappresenterà l'obiettivo del nemico.
		obiettivoDelNemico.name="obiettivoNemico";	//gli cambio nome.
		differenzaTempo=5.0f;			//decremento del tempo.
		
	}
	/*-----------------------------------------------------------------------------------------------------------------
	 * Nell'update viene aggiornato l'obiettivo del nemico, gli viene impostato il forward vector verso questo
	 * obiettivo e viene spostato in avanti. questa condizione viene fatta solo se l'elemento padre, ovvero "Main
	 * Sphere" ancora non è distrutto. Se è distrutto, vuol dire che siamno alla fine del gioco, quindi mantengo il
	 * palloncino casuale e fermo.
	 *----------------------------------------------------------------------------------------------------------------*/
	void Update () {
		if (oggettoMadre!=null) {
			// The target keeps the enemy's own height, so LookAt only turns it around the vertical
			// axis and a jump does not tilt it toward the sphere.
			obiettivoDelNemico.transform.position=new Vector3(oggettoMadre.transform.position.x,transform.position.y,oggettoMadre.transform.position.z);
			transform.LookAt(obiettivoDelNemico.transform);
			// Moving along local forward after LookAt walks straight toward the sphere at speed
			// units per second, frame-rate independent.
			transform.Translate(Vector3.forward * speed * Time.deltaTime,Space.Self);
		}
	}
	/*-----------------------------------------------------------------------------------------------------------------
	 * questa funzione viene chiamata per far saltare il nemico con un impulso verso l'alto, ed usata nel metodo
	 * InvokeRepeating
	 *----------------------------------------------------------------------------------------------------------------*/
	public void salta(){
		rigidbody.AddForce(Vector3.up * 20, ForceMode.Impulse);
	}
	/*-----------------------------------------------------------------------------------------------------------------
	 * viene controllato se il nemico colpisce la "Main Sphere". Se colpisce, allora all'utente saranno dati 5 secondi
	 * in meno per finire il gioco, apparirà la scritta "Time DOWN" e suonerà il suono del rompimento. poi il nemico
	 * viene distrutto. In questo modo i nemici piccoli sono nuove punizioni da evitare per l'utente.
	 *----------------------------------------------------------------------------------------------------------------*/
	void OnCollisionEnter(Collision collision) {
        foreach (ContactPoint contact in collision.contacts) {
            // The match is a case-insensitive substring of the collider's name, so any object
            // whose name contains "main sphere" counts.
            if(contact.otherCollider.name.ToLower().Contains("main sphere")){
				// Lowering the shared start time by 5 shortens the time left in the game by 5
				// seconds per hit.
				gameLogicController.startTime-=differenzaTempo;
				WorldGenerator.creaPersonaggioGUI("Time DOWN");
				suona();
				// The two rings, one flat and one turned 90° about Z, form a cross of explosions.
				creaCerchioEsploso(Quaternion.identity,30,new Color(0.5f,0.5f,0.5f));
				creaCerchioEsploso(Quaternion.Euler(Vector3.forward * 90),30,new Color(0.5f,0.5f,0.5f));
				// Destroy takes effect at the end of the frame, so the loop stops here and the
				// penalty is applied once per collision.
				Destroy(gameObject);
				break;
			}
        }
	}
	
	void creaCerchioEsploso(Quaternion rotazione,float grandezzaMassima,Color colore){
		GameObject cerchioEsploso=(GameObject)Instantiate(cerchioEsplosivo,transform.position,rotazione);
		cerchioEsploso.GetComponent<auraEsplosivaController>().grandezza=grandezzaMassima;
		cerchioEsploso.GetComponent<auraEsplosivaController>().colore=colore;
		
	}
	
	void OnDestroy(){
		Destroy(obiettivoDelNemico);
	}
	
	void suona(){
		GameObject soundController=GameObject.Find("soundController");
		if(soundController!=null){
			soundController.GetComponent<soundController>().suona_esplosioneNemicoPiccolo();
		}
	}
}
