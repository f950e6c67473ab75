using UnityEngine;

/// <summary>
/// Spawns the prefab at this position every 3001 frames, with the first spawn on the third frame.
/// </summary>
public class Instantiator : MonoBehaviour {

	public Transform prefab;
	private Vector3 InstaPosition;
	private int cooldown;
	void Start () {
		// Spawns use this object's x and y, with z fixed at 0.5.
		InstaPosition = new Vector3 (transform.position.x, transform.position.y, 0.5f);
		// Starting at 2999 brings the first spawn almost at once. The count first exceeds 3000 on the
		// third Update.
		cooldown = 2999;
	}
	
	// Update is called once per frame
	void Update () {
		if (cooldown > 3000) { 
			Instantiate (prefab, InstaPosition, Quaternion.identity);
			cooldown = 0;
		}
		cooldown++;
	}
}
