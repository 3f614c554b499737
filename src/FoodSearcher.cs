using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Same life cycle as the base creature, with a longer life, an earlier mating window and a 3 unit
/// food sense.
/// </summary>
public class FoodSearcher : MonoBehaviour {
	public bool imReadyBaby;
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
	//define a probabilidade de cocô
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
		
		// Whole number from 350 to 399 seconds.
		lifeSpam = Random.Range(350, 400);
		
		//pega a lista de objetos comida
		GameObject game = GameObject.Find("GameData");
		GameData gc = game.GetComponent<GameData>();
		gc.TriopsList.Add(gameObject);//adiciona ele na lista de triops
		// Shares the GameData list, so pellet changes there are seen here directly.
		foodList = gc.SmallFoodList;//pega a lista de comida

		//define o cocô
		poopVariationMin = 30f;
		poopVariationMax = 60f;
		
		poopTime = Random.Range(poopVariationMin, poopVariationMax);
		poopCounter = Time.time;
	}
	
	void FixedUpdate () { 
		// Only reached if readiness at 250 never fired, giving a single egg without a partner.
		if (lifeSpam <= 60 && !didTheThing && ((protein + vitamin + calcium) >= 1)) {//if I'm ready to reproduce	
			didTheThing = true;
			Instantiate (triopsEgg, transform.position, transform.rotation);
			
		}
		// Readiness is checked after the solo-egg branch and both share didTheThing, so each
		// creature gets one of the two.
		if (!didTheThing && lifeSpam <= 250 && ((protein + vitamin + calcium) >= 1)) {	
			didTheThing = true;
			imReadyBaby = true;
		}
		if (lifeSpam <= 0) {//se eu estou prestes a morrer
			GameObject corpse = Instantiate (triopsDeath, transform.position, transform.rotation);//cria o corpo com a animação
			corpse.transform.localScale = transform.localScale;
			// Destroy is deferred to the end of the frame, so the lines below still use this
			// position.
			Destroy(gameObject);//e me destrói
			enabled = false;// no more physics steps before it goes
			Instantiate (efeitoPequeno, transform.position, transform.rotation);
			Instantiate (triopsLeftovers, transform.position, transform.rotation);
			//pega o gameDatacontrol
			GameObject game = GameObject.Find("GameData");
			GameData gc = game.GetComponent<GameData>();
			gc.TriopsList.Remove(gameObject);//se remove da lista do gameData
		}
		
		
		//monta as necessidades
		protein -= 0.005f * Time.deltaTime;//todas diminuem com o tempo
		vitamin -= 0.005f * Time.deltaTime;
		calcium -= 0.005f * Time.deltaTime;
		protein = Mathf.Clamp (protein, 0f, 1f);
		vitamin = Mathf.Clamp (vitamin, 0f, 1f);
		calcium = Mathf.Clamp (calcium, 0f, 1f);
		growthMod = Mathf.Clamp (growthMod, 0f, 1f);
		PH = Mathf.Clamp (PH, 0f, 1f);
		
		//decide como o PH afeta ele
		lifeSpam -= Mathf.Clamp(PH-calcium, 0f, 1f) * Time.deltaTime;//ph causa perda de vida
		//essa parte regula a perda de vida por proteina
		lifeSpam -= ((1.5f-protein) * Time.deltaTime);
		
		//decide o tamanho (técnico)
		growth = new Vector3 (vitamin * 20, vitamin * 20) * growthMod;
		// Dividing by 1000 makes size drift very slowly toward vitamin*20 scaled by growthMod.
		transform.localScale = Vector2.Lerp (transform.localScale, growth, Time.deltaTime/1000);

		//fazer cocô dependendo do intestino
		if (Time.time - poopCounter >= poopTime){
			poopTime = Random.Range(poopVariationMin, poopVariationMax);
			poopCounter = Time.time;
			GameObject.Find("GameData").GetComponent<GameData>().CreatPoop(transform.position);
		}

		
		//acha comida
		Transform maisPerto = null; //cria o primeiro alvo
		foreach (GameObject f in foodList){//checa por cada item da lista
			// Wider sense than the base creature's 1 unit, so it chases food from further away.
			if (Vector3.Distance(transform.position, f.transform.position) <= 3){ //se ele está perto o suficiente
				if (!maisPerto){//se não tem um mais perto
					maisPerto = f.transform;//ele é o mais perto
				}
				else if (Vector3.Distance(transform.position, f.transform.position) < Vector3.Distance(transform.position, maisPerto.transform.position)){//se ele está mais perto que o último mais perto
					maisPerto = f.transform;//é o mais perto
				}
			}
		}
		
		//destroca de direção se chegar a hora
		if(Time.time - changeDirectionCounter >= changeDirectionTime)
		{
			if (maisPerto){//se tem comida perto
				direction = maisPerto.transform.position-transform.position;//vai em direção a ela
				direction.Normalize();
				angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
			}
			else{//se não tem comida perto, muda a direção aleatóriamente
				// Unnormalized, so wandering speed varies with the random vector length.
				direction = new Vector2(Random.Range(-1f, 1f), Random.Range(-1f, 1f));
				angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
			}
			changeDirectionCounter = Time.time;//pega a hora
			changeDirectionTime = Random.Range(movementVariationMin, movementVariationMax);
			// Converts the math angle to a sprite that faces up.
			angle -= 90f;
		}
		transform.position += direction * speed * Time.deltaTime;//move de acordo com a speed
		transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(0, 0, angle), Time.deltaTime * 10);
	}
	/// <summary>
	/// The pellet's weight becomes a standstill of that many seconds after eating.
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
		// The first handler to run lays the egg and clears both flags, so one pair yields one egg.
		if (imReadyBaby) {
			if (other.gameObject.tag == "Triops"){//se colidir com triops
				if (other.gameObject.GetComponent<BasicTriopController>().imReadyBaby){//se eu estivesse pronto um filho
					Instantiate (triopsEgg, transform.position, transform.rotation);//criar um ovo
					imReadyBaby = false;
					other.gameObject.GetComponent<BasicTriopController>().imReadyBaby = false;
				}
			}
			if (other.gameObject.tag == "FoodSearcher"){//se colidir com o meu tipo
				if (other.gameObject.GetComponent<FoodSearcher>().imReadyBaby){//se eu estivesse pronto um filho
					Instantiate (triopsEgg, transform.position, transform.rotation);//criar um ovo
					imReadyBaby = false;
					other.gameObject.GetComponent<FoodSearcher>().imReadyBaby = false;
				}
			}
			if (other.gameObject.tag == "Golden"){//se colidir com triops
				if (other.gameObject.GetComponent<GoldenTriopController>().imReadyBaby){//se eu estivesse pronto um filho
					Instantiate (triopsEgg, transform.position, transform.rotation);//criar um ovo
					imReadyBaby = false;
					other.gameObject.GetComponent<GoldenTriopController>().imReadyBaby = false;
				}
			}
			if (other.gameObject.tag == "Male"){//se colidir com macho
				if (other.gameObject.GetComponent<MaleTriopController>().imReadyBaby){//se eu estivesse pronto um filho
					Instantiate (triopsEgg, transform.position, transform.rotation);//criar um ovo
					imReadyBaby = false;
					other.gameObject.GetComponent<MaleTriopController>().imReadyBaby = false;
				}
			}
		}
	}
}
