using UnityEngine;

public class SwipeTrail : MonoBehaviour {

	public Vector3 endPos;
	public bool showTrailEffect;
	public Camera TrailCamera;
	public Transform swipeParticle;
	public Transform swipeMovingObject;
	private static SwipeTrail _instance = null;
	public static SwipeTrail SharedInstance{
		get{
			if(_instance == null){
				_instance = FindObjectOfType(typeof(SwipeTrail)) as SwipeTrail;
			}
			
			return _instance;
		}
	}
	
	void Update () {

		// Moves the trail object toward endPos each frame by a share of the remaining distance, so
		// it slows as it nears.
		if(!showTrailEffect || swipeMovingObject == null) 
			return;
		swipeMovingObject.position = Vector3.Lerp(swipeMovingObject.position , endPos , Time.deltaTime * 5.0f);
		// Lerp never quite arrives, so the trail stops once within 1.2 units; TrailRenderer time 0
		// clears the trail before the object goes 0.8 s later.
		if(Vector3.Distance(swipeMovingObject.position , endPos) <= 1.2f)
		{
			showTrailEffect = false;
			swipeMovingObject.transform.GetComponent<TrailRenderer>().time = 0;
			Destroy(swipeMovingObject.gameObject, 0.8f);
		}
	}

	public void setSwipeTrailEffect(Vector2 StartPos , Vector2 EndPos , bool showFlag) {
		
		// A new trail starts only when none is in flight; a swipe during one just changes
		// showTrailEffect.
		if(Application.isEditor  && swipeMovingObject == null)
		{
			swipeMovingObject = Instantiate(swipeParticle);
			Vector3 StartPos3 = TrailCamera.WorldToScreenPoint(StartPos);
			// Screen points get the depth of the start point as the camera sees it, so both ends
			// lie in one plane.
			swipeMovingObject.position = TrailCamera.ScreenToWorldPoint(new Vector3(StartPos.x,StartPos.y,StartPos3.z));
			endPos = TrailCamera.ScreenToWorldPoint(new Vector3(EndPos.x,EndPos.y, StartPos3.z));
		}
		else if(swipeMovingObject == null)
		{
			swipeMovingObject = Instantiate(swipeParticle);
			Vector3 StartPos3 = TrailCamera.WorldToScreenPoint(StartPos);
			swipeMovingObject.position = TrailCamera.ScreenToWorldPoint(new Vector3(StartPos.x,StartPos.y,StartPos3.z));
			endPos = TrailCamera.ScreenToWorldPoint(new Vector3(EndPos.x,EndPos.y, StartPos3.z));
		}

		showTrailEffect = showFlag;
	}
}
