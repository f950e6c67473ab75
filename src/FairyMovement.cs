/*
 * The fairy moves in two ways. Player input arrives through the fairy movement event. Each frame
 * it also pulls itself toward the hero when more than 3.5 away, using a force equal to the offset,
 * so a larger gap pulls harder.
 */
using UnityEngine;

public class FairyMovement : MonoBehaviour {
	public float maxCooldown;
	private float cooldown;
	void Awake(){
		EventListener.onFairyMovement += moveFairy;
	}
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		GameObject player = GameObject.Find("Hero");
		Vector2 movement = new Vector2(player.transform.position.x - transform.position.x, player.transform.position.y - transform.position.y);
		if (movement.magnitude > 3.5) {
			moveFairy (movement.x, movement.y);
		}
	}

	void OnDestroy(){
		EventListener.onFairyMovement -= moveFairy;
	}

	/// <summary>
	/// Snaps to one of eight angles from the force signs, counterclockwise from up: (1, 0) gives
	/// 270 and (-1, -1) gives 135. Input axes are floats, so both must be nonzero for a diagonal,
	/// and a zero pair leaves the rotation unchanged.
	/// </summary>
	void moveFairy(float horizontal, float vertical){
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
}
