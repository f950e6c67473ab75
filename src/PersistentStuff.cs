using UnityEngine;

/// <summary>
/// Static state shared across scripts.
/// </summary>
public class PersistentStuff : MonoBehaviour {
	public static bool[] knownLyrics;
	public static bool fairyMoved;
	// Use this for initialization
	void Start () {
		// Eight flags, reset when this component starts.
		knownLyrics = new bool[8];
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
