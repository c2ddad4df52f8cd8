using UnityEngine;

public class Spawner : MonoBehaviour {

    public GameObject[] spawnObjects;
    public float spawnTimer;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        spawnTimer += Time.deltaTime;

        if (spawnTimer >= 0.2f)
        {
            // Resetting to zero drops any overshoot, so spawns come no faster than five per
            // second.
            spawnTimer = 0.0f;
            int spawnIndex = Random.Range(0, spawnObjects.Length);
            Instantiate(spawnObjects[spawnIndex], transform.position, Random.rotation);
        }

	}
}
