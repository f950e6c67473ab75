using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// On game over, reloads the active scene, which restarts the level.
/// </summary>
public class SystemEvents : MonoBehaviour {

	// Use this for initialization
	void Awake(){
		EventListener.onGameOver += gameOver;
	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnDestroy(){
		EventListener.onGameOver -= gameOver;
	}

	void gameOver(){
		Scene scene = SceneManager.GetActiveScene ();
		// Reloading builds a new set of objects. Static fields keep their values across the
		// reload.
		SceneManager.LoadScene (scene.name);
	}
}
