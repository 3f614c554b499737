using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The tank: its water PH, the live triops and pellets, and where poop is left.
/// </summary>
public class GameData : MonoBehaviour {
	public float PH;
	public GameObject poopPrefab;
	public List<GameObject> TriopsList = new List<GameObject>();
	public List<GameObject> SmallFoodList = new List<GameObject>();

	public void CreatPoop(Vector3 position){
		Instantiate (poopPrefab, position, transform.rotation);
	}
	//tira os destruídos das listas
	public void RefreshLists(){
		TriopsList.RemoveAll(t => t == null);
		SmallFoodList.RemoveAll(f => f == null);
	}
}
