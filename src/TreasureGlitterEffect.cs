using UnityEngine;
using Generic;
using Generic.Util;

public class TreasureGlitterEffect : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// The glitter removes itself 0.3 s after it spawns.
		Invoke ("OnDestroy", 0.3f);
	}

	private	 void	OnDestroy()
	{
		Destroy (gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	}
}
