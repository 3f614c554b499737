using UnityEngine;

/// <summary>
/// Starts the tank and prints, every 20 simulated seconds, how many of each thing live in it.
/// </summary>
public static class Program {
	static string[] tags = { "Triops", "FoodSearcher", "Male", "Golden", "Tadpole", "SmallFood", "Egg", "Poop", "Corpse" };

	public static void Main () {
		Tank.Build();
		Tank.Place(Tank.plant, 0, -2);
		foreach (GameObject kind in new GameObject[] { Tank.basic, Tank.foodSearcher, Tank.male, Tank.golden }) {
			for (int i = 0; i < 3; i++) {
				Tank.Place(kind, Random.Range(-3f, 3f), Random.Range(-3f, 3f));
			}
		}
		Tank.Place(Tank.tadpole, 1, 1);
		Tank.Place(Tank.egg, -1, 0);
		for (int i = 0; i < 12; i++) {
			Tank.Place(Tank.pellet, Random.Range(-3f, 3f), Random.Range(-3f, 3f));
		}
		for (int i = 0; i <= 20; i++) {
			if (i > 0) Engine.Run(20);
			string line = Time.time.ToString("0") + " s";
			foreach (string tag in tags) {
				line += "  " + tag + " " + GameObject.FindGameObjectsWithTag(tag).Length;
			}
			System.Console.WriteLine(line);
		}
	}
}
