using UnityEngine;

public class SummonEffect : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		// The effect object destroys itself 1.5 seconds after it is created.
		Invoke("OnDestroyTimer", 1.5f);
	}
	
	void OnDestroyTimer () {
		Destroy(gameObject);
	}
}
