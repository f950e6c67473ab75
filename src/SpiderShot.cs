using UnityEngine;

/// <summary>
/// Web projectile that expires after "lifetime" frames or on its first trigger contact.
/// </summary>
public class SpiderShot : MonoBehaviour {
	public int lifetime;
	private int counter;
	// Use this for initialization
	void Start () {
		counter = 0;
	}
	
	// Update is called once per frame
	void Update () {
		counter++;
		if (counter > lifetime) {
			Debug.Log ("Lifetime Reached");
			Destroy (this.gameObject);
		}
	}

	void OnTriggerEnter2D(Collider2D col){
		Debug.Log ("SpiderShot HIT!: "+col.gameObject.name);
		// Reports a hit on whatever it touches. HeroLife ignores any object other than its own.
		EventListener.triggerBulletHit (col.gameObject);
		Destroy (this.gameObject);
	}
}
