using UnityEngine;

public class FadeDelete : MonoBehaviour {
	public float timeToDelete;
	private float timer;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Time is scaled, so timeScale 0 holds the object. A timeToDelete of 0 or less destroys it
		// on the first Update.
		timer += Time.deltaTime;

		if(timer >= timeToDelete){
			Destroy(gameObject);
		}
	}
}
