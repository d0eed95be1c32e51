using UnityEngine;

public class VolumeControl : MonoBehaviour {

	public bool music;
	
	public UILabel label;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (music)
		{
			// Volume runs 0 to 1 in steps of 0.2, so the label shows 0 to 5; 0.6 shows 3.
			label.text = Mathf.RoundToInt(SolvaRaAudioManager.musicVolume / 0.2f).ToString();
		}
		else
		{
			label.text = Mathf.RoundToInt(SolvaRaAudioManager.sfxVolume / 0.2f).ToString();
		}
	}
}
