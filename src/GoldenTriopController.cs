/*
 * Runs a creature's life in fixed physics steps. Nutrients drain at 0.01 per second each, lifeSpam
 * falls with low protein and with PH above calcium, and scale eases toward a vitamin-based size.
 * Waste drops on a 30 to 60 second timer, and food within distance 2 draws the heading. Start
 * registers the object in the GameData TriopsList and shares its SmallFoodList. Feed is called on
 * eating, and OnCollisionEnter2D pairs ready creatures into one egg.
 */
using UnityEngine;
using System.Collections.Generic;

public class GoldenTriopController : MonoBehaviour {
	public bool imReadyBaby;
	/// <summary>
	/// Ensures that only one of the two reproduction checks ever fires for this creature.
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
	//probablilidade de cocô
	//will poo
	private float poopVariationMin;
	private float poopVariationMax;
	private float poopCounter;
	private float poopTime;
	//if there's any food, it gets in here
	public List<GameObject> foodList = new List<GameObject>();
	// Use this for initialization
	void Start () {
		
		changeDirectionCounter = Time.time;
		
		growth = transform.localScale;
		growthMod = 1f;

		protein = vitamin = calcium = 0.5f;
		
		// The int Random.Range excludes its maximum, so lifeSpam starts between 400 and 499.
		lifeSpam = Random.Range(400, 500);
		
		GameObject game = GameObject.Find("GameData");
		GameData gc = game.GetComponent<GameData>();
		gc.TriopsList.Add(gameObject);
		// Shares the list object itself, so food added to GameData later is seen by the search.
		foodList = gc.SmallFoodList;
		
		poopVariationMin = 30f;
		poopVariationMax = 60f;
		
		poopTime = Random.Range(poopVariationMin, poopVariationMax);
		poopCounter = Time.time;
	}
	
	void FixedUpdate () { 
		// At the faster drain, the starting total of 1.5 falls below the required 1 after about 17
		// seconds unfed, so both checks depend on recent feeding.
		if (lifeSpam <= 60 && !didTheThing && ((protein + vitamin + calcium) >= 1)) {
			
			didTheThing = true;
			Instantiate (triopsEgg, transform.position, transform.rotation);
			
		}
		// Opens the mating window at lifeSpam 300. Once it is set, the lone egg at 60 is skipped.
		if (!didTheThing && lifeSpam <= 300 && ((protein + vitamin + calcium) >= 1)) {
			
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
		protein -= 0.01f * Time.deltaTime;
		vitamin -= 0.01f * Time.deltaTime;
		calcium -= 0.01f * Time.deltaTime;
		protein = Mathf.Clamp (protein, 0f, 1f);
		vitamin = Mathf.Clamp (vitamin, 0f, 1f);
		calcium = Mathf.Clamp (calcium, 0f, 1f);
		growthMod = Mathf.Clamp (growthMod, 0f, 1f);
		// lifeSpam loses 1.5 - protein plus PH above calcium per second. At protein 0.5, PH 0.8
		// and calcium 0.3, that is 1 + 0.5 = 1.5.
		PH = Mathf.Clamp (PH, 0f, 1f);
		
		//decide como o PH afeta ele
		lifeSpam -= Mathf.Clamp(PH-calcium, 0f, 1f) * Time.deltaTime;
		//essa parte regula a perda de vida por proteina
		lifeSpam -= ((1.5f-protein) * Time.deltaTime);
		
		//decide o tamanho (técnico)
		growth = new Vector3 (vitamin * 20, vitamin * 20) * growthMod;
		transform.localScale = Vector2.Lerp (transform.localScale, growth, Time.deltaTime/1000);
		
		//fazer cocô dependendo do intestino
		if (Time.time - poopCounter >= poopTime){
			poopTime = Random.Range(poopVariationMin, poopVariationMax);
			poopCounter = Time.time;
			GameObject.Find("GameData").GetComponent<GameData>().CreatPoop(transform.position);
		}
		
		
		//acha comida
		Transform maisPerto = null;
		foreach (GameObject f in foodList){
			// The nearest food within 2 wins. Its result matters only when the turn timer expires.
			if (Vector3.Distance(transform.position, f.transform.position) <= 2){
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
				// The vector is left unnormalized, so speed along it varies from near 0 to about
				// 1.41 times speed.
				direction = new Vector2(Random.Range(-1f, 1f), Random.Range(-1f, 1f));
				angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
			}
			changeDirectionCounter = Time.time;
			changeDirectionTime = Random.Range(movementVariationMin, movementVariationMax);
			// Offsets the Atan2 angle so the sprite's up axis faces the heading.
			angle -= 90f;
		}
		transform.position += direction * speed * Time.deltaTime;
		transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(0, 0, angle), Time.deltaTime * 10);
	}
	/// <summary>
	/// Nutrients are added unclamped and capped at the next step. A zero direction and a timer of
	/// length w keep the creature still for w seconds.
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
			// The first callback clears both flags, so a pairing lays one egg.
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
