using UnityEngine;
using UnityEngine.UI;


public class testing : MonoBehaviour {

	public Text tCount;

	// Update is called once per frame
	void Update () {
        // Must be assigned in the Inspector, or every frame throws.
        tCount.text = Input.touchCount.ToString();
	}

}
