using UnityEngine;
using Xunit;

public class FoodTests {
	[Fact]
	public void TouchingPelletFeedsAndHoldsTheEaterAndLeaves () {
		GameData data = Tank.Build().GetComponent<GameData>();
		FoodBehavior food = Tank.pellet.GetComponent<FoodBehavior>();
		food.weightMin = food.weightMax = 2;
		food.proteinMin = food.proteinMax = 0.1f;
		GameObject creature = Tank.Place(Tank.basic, 0, 0);
		GameObject pellet = Tank.Place(Tank.pellet, 0, 0);
		Tadpole tadpole = Tank.Place(Tank.tadpole, 10, 0).GetComponent<Tadpole>();
		Tank.Place(Tank.pellet, 10, 0);
		Engine.Step();
		Assert.Equal(0.5f - 0.0001f + 0.2f, creature.GetComponent<BasicTriopController>().protein, 0.00001f);
		Assert.Equal(0.2f, tadpole.protein, 0.00001f);
		Assert.Empty(data.SmallFoodList);
		Assert.True(pellet == null);
		// it stands still for the pellet's weight in seconds
		Engine.Run(1.9f);
		Assert.Equal(0f, creature.transform.position.x);
		Engine.Run(0.2f);
		Assert.NotEqual(0f, creature.transform.position.x);
	}

	[Fact]
	public void PelletTouchingPelletStays () {
		GameData data = Tank.Build().GetComponent<GameData>();
		Tank.Place(Tank.pellet, 0, 0);
		Tank.Place(Tank.pellet, 0, 0);
		Engine.Step();
		Assert.Equal(2, data.SmallFoodList.Count);
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("SmallFood").Length);
	}

	[Fact]
	public void PelletScalesDriftsAndRotsIntoPoop () {
		GameData data = Tank.Build().GetComponent<GameData>();
		FoodBehavior food = Tank.pellet.GetComponent<FoodBehavior>();
		food.weightMin = food.weightMax = 2;
		GameObject pellet = Tank.Place(Tank.pellet, 0, 0);
		Engine.Step();
		Assert.Contains(pellet, data.SmallFoodList);
		Assert.Equal(Tank.pellet.transform.localScale.x * 2, pellet.transform.localScale.x, 0.0001f);
		Engine.Run(0.98f);
		Assert.Equal(food.wind.x / 2, pellet.transform.position.x, 0.0001f);
		Engine.Run(18.9f);
		Assert.True(pellet != null);
		// slow frames of two physics steps, the first of them on each whole second: one poop all the same
		Engine.Step();
		for (int i = 0; i < 230; i++) Engine.Step(2);
		Assert.True(pellet == null);
		Assert.Empty(data.SmallFoodList);
		Assert.Single(GameObject.FindGameObjectsWithTag("Poop"));
	}

	[Fact]
	public void PlantDropsTwoPelletsAndScattersAtItsEnd () {
		GameData data = Tank.Build().GetComponent<GameData>();
		GameObject plant = Tank.Place(Tank.plant, 0, 0);
		Engine.Run(29.9f);
		Assert.Empty(GameObject.FindGameObjectsWithTag("SmallFood"));
		// the first two may have rotted into poop already
		Engine.Run(29.2f);
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("SmallFood").Length + GameObject.FindGameObjectsWithTag("Poop").Length);
		data.PH = 1;
		int before = 0;
		for (int i = 0; i < 25000 && plant != null; i++) {
			before = GameObject.FindGameObjectsWithTag("SmallFood").Length + GameObject.FindGameObjectsWithTag("Poop").Length;
			Engine.Step();
		}
		Assert.True(plant == null);
		Assert.True(GameObject.FindGameObjectsWithTag("SmallFood").Length + GameObject.FindGameObjectsWithTag("Poop").Length - before >= 3);
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("Dirt").Length);
	}

	[Fact]
	public void LowerPHGrowsThePlantFasterTowardTripleSizeAndZeroNeverAgesIt () {
		GameData data = Tank.Build().GetComponent<GameData>();
		GameObject plant = Tank.Place(Tank.plant, 0, 0);
		float size = plant.transform.localScale.x;
		data.PH = 1;
		Engine.Run(10);
		Assert.Equal(size, plant.transform.localScale.x);
		data.PH = 0.5f;
		Engine.Run(10);
		float half = plant.transform.localScale.x - size;
		data.PH = 0;
		Engine.Run(10);
		Assert.True(plant.transform.localScale.x - size - half > half);
		Engine.Run(2000);
		Assert.True(plant != null);
		Assert.Equal(size * 3, plant.transform.localScale.x, 0.01f);
	}
}
