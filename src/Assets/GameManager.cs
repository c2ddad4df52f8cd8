/*
 * Tracks round scores for two players and respawns both from prefabs at the end of each round.
 * Start finds the current players by tag. StartNewRound takes the loser's tag, credits the other
 * player, destroys both players and creates fresh copies at their spawn points. Update logs a game
 * win at three points.
 */
using UnityEngine;

public enum CameraLocations
{
    PLAYER01,
    OVERVEIW,
    PLAYER02,
    TAPBATTLE
}

public class GameManager : MonoBehaviour {

    public int cameraPosition;

    public int playerScore01;
    public int playerScore02;

    public GameObject player1Prefab;
    public GameObject player2Prefab;

    public bool gameOver;

    public GameObject player1Spawn;
    public GameObject player2Spawn;
    
    public GameObject player1;
    public GameObject player2;

	// Use this for initialization
	void Start () {
        player1 = GameObject.FindGameObjectWithTag("Cube");
        player2 = GameObject.FindGameObjectWithTag("Sphere");
	}
	
	// Update is called once per frame
	void Update ()
    {
        // The equality test logs only at exactly three points, and it logs again on every frame
        // while the score stays there.
        if (playerScore01 == 3)
            Debug.Log("Player1 Wins Game!");
        if (playerScore02 == 3)
            Debug.Log("Player2 Wins Game!");

    }


    public void StartNewRound(string Tag)
    {
        // A "Cube" tag means player one lost, so player two scores; a tag that matches neither
        // leaves everything unchanged.
        if (Tag == "Cube")
        {
            playerScore02 += 1;
            Destroy(player1);
            Destroy(player2);
            Debug.Log("Player2 Wins Round!");
            player1 = (GameObject)Instantiate(player1Prefab, player1Spawn.transform.position, player1Spawn.transform.rotation);
            player2 = (GameObject)Instantiate(player2Prefab, player2Spawn.transform.position, player2Spawn.transform.rotation);

        }
        if (Tag == "Sphere")
        {
            playerScore01 += 1;
            Destroy(player1);
            Destroy(player2);
            Debug.Log("Player1 Wins Round!");
            player1 = (GameObject)Instantiate(player1Prefab, player1Spawn.transform.position, player1Spawn.transform.rotation);
            player2 = (GameObject)Instantiate(player2Prefab, player2Spawn.transform.position, player2Spawn.transform.rotation);
        }
    }

}
