/*
 * Each frame the cristal pushes away from other cristals closer than 0.5. When the hero is within
 * 3, it is pushed toward the hero and attacks once its cooldown exceeds maxCooldown. An attack
 * resets the cooldown, sets animation mode 1 and raises the cristal attack event.
 */
using UnityEngine;

public class EnemyCristal_Behaviour : MonoBehaviour {
	private GameObject[] cristals;
	private GameObject player;
	private float cooldown;
	public float maxCooldown;
	private Animator anime;
	void Start () {
		player = GameObject.Find ("Hero");
		anime = GetComponent<Animator> ();
	}
	
	void Update () {
		anime.SetInteger ("mode", 0);
		cristals = GameObject.FindGameObjectsWithTag ("EnemyCristal");
		foreach (GameObject cristal in cristals) {
			if (cristal != this.gameObject) {
				Vector2 vec = new Vector2 (cristal.transform.position.x - transform.position.x, cristal.transform.position.y - transform.position.y);
				if (vec.magnitude < 0.5) {
					moveCristal (vec.x * -1, vec.y * -1);
				}
			}
		}
		Vector2 movement = new Vector2 (player.transform.position.x - transform.position.x, player.transform.position.y - transform.position.y);
		if (movement.magnitude < 3) {
			moveCristal (movement.x, movement.y);
			if (cooldown > maxCooldown) {
				attack();
			}
		}
		// The cooldown grows 0.25 per frame whether or not the hero is near. With maxCooldown 5 it
		// must reach 5.25, which is 21 frames after the last attack.
		cooldown = cooldown + 0.25f;
	}

	void moveCristal(float horizontal, float vertical){
		GetComponent<Rigidbody2D>().AddForce(new Vector2(horizontal,vertical));
		// Turns the body so its up direction lies along the applied force, taken as the signed
		// angle from up.
		GetComponent<Rigidbody2D>().rotation = Vector2.SignedAngle(Vector2.up, new Vector2(horizontal, vertical));
	}

	void attack(){
		cooldown = 0;
		anime.SetInteger ("mode", 1);
		EventListener.triggerCristalAttack ();
	}
}
