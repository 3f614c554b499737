/*
 * Grows the object toward three times its starting scale and drops leftovers every 30 to 59
 * seconds. PH from GameData shortens its life and slows its growth. When lifeSpam runs out it
 * scatters leftovers and dirt, then destroys itself.
 */
using UnityEngine;

public class FoodPlant : MonoBehaviour {
	private GameData gameControl;
	private Vector3 lerpedScale;
	private float lifeSpam;
	public GameObject leftovers1;
	public GameObject leftovers2;
	public GameObject dirty;
	private float foodTime;
	private float foodCounter;
	// Use this for initialization
	void Start () {
		GameObject game = GameObject.Find("GameData");
		gameControl = game.GetComponent<GameData>();

		lerpedScale = transform.localScale * 3;
		// lifeSpam falls by the clamped PH each second, so at PH 0 it never drops, and at PH 1 it
		// lasts 400 to 499 seconds.
		lifeSpam = Random.Range (400, 500);

		foodTime = Random.Range(30, 60);
		foodCounter = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		lifeSpam -= (Mathf.Clamp (gameControl.PH, 0f, 1f)*Time.deltaTime);
		// The growth rate is scaled by 1 - PH, so a PH of 1 stops growth.
		transform.localScale = Vector3.Lerp (transform.localScale, lerpedScale, Time.deltaTime/100 * Mathf.Clamp (1-gameControl.PH, 0f, 1f));
		
		if (lifeSpam <= 0){
			Instantiate (leftovers1, transform.position, transform.rotation);
			Instantiate (leftovers1, transform.position, transform.rotation);
			Instantiate (leftovers2, transform.position, transform.rotation);
			Instantiate (dirty, transform.position, transform.rotation);
			Instantiate (dirty, transform.position, transform.rotation);
			Instantiate (dirty, transform.position, transform.rotation);
			Destroy (gameObject);

		}

		if (Time.time - foodCounter >= foodTime){
			foodCounter = Time.time;
			Instantiate (leftovers1, transform.position, transform.rotation);
			Instantiate (leftovers2, transform.position, transform.rotation);
			
		}
	}
}
