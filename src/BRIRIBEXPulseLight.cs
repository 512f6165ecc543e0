using UnityEngine;

public class BRIRIBEXPulseLight : MonoBehaviour
{
	public float minRange = 4;
	public float maxRange = 6;
	public float speed = 1;
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Real time keeps it pulsing while paused; 4 to 6 at speed 1 repeats every 4 seconds.
		light.range = minRange +  Mathf.PingPong(Time.realtimeSinceStartup*speed, (maxRange - minRange));
	}
}
