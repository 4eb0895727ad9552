using UnityEngine;

public class AutoQualitySettings : MonoBehaviour {

	// Use this for initialization
	void Start () {
		AutoQualitySettingss ();
	}

	// Update is called once per frame
	void Update () {
	
	}
	void AutoQualitySettingss(){
		// System memory in MB; cores holds the processor count.
		int memorySize = SystemInfo.systemMemorySize;
		int cores = SystemInfo.processorCount;

		if (cores == 1) {
			// Exactly 700 MB matches neither branch, so the default quality stays. Zero cores also
			// changes nothing.
			if (memorySize < 700) {
				QualitySettings.SetQualityLevel (0, true);
				print ("low");
			}
			if (memorySize > 700) {
				QualitySettings.SetQualityLevel (3, true);
				print ("Mid");
			}
		}
		if (cores >= 2) {
			if (memorySize < 700) {
				QualitySettings.SetQualityLevel (3, true);
				print ("Mid");
			}
			if (memorySize > 700) {
				QualitySettings.SetQualityLevel (6, true);
				print ("High");
			}
		}
	}
}
