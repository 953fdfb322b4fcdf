/*
 * Registers each UI object with the game manager under its GameObject name when it starts. A
 * Button gets a click listener that passes its name to the menu event handler, Text and TextMesh
 * objects register as text instances, and anything else registers as a plain instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonScript : MonoBehaviour {

	private Vector3 originalPos;

	private void Start()
	{
		// Captured in Start, so resetToOriginalPos called before Start moves the object to the
		// zero vector.
		originalPos = this.transform.localPosition;
		if(GetComponent<Button>() != null)
		{
			GetComponent<Button>().onClick.AddListener(() => 
			                                   { GameManager.SharedInstance.mainMenuEvents(gameObject.name, this.gameObject);});
		}
		else if(GetComponent<Text>() != null)
		{
			GameManager.SharedInstance.assignTextInstanceToObject(gameObject.name, this.gameObject);
		}
		else if(GetComponent<TextMesh>() != null)
		{
			GameManager.SharedInstance.assignTextInstanceToObject(gameObject.name, this.gameObject);
		}
		else
		{
			// Screen panels are registered by name so the game manager can show and hide them.
			GameManager.SharedInstance.assignInstanceToObject(gameObject.name, this.gameObject);
		}
	}

	public void resetToOriginalPos()
	{
		this.transform.localPosition = originalPos;
	}
}
