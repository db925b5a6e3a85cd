/*
 * Destroys its own game object one second after it starts.
 */
using UnityEngine;

public class FeverBulletGlitterEffect : MonoBehaviour 
{
	// Use this for initialization
	void Start () {
		Invoke ("OnDestroyTimer", 1.0f);
	}

	void OnDestroyTimer()
	{
		Destroy (this.gameObject);
	}

}
