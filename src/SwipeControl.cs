using UnityEngine;

/// <summary>
/// Plain class, not a MonoBehaviour; its constructor needs an object named
/// Swipe_Direction_Indicator in the scene, or Initialize throws.
/// </summary>
public class SwipeControl {

	protected Touch[] touch;
	protected Vector2 touchStartPos;
	protected Vector2 touchEndPos;
	float swipeDeadZone = 14.0f;
	Transform SwipeIndicator;
	int shotAngleConstant ;

	public SwipeControl()
	{
		SetMultiTouchSupport(false);
		Initialize();
	}
	public SwipeControl(bool multiTouchSupport)
	{	
		SetMultiTouchSupport(multiTouchSupport);
		Initialize();
	}

	void Initialize()
	{
		touchStartPos = Vector2.zero;
		touchEndPos = Vector2.zero;
		// Width of one shot sector in degrees; swipe angle divided by this picks the
		// BATSMAN_STATES value.
		shotAngleConstant = 32;
		SwipeIndicator = GameObject.Find("Swipe_Direction_Indicator").transform;
	}

	public void SetMultiTouchSupport(bool multiTouchSupport)
	{
		Input.multiTouchEnabled = multiTouchSupport;
	}

	public bool GetMultiTouchSupport()
	{
		return Input.multiTouchEnabled;
	}

	public Touch[] GetTouches()
	{
		return touch;
	}

	/// <summary>
	/// Reads the mouse API, which Unity also feeds from the first touch; returns NONE on every
	/// frame except the one where the button is released.
	/// </summary>
	public BATSMAN_STATES GetSwipe()
	{
		if(Input.GetMouseButtonDown(0))
		{
			StartSwipe(Input.mousePosition);
		}

		if(IsTouchEnded())
		{
			return GetSwipeType(Input.mousePosition);
		}

		return BATSMAN_STATES.NONE;
	}

	void StartSwipe( Vector2 position)
	{
		touchStartPos = position;
	}

	bool IsTouchEnded()
	{
		if(Input.GetMouseButtonUp(0))
		{
			return true;
		}

		return false;
	}

	

	BATSMAN_STATES GetSwipeType( Vector2 position)
	{
	
		touchEndPos = position;

		Vector2 swipeVector = touchEndPos - touchStartPos;
		
		float swipeLength = Vector2.Distance(touchStartPos, touchEndPos);
		
		// A batting swipe no longer than the 14-pixel dead zone counts as a tap and is measured
		// from screen centre instead.
		if(InGamecontroller.SharedInstance.isPlayerBatting && swipeLength <= swipeDeadZone)
		{
			touchStartPos = new Vector2((Screen.width / 2), (Screen.height / 2));

			// In button or fun mode the short swipe's original vector is kept; only the start
			// point moves.
			if(!GameManager.SharedInstance.isButtonMode && !GameManager.SharedInstance.isFunMode)
				swipeVector = touchEndPos - touchStartPos;
		}
		else
		{
			// The trail is drawn only for real swipes, never for a batting tap inside the dead
			// zone.
			SwipeTrail.SharedInstance.setSwipeTrailEffect(touchStartPos, touchEndPos, true);
		}

		// Atan2 gives -180..180 degrees; ClampAngle folds negatives into 0..360, so a swipe
		// straight down gives 270.
		float playerShotRotationValue = Mathf.Atan2(swipeVector.y, swipeVector.x);
		float batsmanShotInGameAngle = playerShotRotationValue * Mathf.Rad2Deg;

		batsmanShotInGameAngle = ClampAngle(batsmanShotInGameAngle , 0, 360);

		// The indicator yaw is set before the backview flip below, so it uses the unflipped angle.
		SwipeIndicator.rotation = GameManager.SharedInstance.isBackview ? Quaternion.Euler(0 , 270 - batsmanShotInGameAngle , 0) :  Quaternion.Euler(0 , 70 - batsmanShotInGameAngle , 0);

		if(InGamecontroller.SharedInstance.isLaftShot || InGamecontroller.SharedInstance.use_Power_SpringBat)
		{
			if(!InGamecontroller.SharedInstance.use_Power_VampireBatsMan){
				setLaftAngle(340 , 355);
			}
		}

		if(GameManager.SharedInstance.isBackview)
		{
			// Backview swaps screen directions, so the angle turns half a circle, e.g. 90 becomes
			// 270.
			batsmanShotInGameAngle = batsmanShotInGameAngle + 180;	
			batsmanShotInGameAngle = ClampAngle(batsmanShotInGameAngle , 0, 360);	
		}

		if(BatsmanScript.SharedInstance.batsManType == BATSMAN_TYPE.RH_BATSMAN) {
			// Example: 100 degrees / 32 gives sector 3, so state 3.
			return (BATSMAN_STATES) (int) (batsmanShotInGameAngle / shotAngleConstant);
		} else {

			// Left-handers mirror: the angle turns 180 degrees, then the sector order reverses,
			// e.g. 100 becomes 280, 11 - 8.75 - 1 = 1.25, so state 1.
			batsmanShotInGameAngle = ClampAngle(batsmanShotInGameAngle + 180 , 0, 360);

			return (BATSMAN_STATES) (int) (11 - batsmanShotInGameAngle / shotAngleConstant -1);
		}
	}

	/// <summary>
	/// Returns the indicator's forward vector after setting its yaw and pitch; the side effects on
	/// SwipeIndicator are the result.
	/// </summary>
	public Vector3 getSwipeDirection() {
		if(!InGamecontroller.SharedInstance.isPlayerBatting) {
			setSwipeDirection();
			setLaftAngle(345 ,360);
		} else if(GameManager.SharedInstance.isFunMode || GameManager.SharedInstance.isButtonMode) {
			
			setButtonSwipeDirection();
			if(GameManager.SharedInstance.isButtonMode && InGamecontroller.SharedInstance.isLaftShot)
			{
				setLaftAngle(340 , 350);
			}
			else if(GameManager.SharedInstance.isFunMode) {
				// Fun mode: 20% of shots use the 345..360 pitch band, the rest 355..380.
				int changelaftPercentage = Random.Range(0 , 100);
				if(changelaftPercentage < 20) {
					setLaftAngle(345 , 360);
				} else {
					setLaftAngle(355 , 380);
				}	
			} 
		}

		return SwipeIndicator.forward;
	}

	public void setButtonSwipeDirection() {

		// Picks a random yaw inside the 32-degree sector of the chosen shot, e.g. direction 2
		// gives 64..96.
		float sectorStart = BatsmanScript.SharedInstance.CurrenShotDirection * shotAngleConstant;
		float sectorEnd = sectorStart + shotAngleConstant;

		float finalAngle = Random.Range(sectorStart , sectorEnd);
		
		if(finalAngle < 0) {
			finalAngle = finalAngle + 360;
		}

		SwipeIndicator.rotation = Quaternion.Euler(0 , GameManager.SharedInstance.isFunMode ? ClampAngle(70 - finalAngle , 140 , 220) : 70 - finalAngle , 0);
	}

	public void setSwipeDirection() {

		float sectorStart = (int) BatsmanScript.SharedInstance.currentState * shotAngleConstant;
		float sectorEnd = sectorStart + shotAngleConstant;
		
		float finalAngle = Random.Range(sectorStart , sectorEnd);
		
		if(finalAngle < 0) {
			finalAngle = finalAngle + 360;
		}

		if(BatsmanScript.SharedInstance.batsManType == BATSMAN_TYPE.LH_BATSMAN) {
			finalAngle = finalAngle + 270;
			SwipeIndicator.rotation = Quaternion.Euler(0 , finalAngle , 0);
		} else {
			SwipeIndicator.rotation = Quaternion.Euler(0 , 70 - finalAngle , 0);
		}
	}

	/// <summary>
	/// The pitch (x rotation) sets the loft; values above 360 wrap to small positive angles.
	/// </summary>
	public void setLaftAngle(float Min , float Max) {
		float minVal = Min;
		float maxVal = Max;

		// When the computer bats, the passed range is ignored and difficulty sets the chance of
		// the 345..360 band: 40, 60 or 80 percent.
		if(!InGamecontroller.SharedInstance.isPlayerBatting) {
			int batsmanSkillLevel = 40;
			switch(PlayerPrefs.GetInt("DifficultyIndex")) {
				case 0 : batsmanSkillLevel = 40; 
				break;
				case 1 : batsmanSkillLevel = 60; 
				break;
				case 2 : batsmanSkillLevel = 80; 
				break;
			}

			int changelaftPercentage = Random.Range(0 , 100);
			if(changelaftPercentage <= batsmanSkillLevel) {
				minVal = 345;
				maxVal = 360;
			} else {
				minVal = 355;
				maxVal = 380;
			}
		}	

		// Spring bat fixes the pitch at 338 and vampire batsman at 355, overriding any random
		// value.
		float laftAmount = InGamecontroller.SharedInstance.use_Power_SpringBat ? 338 :  Random.Range(minVal , maxVal);

		if(InGamecontroller.SharedInstance.use_Power_VampireBatsMan){
			laftAmount = 355;
		}
 
		SwipeIndicator.rotation = Quaternion.Euler(laftAmount , SwipeIndicator.rotation.eulerAngles.y , 0);
	}

	/// <summary>
	/// Only one wrap is applied, so input must lie within -360..720 to end in 0..360.
	/// </summary>
	public float ClampAngle(float angle , float min , float max) 
	{
		if(angle < 0)
			angle = angle + 360;
		
		if(angle > 360)
			angle = angle - 360;
		
		return Mathf.Clamp(angle , min , max);
	}

}
