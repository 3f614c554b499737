/*
 * Simulates one creature in fixed physics steps: nutrients drain, lifeSpam falls with low protein
 * and with PH above calcium, scale eases toward a vitamin-based size, waste drops on a timer, and
 * the heading turns toward the nearest food. Start registers the object in the GameData TriopsList
 * and shares its SmallFoodList. Feed is called when food is eaten, and OnCollisionEnter2D turns
 * two ready creatures into one egg.
 */
using UnityEngine;
using System.Collections.Generic;

public class BasicTriopController : MonoBehaviour {
	public bool imReadyBaby;
	/// <summary>
	/// Set by whichever reproduction check in FixedUpdate fires first, so each creature either
	/// becomes ready to mate once or lays one late egg, never both.
	/// </summary>
	private bool didTheThing = false;
	//movement
	public float speed; //constante
	
	public float movementVariationMin;
	public float movementVariationMax;
	
	private float changeDirectionCounter;
	private float changeDirectionTime;

	
	//status
	public float lifeSpam;
	
	private Vector3 direction;
	private float angle;
	
	public float PH;
	public float protein;
	public float vitamin;
	public float calcium;
	
	public Vector2 growth;
	public float growthMod;
	//prefabs
	public GameObject efeitoPequeno;
	public GameObject triopsLeftovers;
	public GameObject triopsEgg;
	public GameObject triopsDeath;
	public GameObject poopPrefab;
	
	//if there's any food, it gets in here
	public List<GameObject> foodList = new List<GameObject>();

	//will poo
	private float poopVariationMin;
	private float poopVariationMax;
	private float poopCounter;
	private float poopTime;

	// Use this for initialization
	void Start () {
		changeDirectionCounter = Time.time;
		
		growth = transform.localScale;
		growthMod = 1f;
		
		protein = vitamin = calcium = 0.5f;
		
		// The int overload of Random.Range excludes its maximum, so lifeSpam starts between 300
		// and 359.
		lifeSpam = Random.Range(300, 360);
		
		GameObject game = GameObject.Find("GameData");
		GameData gc = game.GetComponent<GameData>();
		gc.TriopsList.Add(gameObject);
		// Takes the same list object, not a copy, so food that GameData gains or loses later shows
		// up in the search below.
		foodList = gc.SmallFoodList;
		
		poopVariationMin = 30f;
		poopVariationMax = 60f;
		
		poopTime = Random.Range(poopVariationMin, poopVariationMax);
		poopCounter = Time.time;
	}
	
	void FixedUpdate () { 
		// Both checks need protein + vitamin + calcium >= 1. From the starting 1.5, with a total
		// drain of 0.015 per second, an unfed creature drops below that after about 33 seconds. If
		// neither check has fired by lifeSpam 60, this one lays an egg alone.
		if (lifeSpam <= 60 && !didTheThing && ((protein + vitamin + calcium) >= 1)) {
			didTheThing = true;
			Instantiate (triopsEgg, transform.position, transform.rotation);
		}
		// Runs after the egg check, so a creature that became ready here at lifeSpam 200 skips the
		// lone egg at 60.
		if (!didTheThing && lifeSpam <= 200 && ((protein + vitamin + calcium) >= 1)) {
			didTheThing = true;
			imReadyBaby = true;
		}
		if (lifeSpam <= 0) {
			GameObject corpse = Instantiate (triopsDeath, transform.position, transform.rotation);
			corpse.transform.localScale = transform.localScale;
			Destroy(gameObject);
			enabled = false;// no more physics steps before it goes
			Instantiate (efeitoPequeno, transform.position, transform.rotation);
			Instantiate (triopsLeftovers, transform.position, transform.rotation);

			GameObject game = GameObject.Find("GameData");
			GameData gc = game.GetComponent<GameData>();
			gc.TriopsList.Remove(gameObject);
		}
		
		
		//monta as necessidades
		protein -= 0.005f * Time.deltaTime;
		vitamin -= 0.005f * Time.deltaTime;
		calcium -= 0.005f * Time.deltaTime;
		// Clamping after the drain keeps each nutrient in 0 to 1 and also caps whatever Feed added
		// since the last step.
		protein = Mathf.Clamp (protein, 0f, 1f);
		vitamin = Mathf.Clamp (vitamin, 0f, 1f);
		calcium = Mathf.Clamp (calcium, 0f, 1f);
		growthMod = Mathf.Clamp (growthMod, 0f, 1f);
		// Each second lifeSpam loses 1.5 - protein plus any excess of PH over calcium. At protein
		// 0.5 and PH 0 that is 1 per second. At protein 0, PH 1 and calcium 0 it is 2.5.
		PH = Mathf.Clamp (PH, 0f, 1f);
		
		//decide como o PH afeta ele
		lifeSpam -= Mathf.Clamp(PH-calcium, 0f, 1f) * Time.deltaTime;
		//essa parte regula a perda de vida por proteina
		lifeSpam -= ((1.5f-protein) * Time.deltaTime);
		
		//decide o tamanho (técnico)
		growth = new Vector3 (vitamin * 20, vitamin * 20) * growthMod;
		// Dividing by 1000 makes growth very slow; at 50 steps per second the gap closes by about
		// 0.1% per second.
		transform.localScale = Vector2.Lerp (transform.localScale, growth, Time.deltaTime/1000);

		//fazer cocô dependendo do intestino
		if (Time.time - poopCounter >= poopTime){
			poopTime = Random.Range(poopVariationMin, poopVariationMax);
			poopCounter = Time.time;
			GameObject.Find("GameData").GetComponent<GameData>().CreatPoop(transform.position);
		}


		//acha comida
		Transform maisPerto = null;
		// Keeps the closest food within distance 1, and maisPerto stays null if none is in range.
		// The result is used only when the turn timer below expires.
		foreach (GameObject f in foodList){
			if (Vector3.Distance(transform.position, f.transform.position) <= 1){
				if (!maisPerto){
					maisPerto = f.transform;
				}
				else if (Vector3.Distance(transform.position, f.transform.position) < Vector3.Distance(transform.position, maisPerto.transform.position)){
					maisPerto = f.transform;
				}
			}
		}

		if(Time.time - changeDirectionCounter >= changeDirectionTime)
		{
			if (maisPerto){
				direction = maisPerto.transform.position-transform.position;
				direction.Normalize();
				angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
			}
			else{
				// This vector is not normalized, so the distance moved per second ranges from near
				// 0 up to about 1.41 times speed.
				direction = new Vector2(Random.Range(-1f, 1f), Random.Range(-1f, 1f));
				angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
			}
			changeDirectionCounter = Time.time;
			changeDirectionTime = Random.Range(movementVariationMin, movementVariationMax);
			// Atan2 measures from the x axis, and subtracting 90 points the sprite's up axis along
			// the heading: for (0, 1), 90 - 90 = 0 degrees.
			angle -= 90f;
		}
		transform.position += direction * speed * Time.deltaTime;
		transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(0, 0, angle), Time.deltaTime * 10);
	}
	/// <summary>
	/// Adds the nutrients unclamped, zeroes direction and restarts the turn timer with w as its
	/// length. Food of weight 2 holds the creature still for 2 seconds.
	/// </summary>
	public void Feed(float p, float v, float c, float w){
		protein += p;
		vitamin += v;
		calcium += c;
		changeDirectionCounter = Time.time;
		changeDirectionTime = w;
		direction = new Vector2(0, 0);
	}
	void OnCollisionEnter2D(Collision2D other){
		if (imReadyBaby) {
			// Both objects get the callback, but the first to run clears both flags, so the second
			// sees imReadyBaby false and one pairing makes one egg.
			if (other.gameObject.tag == "Triops"){
				if (other.gameObject.GetComponent<BasicTriopController>().imReadyBaby){
					Instantiate (triopsEgg, transform.position, transform.rotation);
					imReadyBaby = false;
					other.gameObject.GetComponent<BasicTriopController>().imReadyBaby = false;
				}
			}
			if (other.gameObject.tag == "FoodSearcher"){
				if (other.gameObject.GetComponent<FoodSearcher>().imReadyBaby){
					Instantiate (triopsEgg, transform.position, transform.rotation);
					imReadyBaby = false;
					other.gameObject.GetComponent<FoodSearcher>().imReadyBaby = false;
				}
			}
			if (other.gameObject.tag == "Golden"){
				if (other.gameObject.GetComponent<GoldenTriopController>().imReadyBaby){
					Instantiate (triopsEgg, transform.position, transform.rotation);
					imReadyBaby = false;
					other.gameObject.GetComponent<GoldenTriopController>().imReadyBaby = false;
				}
			}
			if (other.gameObject.tag == "Male"){
				if (other.gameObject.GetComponent<MaleTriopController>().imReadyBaby){
					Instantiate (triopsEgg, transform.position, transform.rotation);
					imReadyBaby = false;
					other.gameObject.GetComponent<MaleTriopController>().imReadyBaby = false;
				}
			}
		}
	}
}
