/*
 * Spawns one randomly chosen prefab at this position, then removes only this component.
 */
using UnityEngine;

public class RandomNumberDiff : MonoBehaviour {
	public GameObject[] spriteNumeri;
	
	void Start () {
		Instantiate (spriteNumeri [Random.Range (0, spriteNumeri.Length)], transform.position, Quaternion.identity);
		Destroy (this);
	}
}
