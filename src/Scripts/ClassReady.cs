using UnityEngine;

public class ClassReady : MonoBehaviour {
	
	public GameObject p1Readyicon;
	public GameObject p2Readyicon;
	
	private GameObject[] p1Icons;
	private GameObject[] p2Icons;
	
	private float loadTimer;
	
	private bool p1Ready;
	private bool p2Ready;
	
	private bool bothReady;
	
	void Awake(){
	}
		
	// Use this for initialization
	void Start () {
		
		// Find any Icons with the tags
		p1Icons = GameObject.FindGameObjectsWithTag("P1ClassPick");
		p2Icons = GameObject.FindGameObjectsWithTag("P2ClassPick");
		// Set Ready icons active to false at first
		p1Readyicon.SetActive(false);
		p2Readyicon.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		// Quit Game if the user press the ESC key
		if(Input.GetKeyDown(KeyCode.Escape)){
			Application.Quit();
		}
		// Switch ready statement for each player
		// Disable Class Icons.
		if(!bothReady){
			if(p1Ready){
				foreach(GameObject g in p1Icons){
					if(g.activeInHierarchy){
						g.SetActive(false);
					}
				}
				p1Readyicon.SetActive(true);			}
			if(p2Ready){
				foreach(GameObject g in p2Icons){
					if(g.activeInHierarchy){
						g.SetActive(false);
					}
				}
				p2Readyicon.SetActive(true);
			}
		}

		if(p1Ready && p2Ready){
			bothReady = true;
			loadTimer += Time.deltaTime;
			// The 1.5 s pause lets both ready icons show before build index 1 loads.
			if(loadTimer >= 1.5f){
				loadTimer = 0;
				p1Ready = false;
				p2Ready = false;
				bothReady = false;
				p1Icons = null;
				p2Icons = null;
				// Non Persistant Object;
				Application.LoadLevel(1);
			}
		}
	}

	/// <summary>
	/// Cube names set player 1 and Sphere names set player 2. Classes are 1 gather, 2 brute, 3
	/// tank, matching Calculation's playerClass. Unknown names are ignored, and a later pick
	/// overwrites an earlier one.
	/// </summary>
	public void Ready(string name){
		switch(name){
			case "gatherSphere":
			// Gather Class assigned to Player 2
				GameHandler.CHHelper.p2Class = 1;
				p2Ready = true;
				break;

			case "bruteSphere":
			// Brute Class assigned to Player 2
				GameHandler.CHHelper.p2Class = 2;
				p2Ready = true;
				break;

			case "tankSphere":
			// Tank Class assigned to Player 2
				GameHandler.CHHelper.p2Class = 3;
				p2Ready = true;
				break;
			
			case "gatherCube":
			// Gather Class assigned to Player 1
				GameHandler.CHHelper.p1Class = 1;
				p1Ready = true;
				break;

			case "bruteCube":
			// Brute Class assigned to Player 1
				GameHandler.CHHelper.p1Class = 2;
				p1Ready = true;
				break;

			case "tankCube":
			// Tank Class assigned to Player 1
				GameHandler.CHHelper.p1Class = 3;
				p1Ready = true;
				break;

			default:
				break;
		}
	}
}
