/*
 * Each frame, glides this object toward a camera position and turns it to face a target chosen by
 * the cameralocation enum. The main camera is also set to the same turned rotation.
 */
using UnityEngine;

public class CameraLerp : MonoBehaviour {
	
	public CameraLocations cameralocation;
	
	private float cutSceneTimer;
	
	/// <summary>
	/// Each enum case uses the same index in both arrays, 0 to 3.
	/// </summary>
	public GameObject[] CameraPositions = new GameObject[4];
	public GameObject[] CameraTargets = new GameObject[4];
	
	// Update is called once per frame
	void Update () {
	switch(cameralocation){
		case CameraLocations.PLAYER01 : CeniCamera(CameraPositions[0],CameraTargets[0],5f);
			break;
		case CameraLocations.OVERVEIW : CeniCamera(CameraPositions[1],CameraTargets[1],5f);
			break;
		case CameraLocations.PLAYER02 : CeniCamera(CameraPositions[2],CameraTargets[2],5f);
			break;
		case CameraLocations.TAPBATTLE : CeniCamera(CameraPositions[3],CameraTargets[3],5f);
			break;
		default : Debug.Log("Warning, " +this.ToString() + "has overflowed its switch statement!");
			break;
		}
	}
	
	
	bool CeniCamera(GameObject SendCameraTo, GameObject CameraLookAt, float howlong){
		// The timer builds up across frames and goes back to zero each time it reaches howlong,
		// returning true on that frame.
		this.cutSceneTimer += Time.deltaTime;
		// Lerping by deltaTime*2 each frame covers a share of the remaining gap, so motion eases
		// out rather than arriving at a fixed time.
		gameObject.transform.position = Vector3.Lerp(gameObject.transform.position, SendCameraTo.transform.position,Time.deltaTime * 2f);				
		transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(CameraLookAt.transform.position - gameObject.transform.position), Time.deltaTime * 3f);
		GameObject.FindGameObjectWithTag ("MainCamera").transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(CameraLookAt.transform.position - gameObject.transform.position), Time.deltaTime * 3f);

		if(cutSceneTimer >= howlong){
			cutSceneTimer = 0;
			return true;
		}
		return false;
		
	}
}
