using UnityEngine;

public class CamDebug : MonoBehaviour {

    //A Point to be viewed
    public GameObject LookPoint;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        //Try / Catch prevents errors when Look Point has no meaning.
        try
        {
            //Drawing a line in the directional path of the Camera
            Debug.DrawLine(gameObject.transform.position, LookPoint.transform.position, gameObject.renderer.material.color);
        }
        catch
        {
            // This logs every frame while LookPoint or this object's renderer is missing.
            Debug.Log("Please select an option for the Camera Look Point");
        }        
	}
}
