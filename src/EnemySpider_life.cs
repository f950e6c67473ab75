/*
 * Keeps two lives and loses one for each enemy hit event naming this object. At zero it spawns the
 * ded prefab where it stands, leaves the event and destroys itself.
 */
using UnityEngine;

public class EnemySpider_life : MonoBehaviour {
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
				Instantiate (ded, this.transform.position, Quaternion.identity);
				EventListener.onEnemyHit -= getHit;
				Destroy(this.gameObject);
			}
		}
	}
}
