/*
 * Remembers the last object to enter this trigger and reports it through the bullet hit event
 * whenever any cristal raises its attack event; the hero's life script checks that object against
 * the hero.
 */
using UnityEngine;

public class CristalAttackDetection : MonoBehaviour {
	private bool trigger;
	private GameObject hero;
	// Use this for initialization
	void Awake(){
		EventListener.onCristalAttack += attackDetector;
	}
	void Start () {
		trigger = false;
	}

	// Update is called once per frame
	void Update () {
	}

	void OnDestroy(){
		EventListener.onCristalAttack -= attackDetector;
	}

	void OnTriggerEnter2D(Collider2D col){
		trigger = true;
		hero = col.gameObject;
	}

	void OnTriggerExit2D(Collider2D col){
		trigger = false;
	}

	void attackDetector(){
		if (trigger) {
			EventListener.triggerBulletHit (hero);
		}
	}
}
