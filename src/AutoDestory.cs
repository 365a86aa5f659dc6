using UnityEngine;

public class AutoDestory:MonoBehaviour {
	public float delayTime = 2;
	// Use this for initialization
	void Start () {
		// Removes the whole object delayTime seconds after Start.
		Destroy(gameObject,delayTime);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
