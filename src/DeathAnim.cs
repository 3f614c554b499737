using UnityEngine;

/// <summary>
/// Plays a corpse for one second and then removes it.
/// </summary>
public class DeathAnim : MonoBehaviour {
	private float time;
	// Use this for initialization
	void Start () {
		time = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		if (Time.time - time >= 1){
			Destroy (gameObject);
		}
	}
}
