/*
 * Sets the canvas scaler's width/height match from the main camera's aspect ratio and saves that
 * ratio in PlayerPrefs for scenes that have no main camera.
 */
using UnityEngine;

public class CameraAspect 
	: MonoBehaviour {
	
	private float aspectratio;
	
	void Start () {
		if(Camera.main != null){
			aspectratio = Camera.main.aspect;
			PlayerPrefs.SetFloat ("aspectratio",aspectratio);
			// Ratios between the two bounds keep the scaler's existing value; 16:9 gives about
			// 1.78, so neither branch runs.
			if(aspectratio <= 1.3f)
			{
				this.GetComponent<UnityEngine.UI.CanvasScaler> ().matchWidthOrHeight = 0.0f;
			}
			else if(aspectratio >= 2) 
			{
				this.GetComponent<UnityEngine.UI.CanvasScaler> ().matchWidthOrHeight = 0.75f;
			}
		}
		else {
			// Without a main camera, the last saved ratio is reused; if none was ever saved, the
			// scaler is left unchanged.
			if(PlayerPrefs.HasKey("aspectratio")){
				aspectratio = PlayerPrefs.GetFloat ("aspectratio", 1.5f);
				if(aspectratio <= 1.3f)
				{
					this.GetComponent<UnityEngine.UI.CanvasScaler> ().matchWidthOrHeight = 0.0f;
				}
				else if(aspectratio >= 2) 
				{
					this.GetComponent<UnityEngine.UI.CanvasScaler> ().matchWidthOrHeight = 0.75f;
				}
			}
		}
	}
}
