using UnityEngine;

/// <summary>
/// A fielder. The one nearest the ball chases it, or the bowler when none is sent; a ball he
/// reaches before it lands is a catch, otherwise he throws it back to the keeper, at the stumps
/// when the batsmen are running.
/// </summary>
public class Fielder : MonoBehaviour
{
	public static bool fieldingActivated;
	public static bool MoveBowlerTowardBall;

	public FIELDER_STATES currentState;
	// The bowler's fielder self, who goes after a ball that no fielder is sent to.
	public bool isBowler;
	public float runSpeed = 9f;
	public float reach = 2f;

	public void setCurrentStateTo(FIELDER_STATES state)
	{
		currentState = state;
	}

	void FixedUpdate()
	{
		if(isBowler && MoveBowlerTowardBall)
			currentState = FIELDER_STATES.MOVE_TOWARDS_BALL;
		if(currentState != FIELDER_STATES.MOVE_TOWARDS_BALL || GameStates.currentState != GAME_STATE.INGAME)
			return;
		BallScript ball = BallScript.SharedInstance;
		if(!(fieldingActivated || isBowler && MoveBowlerTowardBall) || ball.isBallAtWicketKeeper || ball.isBallThrownAtWeeketKeeper || ball.isHitToBoundaryLine)
		{
			currentState = FIELDER_STATES.IDLE;
			return;
		}
		Vector3 ballPos = ball.transform.position;
		Vector3 goal = new Vector3(ballPos.x, transform.position.y, ballPos.z);
		transform.position = Vector3.MoveTowards(transform.position, goal, runSpeed * Time.deltaTime);
		if(Vector3.Distance(transform.position, goal) <= reach && ballPos.y <= 3f)
			collectBall(ball);
	}

	void collectBall(BallScript ball)
	{
		fieldingActivated = false;
		MoveBowlerTowardBall = false;
		ball.setBallVelocitToZero();
		ball.GetComponent<Rigidbody>().isKinematic = true;
		if(ball.isHitToBat && !ball.isBallGrounded)
		{
			currentState = FIELDER_STATES.CATCH_MID;
			BatsmanScript.SharedInstance.BatsmanObject.outStatus = "Caught";
			Umpire.SharedInstance.setUmpireDecisionTo(UMPIRE_DECISION.OUT);
			return;
		}
		currentState = FIELDER_STATES.PICK_AND_THROW_TOWARD_WICKET_KEEPER;
		ball.throwBallOnStump = !BatsmanScript.SharedInstance.insideCrease;
		// A throw from far out flies higher and for longer.
		float dist = Vector3.Distance(transform.position, ball.WicketKeeperGlovesPosition.position);
		ball.setNearLobTrajectoryVariables(Mathf.Clamp(20f / dist, 0.5f, 2f), Mathf.Clamp(dist / 8f, 1f, 10f));
		ball.isBallThrownAtWeeketKeeper = true;
	}
}
