using UnityEngine;

/// <summary>
/// Drives the "life" animator parameter from hero life changes.
/// </summary>
public class LifeGUI : MonoBehaviour {
	private Animator anime;
	// Use this for initialization
	void Awake(){
		// Subscribes in Awake so it is listening before any Start can raise a change.
		EventListener.onHeroLifeChange += changeLife;
		anime = GetComponent<Animator> ();
	}
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnDestroy(){
		EventListener.onHeroLifeChange -= changeLife;
	}

	void changeLife(int life){
		anime.SetInteger ("life", life);
	}

}
