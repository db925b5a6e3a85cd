using UnityEngine;

/// <summary>
/// Its Play method does nothing, so calling it shows no effect.
/// </summary>
public class SparkEffect : MonoBehaviour {
	public GameObject prefab1;
	public GameObject prefab2;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Play() {
	}
}
