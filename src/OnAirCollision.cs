/*
 * Handles the bullseye target that the player's car passes through. Entry counts an on-air hit,
 * swaps to the second material, plays the sound and spawns a coin almost at once. Staying inside
 * keeps spawning coins. Exit restores the first material and stops the sound. onAir is static, so
 * every instance shares it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class OnAirCollision : MonoBehaviour {

	public static bool onAir;
	public Material[] onAirMaterials;
	public Animator anim;
	public GameObject coins;
	public GameObject Player;
	public GameObject coinsEffectInstantiate;

	public   AudioSource onAirSound;
	// Use this for initialization
	void Start () {

		onAir = false;
		CarControlNew.Instance.onAirCounter = 0;
	
		gameObject.GetComponent<MeshRenderer> ().material = onAirMaterials [0];

	}

	public  void OnTriggerEnter(Collider col){


		// onAir is set here and cleared only on exit, so each pass through the target counts once.
		if (col.gameObject.tag == "Child" && gameObject.tag == "OnAir" && onAir == false) {
			
			if(onAirSound.isPlaying == false){
				onAirSound.Play ();
			}
			
			CarControlNew.Instance.totalOnAir = CarControlNew.Instance.totalOnAir + 1;
			gameObject.GetComponent<MeshRenderer> ().material = onAirMaterials [1];
			
			CarControlNew.Instance.onAirCounter = CarControlNew.Instance.onAirCounter+1;
			PlayerPrefs.SetInt ("OnAir", CarControlNew.Instance.totalOnAir);
			Invoke ("SpawnCoin", 0.01f);
			onAir = true;
			anim.SetBool ("Bulleyes", onAir);
		
		}
	

	}
	
	public  void OnTriggerStay(Collider col){
		
		
		if (col.gameObject.tag == "Child" && gameObject.tag == "OnAir") {
			
			if(onAirSound.isPlaying == false){
				onAirSound.Play ();
			}
			
			gameObject.GetComponent<MeshRenderer> ().material = onAirMaterials [1];
			onAir = true;
			anim.SetBool ("Bulleyes", onAir);
			
			// At most one SpawnCoin call is pending at a time, so staying inside yields about one
			// coin per 0.22 s.
			if(!IsInvoking("SpawnCoin")){
				Invoke ("SpawnCoin", 0.22f);
			}
		}
		
		
	}
	
	public  void OnTriggerExit(Collider col){
		
		if (col.gameObject.tag == "Child" && gameObject.tag == "OnAir") {
			gameObject.GetComponent<MeshRenderer> ().material = onAirMaterials [0];
			if(onAirSound.isPlaying == true){
				onAirSound.Stop ();
			}
			onAir = false;
			anim.SetBool ("Bulleyes", onAir);
		}
		
	}



	void SpawnCoin(){
		if (StartingManager.isGameStarted && !GamePlayManager.isPaused && !ActivatePlayerCar.isGameOver) {
		GameObject coin = Instantiate (coins, coinsEffectInstantiate.transform.position, coinsEffectInstantiate.transform.rotation);
		// Parenting the coin to Player makes it move with the car.
		coin.transform.SetParent (Player.transform);
	
		}
	}
	
}
