using UnityEngine;
using Xunit;

// The engine's scene is shared, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class CreatureTests {
	[Fact]
	public void CreatureRegistersDrainsAndAges () {
		GameData data = Tank.Build().GetComponent<GameData>();
		BasicTriopController triops = Tank.Place(Tank.basic, 0, 0).GetComponent<BasicTriopController>();
		Engine.Step();
		Assert.Contains(triops.gameObject, data.TriopsList);
		float life = triops.lifeSpam, protein = triops.protein;
		Engine.Run(1);
		Assert.Equal(protein - 0.005f, triops.protein, 0.0001f);
		// the tank's PH is below calcium, so only protein counts
		Assert.Equal(1.5f - protein, life - triops.lifeSpam, 0.01f);
	}

	[Fact]
	public void AcidWaterCostsLifeNeedsStayInRangeAndGoldenHungersTwiceAsFast () {
		Tank.Build();
		BasicTriopController triops = Tank.Place(Tank.basic, 0, 0).GetComponent<BasicTriopController>();
		GoldenTriopController golden = Tank.Place(Tank.golden, 10, 0).GetComponent<GoldenTriopController>();
		Engine.Step();
		triops.PH = 1;
		triops.protein = 3;
		triops.vitamin = -2;
		float life = triops.lifeSpam, goldenVitamin = golden.vitamin;
		Engine.Run(1);
		Assert.InRange(triops.protein, 0.99f, 1f);
		Assert.Equal(0f, triops.vitamin);
		// (1.5 - protein 1) + (PH 1 - calcium 0.5)
		Assert.Equal(1f, life - triops.lifeSpam, 0.02f);
		Assert.Equal(goldenVitamin - 0.01f, golden.vitamin, 0.0001f);
	}

	[Fact]
	public void CreatureHeadsForTheNearestPelletAtItsSpeed () {
		Tank.Build();
		GameObject creature = Tank.Place(Tank.basic, 0, 0);
		Tank.Place(Tank.pellet, 0.9f, 0);
		Tank.Place(Tank.pellet, 0, -0.6f);
		Engine.Step();
		Assert.Equal(0f, creature.transform.position.x);
		Assert.Equal(-creature.GetComponent<BasicTriopController>().speed * Time.deltaTime, creature.transform.position.y, 0.0001f);
	}

	[Fact]
	public void EachKindChasesFoodOnlyWithinItsSense () {
		Tank.Build();
		GameObject[] kinds = { Tank.basic, Tank.golden, Tank.foodSearcher };
		float[] senses = { 1, 2, 3 };
		GameObject[] near = new GameObject[3], far = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			near[i] = Tank.Place(kinds[i], 20 * i, 0);
			Tank.Place(Tank.pellet, 20 * i + senses[i] - 0.1f, 0);
			far[i] = Tank.Place(kinds[i], 20 * i + 10, 0);
			Tank.Place(Tank.pellet, 20 * i + 10 + senses[i] + 0.1f, 0);
		}
		Engine.Step();
		for (int i = 0; i < 3; i++) {
			Assert.Equal(0f, near[i].transform.position.y);
			Assert.NotEqual(0f, far[i].transform.position.y);
		}
	}

	[Fact]
	public void TwoReadyTriopsThatTouchMakeOneEgg () {
		Tank.Build();
		BasicTriopController female = Tank.Place(Tank.basic, 0, 0).GetComponent<BasicTriopController>();
		MaleTriopController male = Tank.Place(Tank.male, 5, 0).GetComponent<MaleTriopController>();
		Engine.Step();
		female.lifeSpam = male.lifeSpam = 200;
		Engine.Step();
		Assert.True(female.imReadyBaby && male.imReadyBaby);
		male.transform.position = female.transform.position;
		Engine.Step();
		Assert.Single(GameObject.FindGameObjectsWithTag("Egg"));
		Assert.False(female.imReadyBaby || male.imReadyBaby);
	}

	[Fact]
	public void EachKindBecomesReadyOnceAtItsAge () {
		Tank.Build();
		GameObject[] kinds = { Tank.basic, Tank.foodSearcher, Tank.golden };
		float[] ages = { 200, 250, 300 };
		dynamic[] creatures = new dynamic[3];
		for (int i = 0; i < 3; i++) creatures[i] = Tank.Place(kinds[i], 10 * i, 0).GetComponent<MonoBehaviour>();
		Engine.Step();
		for (int i = 0; i < 3; i++) creatures[i].lifeSpam = ages[i] + 1;
		Engine.Step();
		for (int i = 0; i < 3; i++) {
			Assert.False(creatures[i].imReadyBaby);
			creatures[i].lifeSpam = ages[i];
		}
		Engine.Step();
		for (int i = 0; i < 3; i++) {
			Assert.True(creatures[i].imReadyBaby);
			creatures[i].imReadyBaby = false;
			creatures[i].lifeSpam = ages[i];
		}
		Engine.Step();
		for (int i = 0; i < 3; i++) Assert.False(creatures[i].imReadyBaby);
	}

	[Fact]
	public void ReadyTriopsTouchingOneNotReadyMakesNoEgg () {
		Tank.Build();
		BasicTriopController ready = Tank.Place(Tank.basic, 0, 0).GetComponent<BasicTriopController>();
		GameObject other = Tank.Place(Tank.foodSearcher, 5, 0);
		Engine.Step();
		ready.lifeSpam = 200;
		Engine.Step();
		other.transform.position = ready.transform.position;
		Engine.Step();
		Assert.Empty(GameObject.FindGameObjectsWithTag("Egg"));
		Assert.True(ready.imReadyBaby);
	}

	[Fact]
	public void UnderfedAtReadinessLaysOneEggAloneAtSixty () {
		Tank.Build();
		BasicTriopController triops = Tank.Place(Tank.basic, 0, 0).GetComponent<BasicTriopController>();
		Engine.Step();
		triops.protein = triops.vitamin = triops.calcium = 0.2f;
		triops.lifeSpam = 200;
		Engine.Step();
		Assert.False(triops.imReadyBaby);
		triops.protein = triops.vitamin = triops.calcium = 0.5f;
		triops.lifeSpam = 60;
		Engine.Run(1);
		Assert.Single(GameObject.FindGameObjectsWithTag("Egg"));
		Assert.False(triops.imReadyBaby);
	}

	[Fact]
	public void AtLifeZeroItLeavesACorpseOfItsSizeThatGoesASecondLater () {
		GameData data = Tank.Build().GetComponent<GameData>();
		GameObject creature = Tank.Place(Tank.golden, 0, 0);
		Engine.Step();
		creature.GetComponent<GoldenTriopController>().lifeSpam = 0;
		creature.transform.localScale = new Vector3(2, 2);
		// a slow frame: the corpse and leftovers are made once all the same
		Engine.Step(2);
		Assert.True(creature == null);
		Assert.DoesNotContain(creature, data.TriopsList);
		Assert.Single(GameObject.FindGameObjectsWithTag("Corpse"));
		GameObject corpse = GameObject.Find("Corpse");
		Assert.Equal(2f, corpse.transform.localScale.x);
		Assert.NotNull(GameObject.Find("Effect"));
		Assert.Single(GameObject.FindGameObjectsWithTag("SmallFood"));
		Engine.Run(0.9f);
		Assert.True(corpse != null);
		Engine.Run(0.2f);
		Assert.True(corpse == null);
	}

	[Fact]
	public void CreaturePoopsWhereItIsEveryThirtyToSixtySeconds () {
		Tank.Build();
		Tank.Place(Tank.basic, 3, 4).GetComponent<BasicTriopController>().speed = 0;
		Engine.Run(29.9f);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Poop"));
		Engine.Run(30.2f);
		GameObject[] poop = GameObject.FindGameObjectsWithTag("Poop");
		Assert.InRange(poop.Length, 1, 2);
		Assert.Equal(4f, poop[0].transform.position.y);
	}

	[Fact]
	public void EggHatchesOneCreatureAtItsPlace () {
		Tank.Build();
		GameObject egg = Tank.Place(Tank.egg, 2, 3);
		for (int i = 0; i < 500 && egg != null; i++) Engine.Step();
		Assert.True(egg == null);
		Assert.InRange(Time.time, 6.01f, 8.03f);
		GameObject born = null;
		foreach (string tag in new string[] { "Triops", "FoodSearcher", "Male", "Golden" }) {
			foreach (GameObject go in GameObject.FindGameObjectsWithTag(tag)) {
				Assert.Null(born);
				born = go;
			}
		}
		Assert.Equal(2f, born.transform.position.x);
		Assert.Equal(3f, born.transform.position.y);
	}

	[Fact]
	public void EggsHatchTheFourKindsByRarity () {
		Tank.Build();
		for (int i = 0; i < 1000; i++) Tank.Place(Tank.egg, 10 * i, 0);
		Engine.Run(8.1f);
		Assert.InRange(GameObject.FindGameObjectsWithTag("Triops").Length, 430, 570);
		Assert.InRange(GameObject.FindGameObjectsWithTag("FoodSearcher").Length, 340, 460);
		Assert.InRange(GameObject.FindGameObjectsWithTag("Male").Length, 55, 125);
		Assert.InRange(GameObject.FindGameObjectsWithTag("Golden").Length, 1, 30);
	}
}
