using UnityEngine;

public class Toss_Coin : MonoBehaviour {

	// Use this for initialization
	void Start () {
		transform.GetComponent<Renderer>().enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		// The coin shows only between 33.6% and 76.9% of its clip; normalizedTime goes past 1 on
		// looping clips, so later loops keep it hidden.
		if(GetComponent<Animation>()[GetComponent<Animation>().clip.name].normalizedTime > 0.336f)
		{
			transform.GetComponent<Renderer>().enabled = true;
		}

		if(GetComponent<Animation>()[GetComponent<Animation>().clip.name].normalizedTime > 0.769f)
		{
			transform.GetComponent<Renderer>().enabled = false;
		}
	}
}
