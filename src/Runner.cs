using UnityEngine;

/// <summary>
/// The non-striker. He mirrors the striker: backs up as the ball is bowled, runs to the other end
/// when the striker runs, and turns back when the run is cancelled. The striker's FixedUpdate
/// drives him through RunnerUpdate.
/// </summary>
public class Runner : MonoBehaviour
{
	private static Runner _instance = null;

	public BATSMAN_STATES currentState;
	public float runAnimationspeed = 1.2f;
	public float idleAnimationSpeed = 1.0f;
	public float cancelAnimationSpeed = 1.2f;
	public float runMoveSpeed = 8.0f;
	public Transform standPosition;
	public Transform otherEndPosition;
	private Vector3 target;
	private bool atOtherEnd;

	public static Runner SharedInstance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType(typeof(Runner)) as Runner;
			}
			return _instance;
		}
	}

	/// <summary>
	/// Puts the runner back at his crease, standing.
	/// </summary>
	public void StartRunner()
	{
		atOtherEnd = false;
		if(standPosition != null)
			transform.position = standPosition.position;
		target = transform.position;
		currentState = BATSMAN_STATES.RUNNER_STAND;
	}

	public void setCurrentStateTo(BATSMAN_STATES state)
	{
		currentState = state;
		switch(state)
		{
		case BATSMAN_STATES.RUN:
		case BATSMAN_STATES.CANCEL_RUN:
			atOtherEnd = !atOtherEnd;
			target = (atOtherEnd ? otherEndPosition : standPosition).position;
			break;
		}
	}

	public void RunnerUpdate()
	{
		if(currentState == BATSMAN_STATES.RUN || currentState == BATSMAN_STATES.CANCEL_RUN || currentState == BATSMAN_STATES.CREASE_BAT)
			transform.position = Vector3.MoveTowards(transform.position, target, runMoveSpeed * Time.deltaTime);
	}
}
