using UnityEngine;

/// <summary>
/// A tadpole: pellets that touch it add to its protein, vitamin and calcium.
/// </summary>
public class Tadpole : MonoBehaviour {
	public float protein;
	public float vitamin;
	public float calcium;

	public void Feed(float p, float v, float c, float w){
		protein += p;
		vitamin += v;
		calcium += c;
	}
}
