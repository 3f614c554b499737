using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Waits 6 to 8 whole seconds, then hatches one of four kinds by rarity.
/// </summary>
public class Egg : MonoBehaviour {
	private float hatchTime;
	private float hatchCounter;
	public List<GameObject> triopsTypes = new List<GameObject>();
	// Use this for initialization
	void Start () {
		hatchCounter = Time.time;
		hatchTime = Random.Range(6, 9);
	}
	
	// Update is called once per frame
	void Update () {
		if (Time.time - hatchCounter >= hatchTime){//se a hora chegou
			Destroy (gameObject);//destrói
			float rnd = Random.value;//decide o nascimento
			int whichTriops;
			// Chances: index 0 50%, index 1 40%, index 2 9%, index 3 1%; triopsTypes needs at
			// least four entries.
			if (rnd >= 0.5f){
				whichTriops = 0;
			}
			else if (rnd < 0.5f && rnd >= 0.1f){
				whichTriops = 1;
			}
			else if (rnd < 0.1f && rnd >= 0.01f){
				whichTriops = 2;
			}
			else{
				whichTriops = 3;
			}
			Instantiate(triopsTypes[whichTriops], gameObject.transform.position, gameObject.transform.rotation);//faz nascer
		}
	}
}
