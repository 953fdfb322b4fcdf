using UnityEngine;

/// <summary>
/// Keeps the camera mode the match asks for, and the extra camera that follows a running batsman.
/// </summary>
public class CameraManager : MonoBehaviour
{
	private static CameraManager _instance = null;

	public CAMERA_TYPES currentCameraType;
	public Camera BatsManRunningCamera;

	public static CameraManager SharedInstance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType(typeof(CameraManager)) as CameraManager;
			}
			return _instance;
		}
	}

	public void setCurrentCameraTypeTo(CAMERA_TYPES type)
	{
		currentCameraType = type;
	}
}
