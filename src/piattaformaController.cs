using UnityEngine;

/// <summary>
/// Tracks whether the platform is lit and keeps the global lit count in
/// gameLogicController.piattaformeAccese in step.
/// </summary>
public class piattaformaController : MonoBehaviour {

	public bool toccata;					//verifica se il giocatore ha toccato la piattaforma.
	public Rect rettangoloFaccia;			//rettangolo della faccia nascosta dalla luce di controllo. 
	private GameObject oggettoPrincipale;	//oggetto che dovrà toccare le piattaforme per accenderle di verde
	private Bounds confini;					//confini dell'oggetto
	
	/*-----------------------------------------------------------------------------------------------------------------
	 * Inizializzazione. Viene dato l'oggetto padre e vengono dati i confini per controllare l'attraversamento della palla
	 * sulla piattaforma.
	 *----------------------------------------------------------------------------------------------------------------*/
	void Start () {
		// The bounds are taken once at start, so the platform must not move or scale afterwards or
		// the check uses stale bounds.
		confini=collider.bounds;
		oggettoPrincipale=GameObject.Find("Main Sphere");
	}
	/*-----------------------------------------------------------------------------------------------------------------
	 * All'update si tiene conto della posizione della Main Sphere e si vede se questa rientra nei confini della
	 * piattaforma, se è vere, allora viene accesa (cioè gli viene modificato il colore da giallo a verde). Poi vine
	 * preso il figlio della piattaforma (il quadrato che copre la vista sotto) e gli vengono settati i valori del
	 * renderer in modo da mostrarlo (se si è usata la piattaforma) o no.
	 *----------------------------------------------------------------------------------------------------------------*/
	void Update () {
		if(oggettoPrincipale!=null){
			// The sphere's height is replaced by the platform's, so only the horizontal position
			// is tested and the sphere lights the platform while it is above it at any height.
			if(confini.Contains(new Vector3(oggettoPrincipale.transform.position.x,transform.position.y,oggettoPrincipale.transform.position.z))){
				accendila();
			}
		}
		if(toccata){
			// The platform needs at least one child with a renderer; child 0 is shown only while
			// lit.
			Transform controllaFaccia=transform.GetChild(0);
			controllaFaccia.gameObject.renderer.enabled=true;
		}
		else{
			Transform controllaFaccia=transform.GetChild(0);
			controllaFaccia.gameObject.renderer.enabled=false;
		}
	}
	/*-----------------------------------------------------------------------------------------------------------------
	 * Se la Main Sphere entra nel trigger, viene distrutta l'eventuale "AuraTurbo(Clone)" e la piattaforma viene
	 * accesa. Se vi entra un "nemico_diverso", la piattaforma viene spenta.
	 *----------------------------------------------------------------------------------------------------------------*/
	void OnTriggerEnter(Collider other) {
		if(other.name.ToLower().Contains("main sphere")){
			// Touching a platform removes any active "AuraTurbo(Clone)", found by exact name.
			GameObject auraTurbo=GameObject.Find("AuraTurbo(Clone)");
			if(auraTurbo!=null){
				Destroy(auraTurbo);
			}
			accendila();
		}
		if(other.name.ToLower().Contains("nemico_diverso")){
			spegnila();
		}
	}
	/*-----------------------------------------------------------------------------------------------------------------
	 * Se la Main Sphere collide con la piattaforma, questa viene accesa; se collide un "nemico_diverso", viene spenta.
	 *----------------------------------------------------------------------------------------------------------------*/
	void OnCollisionEnter(Collision collision) {
        foreach (ContactPoint contact in collision.contacts) {
            if(contact.otherCollider.name.ToLower().Contains("main sphere")){
				accendila();
			}
			if(contact.otherCollider.name.ToLower().Contains("nemico_diverso")){
				spegnila();
			}
        }
	}
	/*-----------------------------------------------------------------------------------------------------------------
	 * turna acceso se la piattaforma viene calcata o meno da altri oggetti
	 *----------------------------------------------------------------------------------------------------------------*/
	public void accendila(){
		// The counter changes only on a real state change, so repeated lighting from Update,
		// trigger and collision counts once.
		if(!toccata){
			gameLogicController.piattaformeAccese++;
		}
		toccata=true;
	}
	/*-----------------------------------------------------------------------------------------------------------------
	 * turna sepnto se la piattaforma viene calcata o meno da altri oggetti
	 *----------------------------------------------------------------------------------------------------------------*/
	public void spegnila(){
		// Unlighting an already dark platform leaves the counter unchanged, so it cannot go below
		// the number of lit platforms.
		if(toccata){
			gameLogicController.piattaformeAccese--;
		}
		toccata=false;
	}
}
