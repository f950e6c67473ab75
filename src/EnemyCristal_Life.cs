/*
 * Counts hits from the shared enemy hit event. Every enemy life script hears each hit, so only
 * calls naming this object count, and the second such hit spawns the ded prefab and destroys the
 * cristal.
 */
using UnityEngine;

public class EnemyCristal_Life : MonoBehaviour {
	private int life;
	public Transform ded;
	// Use this for initialization
		void Awake(){
		EventListener.onEnemyHit += getHit;
	}
	void Start () {
		life = 2;
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnDestroy(){
		EventListener.onEnemyHit -= getHit;
	}

	void getHit(GameObject go){
		Debug.Log (name);
		if (go == this.gameObject) {
			life--;
			if (life <= 0) {
				EventListener.onEnemyHit -= getHit;
				Instantiate (ded, this.transform.position, Quaternion.identity);
				Destroy (this.gameObject);
			}
		}
	}
}
