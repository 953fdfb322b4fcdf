/*
 * Slides a stats banner in and out on the in-game HUD. DisplayBanner picks a fill method for the
 * banner kind and restarts the slide. Each BannersGUI call plays the animation if it is idle,
 * refills the text, then moves the plate offset. When the offset has come back down, updateBanner
 * calls DisplayBanner(NONE), which stops further work. The fill methods write to children 0 to 2
 * of HUD child 16.
 */
using UnityEngine;

public class Banners : MonoBehaviour {
	
	private static Banners _instance = null;
	
	CurrentState _currentBanner;
	
	public BANNERS currentBanner;	
	
	public int Xpos = 0;
	public int Ypos = 0;
	public int Zpos = 0;
	public int Apos = 0;

	public Animation movethebanner;
	
	private float PlateMovement = 78;

	public bool showBanner ;

	private float playerPlateOffset;
	
	private delegate void CurrentState();
	
	public static Banners SharedInstance {
		
		get {
			
			// The scene is searched only while the cache is empty, so the lookup is repeated if no
			// Banners exists.
			if (_instance == null) {
				
				_instance = FindObjectOfType(typeof(Banners)) as Banners;
				
			}

			return _instance;
		}
	}

	public float StartTime;

	public bool reverse = false;
	
	public void BannersGUI () {
		
		if(_currentBanner != null && currentBanner != BANNERS.NONE){

			if(!movethebanner.isPlaying)
				movethebanner.Play();

			// Runs on every call, so the text shows live values while the banner is up.
			_currentBanner();

			updateBanner();
		}
	}


	public void resetBanner(){

	}

	public void DisplayBanner (BANNERS banner){

		// NONE does not clear _currentBanner, so BannersGUI also checks currentBanner before
		// running it.
		currentBanner = banner;		
		showBanner = true;
		
		playerPlateOffset = 0;
		
		switch (currentBanner) {
			
		case BANNERS.NONE:
			showBanner = false;
			playerPlateOffset = 0.0f;
			break;
		case BANNERS.BANNER_OPENING_BATSMEN:
			
			_currentBanner = new CurrentState(this.openingBatsmendetails);
			break;
		case BANNERS.BANNER_BATSMAN_DETAILS:
			
			
			_currentBanner = new CurrentState(this.batsmandetails);
			break;
		case BANNERS.BANNER_BOWLER_TO_BATSMAN_DETAILS:
			
			_currentBanner = new CurrentState(this.bowlerToBatsmanDetails);
			
			break;
		case BANNERS.BANNER_BOWLER_DETAILS:
			
			_currentBanner = new CurrentState(this.bowlerDetails);
			
			break;
		case BANNERS.BANNER_UMPIRE_DETAILS:
			
			_currentBanner = new CurrentState(this.umpireDetails);		
			
			break;
			
		}
		
		if(currentBanner != BANNERS.NONE)
		{
			showBanner = true;
			
			playerPlateOffset = 0;
		}
		
		// Clearing reverse makes a new banner slide in even if the last one was still sliding out.
		reverse = false;

	}
	
	void updateBanner () {
		
		// Starting from 0, the offset rises in steps of 3 to 81, because 78 still passes the test.
		// The next call sets reverse and starts the hold timer.
		if(playerPlateOffset <= PlateMovement && reverse == false) {
			
			playerPlateOffset += 3f;
		}
		else if (reverse == false)
		{
			reverse = true;
			
			StartTime = Time.time;
		}
		
		// After a hold of 3 s for opening batsmen and 1.4 s otherwise, the offset falls from 81 in
		// steps of 3 to -3. The next call then ends the banner.
		if(reverse && playerPlateOffset >= 0 && ((Time.time - StartTime) >= 
			(currentBanner == BANNERS.BANNER_OPENING_BATSMEN ? 3.0f : 1.4f)))
		{
			playerPlateOffset -= 3f;
		}
		else if(reverse && playerPlateOffset <= 0){

			DisplayBanner(BANNERS.NONE);
		}	
	
	}
	
	void openingBatsmendetails() {

	}

	void batsmandetails() {

		InGamecontroller.SharedInstance.ingameHUD.transform.GetChild(16).GetChild(0).GetComponent<UnityEngine.UI.Text>().text = BatsmanScript.SharedInstance.BatsmanObject.Name;
		InGamecontroller.SharedInstance.ingameHUD.transform.GetChild(16).GetChild(1).GetComponent<UnityEngine.UI.Text>().text = "   " + BatsmanScript.SharedInstance.BatsmanObject.BatsmanRuns
				+"("+BatsmanScript.SharedInstance.BatsmanObject.BallsPlayed+") " + BatsmanScript.SharedInstance.BatsmanObject.outStatus;

		// The float cast keeps the fraction. For 30 runs off 20 balls it gives 150, where integer
		// division would give 100. Zero balls are handled separately to avoid dividing by zero.
		if(BatsmanScript.SharedInstance.BatsmanObject.BallsPlayed > 0){
			InGamecontroller.SharedInstance.ingameHUD.transform.GetChild(16).GetChild(2).GetComponent<UnityEngine.UI.Text>().text = "Strike Rate :" + 
				(float)BatsmanScript.SharedInstance.BatsmanObject.BatsmanRuns / BatsmanScript.SharedInstance.BatsmanObject.BallsPlayed * 100f;
		}else{
			InGamecontroller.SharedInstance.ingameHUD.transform.GetChild(16).GetChild(2).GetComponent<UnityEngine.UI.Text>().text = "Strike Rate : 0";
		}
	}
	
	void bowlerToBatsmanDetails() {
		// Fills the same three fields as bowlerDetails, but only when the bowler script and its
		// BowlerObject are present.
		if(BowlerScript.SharedInstance && BowlerScript.SharedInstance.BowlerObject != null)
		{
		InGamecontroller.SharedInstance.ingameHUD.transform.GetChild(16).GetChild(0).GetComponent<UnityEngine.UI.Text>().text = BowlerScript.SharedInstance.BowlerObject.Name;
		InGamecontroller.SharedInstance.ingameHUD.transform.GetChild(16).GetChild(1).GetComponent<UnityEngine.UI.Text>().text = string.Empty;
		
		InGamecontroller.SharedInstance.ingameHUD.transform.GetChild(16).GetChild(2).GetComponent<UnityEngine.UI.Text>().text = BowlerScript.SharedInstance.bowlerType.ToString();
		}
		
	}
	
	void bowlerDetails() {
		
		
		InGamecontroller.SharedInstance.ingameHUD.transform.GetChild(16).GetChild(0).GetComponent<UnityEngine.UI.Text>().text = BowlerScript.SharedInstance.BowlerObject.Name;
		InGamecontroller.SharedInstance.ingameHUD.transform.GetChild(16).GetChild(1).GetComponent<UnityEngine.UI.Text>().text = string.Empty;
		InGamecontroller.SharedInstance.ingameHUD.transform.GetChild(16).GetChild(2).GetComponent<UnityEngine.UI.Text>().text = BowlerScript.SharedInstance.bowlerType.ToString();
	}
	void umpireDetails () {
		

	}

}
