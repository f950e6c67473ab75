/*
 * Remembers the last object to enter this 2D trigger and reports it through the enemy hit event
 * each time the hero attacks while the trigger is occupied.
 */
using UnityEngine;

public class AttackDetection : MonoBehaviour {
	private bool trigger;
	private GameObject enemy;
	// Use this for initialization
	void Awake(){
		EventListener.onHeroAttack += attackDetector;
	}
	void Start () {
		trigger = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnDestroy(){
		EventListener.onHeroAttack -= attackDetector;
	}

	void OnTriggerEnter2D(Collider2D col){
		trigger = true;
		enemy = col.gameObject;
		Debug.Log ("Attacking: "+col.gameObject.name);
	}

	void OnTriggerExit2D(Collider2D col){
		trigger = false;
	}

	void attackDetector(){
		// The null check covers an enemy destroyed while inside: the flag stays set, but a
		// destroyed Unity object compares equal to null.
		if (trigger && enemy != null) {
			EventListener.triggerEnemyHit (enemy);
		}
	}
}
