/*
 * Fades the light from color0 to color1 and back, taking one duration each way. With duration 1,
 * at time 1.5 the color sits halfway.
 */
using UnityEngine;

public class LightColoring : MonoBehaviour {
	public Light lt;
	public float duration = 1.0f;
	public Color color0 = Color.red;
	public Color color1 = Color.blue;
	
	void Start () {
		lt = GetComponent<Light>();
	}
	
	void Update () {
		float t = Mathf.PingPong(Time.time, duration) / duration;
		lt.color = Color.Lerp(color0, color1, t);
	}
}
