using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Does the host's part, as Unity's scene and inspector would: makes the prefabs with their fields
/// and the live GameData.
/// </summary>
public static class Tank {
	//art placeholders
	public static GameObject effect, poop, dirt;
	public static GameObject pellet, corpse, egg, plant, tadpole;
	public static GameObject basic, foodSearcher, male, golden;

	public static GameObject Build () {
		Engine.Reset();
		effect = new GameObject("Effect");
		poop = Prefab("Poop", "Poop");
		dirt = Prefab("Dirt", "Dirt");

		pellet = Prefab("Pellet", "SmallFood");
		pellet.transform.localScale = new Vector3(0.3f, 0.3f);
		pellet.AddComponent<CircleCollider2D>();
		FoodBehavior food = pellet.AddComponent<FoodBehavior>();
		food.weightMin = 0.5f;
		food.weightMax = 1.5f;
		food.proteinMin = food.vitaminMin = food.calciumMin = 0.05f;
		food.proteinMax = food.vitaminMax = food.calciumMax = 0.15f;
		food.wind = new Vector3(0.05f, 0);
		food.efeitoPequeno = effect;

		corpse = Prefab("Corpse", "Corpse");
		corpse.AddComponent<DeathAnim>();
		egg = Prefab("Egg", "Egg");

		basic = Creature<BasicTriopController>("Triops", 1f);
		foodSearcher = Creature<FoodSearcher>("FoodSearcher", 1.2f);
		male = Creature<MaleTriopController>("Male", 1f);
		golden = Creature<GoldenTriopController>("Golden", 0.8f);
		egg.AddComponent<Egg>().triopsTypes = new List<GameObject> { basic, foodSearcher, male, golden };

		tadpole = Prefab("Tadpole", "Tadpole");
		tadpole.transform.localScale = new Vector3(0.4f, 0.4f);
		tadpole.AddComponent<CircleCollider2D>();
		tadpole.AddComponent<Tadpole>();

		plant = Prefab("Plant", "Plant");
		FoodPlant foodPlant = plant.AddComponent<FoodPlant>();
		foodPlant.leftovers1 = foodPlant.leftovers2 = pellet;
		foodPlant.dirty = dirt;

		GameObject game = new GameObject("GameData");
		GameData data = game.AddComponent<GameData>();
		data.PH = 0.3f;
		data.poopPrefab = poop;
		return Place(game, 0, 0);
	}

	public static GameObject Place (GameObject prefab, float x, float y) {
		return Object.Instantiate(prefab, new Vector3(x, y), Quaternion.Euler(0, 0, 0));
	}

	static GameObject Prefab (string name, string tag) {
		GameObject go = new GameObject(name);
		go.tag = tag;
		return go;
	}

	// The four kinds share their fields but no base class, so they are set by name.
	static GameObject Creature<T> (string name, float speed) where T : Component, new() {
		GameObject go = Prefab(name, name);
		go.transform.localScale = new Vector3(0.3f, 0.3f);
		go.AddComponent<CircleCollider2D>();
		dynamic triops = go.AddComponent<T>();
		triops.speed = speed;
		triops.movementVariationMin = 1f;
		triops.movementVariationMax = 3f;
		triops.PH = 0.3f;
		triops.efeitoPequeno = effect;
		triops.triopsLeftovers = pellet;
		triops.triopsEgg = egg;
		triops.triopsDeath = corpse;
		return go;
	}
}
