/*
 * Polls the hero and fairy axes and buttons each frame and raises the matching events. Movement
 * fires only when an axis is nonzero. Attack, special, high and low fire only in the frame the
 * button goes down, so a held button fires once per press. Fairy movement also sets the shared
 * fairyMoved flag.
 */
using UnityEngine;

public class MovementCapture : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		//Hero movement and actions
		float hero_hor = Input.GetAxis ("Hero_Horizontal");
		float hero_ver = Input.GetAxis ("Hero_Vertical");
		bool hero_atk = Input.GetButtonDown ("Hero_Attack");
		bool hero_spe = Input.GetButtonDown ("Hero_Special");

		//Fairy movement and actions
		float fairy_hor = Input.GetAxis ("Fairy_Horizontal");
		float fairy_ver = Input.GetAxis ("Fairy_Vertical");
		bool fairy_high = Input.GetButtonDown ("Fairy_High");
		bool fairy_low = Input.GetButtonDown ("Fairy_Low");

		if (hero_hor != 0 || hero_ver != 0) {
			EventListener.triggerHeroMovement (hero_hor, hero_ver);
		}
		if (hero_atk == true) {
			EventListener.triggerHeroAttack ();
		}
		if (hero_spe == true) {
			EventListener.triggerHeroSpecial ();
		}
		if (fairy_hor != 0 || fairy_ver != 0) {
			EventListener.triggerFairyMovement (fairy_hor, fairy_ver);
			PersistentStuff.fairyMoved = true;
		}
		if (fairy_low == true) {
			EventListener.triggerFairyLow ();
		}
		if (fairy_high == true) {
			EventListener.triggerFairyHigh ();
		}
	}
}
