using UnityEngine;

/// <summary>
/// Hero health: a bullet hit on this object costs one life, and reaching zero raises game over.
/// </summary>
public class HeroLife : MonoBehaviour {
	public int maxLife;
	private int life;
	private Animator anime;
	void Awake(){
		EventListener.onBulletHit += hit;
	}
	// Use this for initialization
	void Start () {
		life = maxLife;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	// Unsubscribes when the reload destroys this hero, so the static event no longer calls it.
	void OnDestroy(){
		EventListener.onBulletHit -= hit;
	}

	void hit(GameObject go){
		// Bullet hits arrive for any object, so only hits on the hero count.
		if (go == this.gameObject) {
			life--;
			if(life < 1){
				EventListener.triggerGameOver ();
			}
			Debug.Log (life);
		}
		// Sits outside the check, so the GUI refreshes even when another object was hit.
		EventListener.triggerHeroLifeChange (life);
	}
}
