using UnityEngine;

public class Ball_Cursor_Animate : MonoBehaviour {
	
	public int rowNumber;
	public int colNumber;
	public int colCount = 5;
	public int rowCount = 5;
	public int totalCells = 25;
	public int fps = 5;
	private Vector2 offset;
	
	private void Start () {
		SetSpriteAnimation (colCount, rowCount, rowNumber, colNumber, totalCells, fps);
	}
	
	private void Update () {
		if (InGamecontroller.SharedInstance.currentState == INGAME_STATES.SET_BALL_CURSOR) {
			SetSpriteAnimation (colCount, rowCount, rowNumber, colNumber, totalCells, fps);
		}
	}
	
	/// <summary>
	/// Frames advance at fps per second and wrap every totalCells. For example, on a 5×5 sheet
	/// frame 7 is column 2, row 1, giving offset (0.4, 0.6).
	/// </summary>
	private void SetSpriteAnimation(int colCount ,int rowCount ,int rowNumber ,int colNumber,int totalCells,int  fps){
		// Calculate index
		int index = (int)(Time.time * fps);
		// Repeat when exhausting all cells
		index = index % totalCells;
		
		//referene http://answers.unity3d.com/questions/267499/sprite-sheet-animation.html
		
		// Size of every cell
		float sizeX = 1.0f / colCount;
		float sizeY = 1.0f / rowCount;
		Vector2 size =  new Vector2(sizeX,sizeY);
		
		var uIndex = index % colCount;
		var vIndex = index / colCount;
		
		// split into horizontal and vertical index
		var uOffset = (uIndex+colNumber) * size.x;
		// The row count is taken from the top, since v = 0 is the texture's bottom edge.
		var vOffset = 1.0f - size.y - (vIndex+rowNumber)*size.y;
		
		// build offset
		// v coordinate is the bottom of the image in opengl so we need to invert.
		Vector2 offset = new Vector2(uOffset,vOffset);
		
		// Reading .material gives this renderer its own material instance, so other objects are
		// unaffected.
		GetComponent<Renderer>().material.SetTextureOffset ("_MainTex", offset);
		GetComponent<Renderer>().material.SetTextureScale  ("_MainTex", size);
	}
}
