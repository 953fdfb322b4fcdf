using UnityEngine;

public class ThrowBall : MonoBehaviour {

	public Transform target;
	public GameObject ballToThrow;
	public Transform player;
	public float speed = 1;
	public float trajectoryHeight = 10;

	bool ballThrown;

	Vector3 startPos = Vector3.zero;
	private GameObject ball;
	private float lerpPos;


	void Update () {
		throwBall ();

	}

	void throwBall()
	{
		LobTrajectory (ballToThrow.transform, target);
	}

	/// <summary>
	/// Aims 15 degrees above the line to the player, kept within 10..85; fires once per ballThrown
	/// reset.
	/// </summary>
	void ballThrow()
	{
		

		if (!ballThrown) {
			ball = ballToThrow;
			
			float elevationAngle = ElevationAngle(player);
			
			float angle = elevationAngle + 15.0f;
			angle =  Mathf.Clamp(angle, 10, 85);
			
			ball.GetComponent<Rigidbody>().velocity = BallisticVel(player , angle);

			ballThrown  = true;
		}
	}

	Vector3 BallisticVel(Transform target , float angle)
	{
		Vector3 dir = target.position - ball.transform.position;
		float height = dir.y;
		dir.y = 0;
		float dist = dir.magnitude;
		float a = angle * Mathf.Deg2Rad;
		dir.y = dist * Mathf.Tan(a);
		// Adds the height gap to range so the flat-ground formula reaches a raised or lowered
		// target.
		dist += height / Mathf.Tan(a);
		
		
		// Flat-ground range formula R = v²·sin(2a)/g solved for v; gives NaN if dist goes
		// negative.
		float velocity = Mathf.Sqrt(dist * Physics.gravity.magnitude / Mathf.Sin(2 * a));
		return velocity * dir.normalized;
	}

	float ElevationAngle( Transform target )
	{
		Vector3 direction = target.position - ball.transform.position;	
		
		Vector3 flatDirection = new Vector3(direction.x,0,direction.z);
		
		float elevationAngle = Vector3.Angle(direction,flatDirection);

		
		if( direction.y < 0 )
			elevationAngle = -elevationAngle;
		
		return elevationAngle;
	}

	/// <summary>
	/// Runs each frame; lerpPos moves 0 to 1 at speed per second, so speed 1 lands after one
	/// second.
	/// </summary>
	public void LobTrajectory(Transform objectTrans , Transform target ){
		
		Quaternion endRot = Quaternion.LookRotation (objectTrans.position - transform.position);
		transform.rotation = Quaternion.Slerp(transform.rotation , endRot , Time.deltaTime * 4 );
		
		// Vector3.zero marks an unset start, so an object starting at the world origin is re-read
		// each frame.
		if (startPos == Vector3.zero)
			startPos = objectTrans.position; 
		
		lerpPos = Mathf.Clamp(lerpPos + Time.deltaTime * speed, 0, 1);
		objectTrans.position = Vector3.Lerp (startPos, target.position, lerpPos);
		// Sine adds a hump: zero at both ends, trajectoryHeight at halfway.
		objectTrans.position = new Vector3 (objectTrans.position.x, 
		                                    objectTrans.position.y + trajectoryHeight * Mathf.Sin(lerpPos * Mathf.PI), 
		                                    objectTrans.position.z);
	}
}
