using UnityEngine;

/// <summary>
/// Follows the player exactly each frame, with the offset added.
/// </summary>
public class SmoothCamera2D : MonoBehaviour {
	public Transform player;
	public Vector3 offset;
	
	// Update is called once per frame
	void Update () {
		// Z comes only from the offset, not the player.
		transform.position = new Vector3 (player.position.x+offset.x, player.position.y+offset.y, offset.z);
	}
}
