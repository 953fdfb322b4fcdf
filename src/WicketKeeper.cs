using UnityEngine;
using System.Collections;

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

	public void setCurrentStateTo(WICKET_KEEPER_STATES state)
	{
		currentState = state;
		switch(state)
		{
		case WICKET_KEEPER_STATES.IDLE:
			_currentState = new CurrentState(idle);
			runFlag = false;
			break;
		case WICKET_KEEPER_STATES.GET_READY:
			_currentState = new CurrentState(getReady);
			break;
		case WICKET_KEEPER_STATES.APPEAL:
			_currentState = new CurrentState(appeal);
			break;
		case WICKET_KEEPER_STATES.STUMPING:
			_currentState = new CurrentState(stumping);
			StartCoroutine(stumpingDecision());
			break;
		}
	}

	void Update()
	{
		if(_currentState != null && GameStates.currentState == GAME_STATE.INGAME)
			_currentState();
	}

	public void idle()
	{
	}

	/// <summary>
	/// A throw that reaches the gloves while the batsman is short of his crease runs him out.
	/// </summary>
	public void getReady()
	{
		if(runFlag && BallScript.SharedInstance.isBallAtWicketKeeper && BallScript.SharedInstance.throwBallOnStump && !BatsmanScript.SharedInstance.insideCrease)
			setCurrentStateTo(WICKET_KEEPER_STATES.STUMPING);
	}

	public void appeal()
	{
	}

	public void stumping()
	{
	}

	IEnumerator stumpingDecision()
	{
		yield return new WaitForSeconds(0.5f);
		BatsmanScript.SharedInstance.BatsmanObject.outStatus = "Run out";
		Umpire.SharedInstance.setUmpireDecisionTo(UMPIRE_DECISION.OUT);
		setCurrentStateTo(WICKET_KEEPER_STATES.APPEAL);
	}
}
