using UnityEngine;

/// <summary>
/// A pellet whose size and nutrients scale with its weight; it drifts, rots into waste, or is eaten
/// on contact.
/// </summary>
public class FoodBehavior : MonoBehaviour {
	public float weightMin;
	public float weightMax;
	float weight;
	public float proteinMin;
	public float proteinMax;
	public float vitaminMax;
	public float vitaminMin;
	public float calciumMin;
	public float calciumMax;

	float protein;
	float vitamin;
	float calcium;

	float durability;
	float timer;

	public Vector3 wind;
	public GameObject efeitoPequeno;

	// Use this for initialization
	void Start () {
		
		//define os atributos da comida
		weight = Random.Range(weightMin, weightMax); //define peso
		transform.localScale = transform.localScale*weight; //muda o tamanho
		// Heavier pellets give more, e.g. weight 2 with protein drawn as 0.1 gives 0.2.
		protein = Random.Range(proteinMin,proteinMax)*weight; //define ganho de proteina
		vitamin = Random.Range(vitaminMin,vitaminMax)*weight; //define ganho de vitamina
		calcium = Random.Range(calciumMin,calciumMax)*weight; //define ganho de calcio

		GameObject foodPointer = GameObject.Find("GameData");
		GameData foodDispenser = foodPointer.GetComponent<GameData>();
		foodDispenser.SmallFoodList.Add(gameObject);
		GameObject.Find("GameData").GetComponent<GameData>().RefreshLists();
		//put on the list

		Instantiate(efeitoPequeno, transform.position, transform.rotation);

		// Integer Random.Range, so a pellet lasts 20 to 29 seconds.
		durability = Random.Range(20,30);
		timer = Time.time;
	}
	
	void FixedUpdate () {
		// Wind is divided by weight, so heavy pellets drift slower; weight must not be zero.
		transform.position += wind * (Time.deltaTime/weight);
		if (Time.time - timer >= durability){
			GameObject foodPointer = GameObject.Find("GameData");
			GameData foodDispenser = foodPointer.GetComponent<GameData>();
			foodDispenser.SmallFoodList.Remove(gameObject);
			
			GameObject.Find("GameData").GetComponent<GameData>().CreatPoop(transform.position);
			Destroy(gameObject);
			enabled = false;// no more physics steps before it goes
		}
	}
	void OnCollisionEnter2D(Collision2D other){
		// Pellets ignore each other; any other collision consumes the pellet even if it is not a
		// creature tag.
		if (other.gameObject.tag != "SmallFood"){
			if (other.gameObject.tag == "Triops"){//se colidir com triops
				// Weight is also passed as the eater's pause time in seconds.
				other.gameObject.GetComponent<BasicTriopController>().Feed(protein,vitamin,calcium,weight);//aumenta as necessidades dele
			}
			else if (other.gameObject.tag == "FoodSearcher"){//se colidir com caçador
				other.gameObject.GetComponent<FoodSearcher>().Feed(protein,vitamin,calcium,weight);//aumenta as necessidades dele
			}
			else if (other.gameObject.tag == "Male"){//se colidir com macho
				other.gameObject.GetComponent<MaleTriopController>().Feed(protein,vitamin,calcium,weight);//aumenta as necessidades dele
			}
			else if (other.gameObject.tag == "Golden"){//se colidir com golden
				other.gameObject.GetComponent<GoldenTriopController>().Feed(protein,vitamin,calcium,weight);//aumenta as necessidades dele
			}
			else if (other.gameObject.tag == "Tadpole"){//se colidir com girino
				other.gameObject.GetComponent<Tadpole>().Feed(protein,vitamin,calcium,weight);//aumenta as necessidades dele
			}
			GameObject.Find("GameData").GetComponent<GameData>().SmallFoodList.Remove(gameObject);
			GameObject.Find("GameData").GetComponent<GameData>().RefreshLists();
			Instantiate(efeitoPequeno, transform.position, transform.rotation);
			Destroy(gameObject);
		}
	}
}
