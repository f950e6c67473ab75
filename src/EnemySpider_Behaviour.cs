/*
 * While not dead, the spider pushes away from other spiders closer than 1. When the hero is within
 * 2.5, it is pushed toward the hero and fires a web projectile at it once the cooldown, which
 * grows 0.25 each frame, exceeds maxCooldown.
 */
using UnityEngine;

public class EnemySpider_Behaviour : MonoBehaviour {
	private GameObject[] spiders;
	private GameObject player;
	private float cooldown;
	public float maxCooldown;
	public Rigidbody2D web;
	public bool dead;
	void Start () {
		player = GameObject.Find ("Hero");
		dead = false;
	}
	
	void Update () {
		if (!dead) {
			spiders = GameObject.FindGameObjectsWithTag ("EnemySpider");
			foreach (GameObject spider in spiders) {
				if (spider != this.gameObject) {
					Vector2 vec = new Vector2 (spider.transform.position.x - transform.position.x, spider.transform.position.y - transform.position.y);
					if (vec.magnitude < 1) {
						moveSpider (vec.x * -1, vec.y * -1);
					}
				}
			}
			Vector2 movement = new Vector2 (player.transform.position.x - transform.position.x, player.transform.position.y - transform.position.y);
			if (movement.magnitude < 2.5) {
				moveSpider (movement.x, movement.y);
				if (cooldown > maxCooldown) {
					// The shot force is the offset to the hero scaled by 100. A hero at offset (1,
					// -2), about 2.24 away, draws a push of (1, -2) and a web force of (100,
					// -200).
					attack (movement * 100);
				}
			}
			cooldown = cooldown + 0.25f;
		}
	}

	/// <summary>
	/// Snaps the rotation to one of eight angles from the signs of the force, counted
	/// counterclockwise with the sprite pointing up. A zero force keeps the last rotation.
	/// </summary>
	void moveSpider(float horizontal, float vertical){
		GetComponent<Rigidbody2D>().AddForce(new Vector2(horizontal,vertical));
		//IMAGE IS POINTING UP
		if(horizontal > 0 && vertical > 0){
			GetComponent<Rigidbody2D>().rotation = 315;
		}else if(horizontal == 0 && vertical > 0){
			GetComponent<Rigidbody2D>().rotation = 0;
		}else if(horizontal < 0 && vertical > 0){
			GetComponent<Rigidbody2D>().rotation = 45;
		}
		if(horizontal > 0 && vertical == 0){
			GetComponent<Rigidbody2D>().rotation = 270;
		}else if(horizontal < 0 && vertical == 0){
			GetComponent<Rigidbody2D>().rotation = 90;
		}
		if(horizontal > 0 && vertical < 0){
			GetComponent<Rigidbody2D>().rotation = 225;
		}else if(horizontal == 0 && vertical < 0){
			GetComponent<Rigidbody2D>().rotation = 180;
		}else if(horizontal < 0 && vertical < 0){
			GetComponent<Rigidbody2D>().rotation = 135;
		}
	}

	void attack(Vector2 attackTo){
		Debug.Log (cooldown);
		cooldown = 0;
		// The web spawns at the first child's position, so the spider prefab needs at least one
		// child.
		Rigidbody2D spiderShot = Instantiate (web,transform.GetChild (0).position,Quaternion.identity);
		spiderShot.AddForce (attackTo);
	}
}
