using UnityEngine;

/// <summary>
/// The wicket keeper: gets ready as the batsman takes his stance, appeals for a bowled ball, and
/// breaks the stumps when a throw reaches him while the batsman is out of his crease.
/// </summary>
public class WicketKeeper : MonoBehaviour
{
	private static WicketKeeper _instance = null;

	public delegate void CurrentState();
	public CurrentState _currentState;
	public WICKET_KEEPER_STATES currentState;
	public bool runFlag;
	public bool stumpRightSide;
	private float stumpingTime;

	public static WicketKeeper SharedInstance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType(typeof(WicketKeeper)) as WicketKeeper;
			}
			return _instance;
		}
	}

	/// <summary>
	/// Standing and appealing need no work each frame, so they have no state method.
	/// </summary>
	public void setCurrentStateTo(WICKET_KEEPER_STATES state)
	{
		currentState = state;
		switch(state)
		{
		case WICKET_KEEPER_STATES.IDLE:
			_currentState = null;
			runFlag = false;
			break;
		case WICKET_KEEPER_STATES.GET_READY:
			_currentState = new CurrentState(getReady);
			break;
		case WICKET_KEEPER_STATES.APPEAL:
			_currentState = null;
			break;
		case WICKET_KEEPER_STATES.STUMPING:
			_currentState = new CurrentState(stumping);
			stumpingTime = Time.time;
			break;
		}
	}

	void Update()
	{
		if(_currentState != null && GameStates.currentState == GAME_STATE.INGAME)
			_currentState();
	}

	/// <summary>
	/// A throw that reaches the gloves while the batsman is short of his crease runs him out.
	/// </summary>
	public void getReady()
	{
		if(runFlag && BallScript.SharedInstance.isBallAtWicketKeeper && BallScript.SharedInstance.throwBallOnStump && !BatsmanScript.SharedInstance.insideCrease)
			setCurrentStateTo(WICKET_KEEPER_STATES.STUMPING);
	}

	/// <summary>
	/// The stumps are broken half a second after the ball is taken, and the umpire gives him out.
	/// </summary>
	public void stumping()
	{
		if(Time.time - stumpingTime < 0.5f)
			return;
		BatsmanScript.SharedInstance.BatsmanObject.outStatus = "Run out";
		Umpire.SharedInstance.setUmpireDecisionTo(UMPIRE_DECISION.OUT);
		setCurrentStateTo(WICKET_KEEPER_STATES.APPEAL);
	}
}
