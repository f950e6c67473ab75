/*
 * Drives the hero from the movement, attack and special events. Movement pushes the rigidbody with
 * the input force and turns it to one of eight facings. Animation mode is set to 1 for moving and
 * 2 for attacking, and Update sets it back to 0 each frame.
 */
using UnityEngine;

public class HeroMovement : MonoBehaviour {
	public float maxVelocity;
	public float torque;
	private Animator anim;
	void Awake(){
		EventListener.onHeroMovement += moveHero;
		EventListener.onHeroAttack += attack;
		EventListener.onHeroSpecial += special;
	}
	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update () {
		// Because mode is cleared every frame, 1 and 2 come only from frames in which an event
		// sets them.
		anim.SetInteger ("mode", 0);
	}

	void OnDestroy(){
		EventListener.onHeroMovement -= moveHero;
		EventListener.onHeroAttack -= attack;
		EventListener.onHeroSpecial -= special;
	}
	
	void moveHero(float horizontal, float vertical){
		GetComponent<Rigidbody2D>().AddForce(new Vector2(horizontal,vertical));
		anim.SetInteger ("mode", 1);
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
	void attack(){
		anim.SetInteger ("mode", 2);
	}

	void special(){

	}
}
