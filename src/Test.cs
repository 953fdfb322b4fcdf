using UnityEngine;

/// <summary>
/// Its only method, Start, is empty.
/// </summary>
public class Test : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
}
