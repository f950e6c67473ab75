/*
 * Plays the high or low clip on the fairy events and keeps a three-slot lyric buffer. Added lyrics
 * fill the slots in order, and from the second one on, the joined buffer is compared with "111". A
 * match raises the not-a-spell event, which this script handles by clearing the buffer.
 */
using UnityEngine;

public class FairySpells : MonoBehaviour {
	public AudioClip High;
	public AudioClip Low;
	private string[] lyrics;
	private int pointer;
	public int MaxMana;
	private int mana;
	// Use this for initialization
	void Awake(){
		EventListener.onFairyNotASpell += notASpell;
		EventListener.onFairyHigh += high;
		EventListener.onFairyLow += low;
	}
	void Start () {
		lyrics = new string[3];
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnDestroy(){
		EventListener.onFairyNotASpell -= notASpell;
		EventListener.onFairyHigh -= high;
		EventListener.onFairyLow -= low;
	}

	void high(){
		GetComponent<AudioSource> ().PlayOneShot (High);
	}

	void low(){
		GetComponent<AudioSource> ().PlayOneShot (Low);
	}

	void addLyric(string l){
		lyrics [pointer] = l;
		pointer++;
		if (pointer > 1) {
			checkLyrics();
		}
	}

	void resetLyrics(){
		lyrics = new string[3];
		pointer = 0;
	}

	void checkLyrics(){
		string s = string.Empty;
		// Empty slots are null and join as nothing, so two lyrics "1" give "11", and only a third
		// can complete the match.
		foreach (string k in lyrics) {
			s = s+k;
		}
		if (s.Equals("111")) {
			EventListener.triggerFairyNotASpell();
		}
	}

	void notASpell(){
		resetLyrics ();
	}

	void resetMana(){
		mana = 0;
	}

	void addMana(){
		// Mana stops growing at MaxMana.
		if (mana < MaxMana) {
			mana++;
		}
	}
}
