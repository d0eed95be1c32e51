using UnityEngine;

public class HideAtRelease : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Objects carrying this stay visible only in testing builds.
		if (!AppSettings.TESTING)
			gameObject.SetActive(false);
	}
}
