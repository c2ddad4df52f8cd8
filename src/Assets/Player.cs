using UnityEngine;

/// <summary>
/// Each state pairs a shape with a number from 01 to 03.
/// </summary>
public enum PlayerState{ SPHERE_01, SPHERE_02, SPHERE_03, CUBE_01, CUBE_02, CUBE_03 };

public class Player : MonoBehaviour {

    public PlayerState playerState;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
}
