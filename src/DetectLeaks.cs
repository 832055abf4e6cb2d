/*
 * On a memory warning, unloads unused assets, sets both OptimizationManager thresholds to 30% of
 * current memory, and flags a memory clear.
 */
using UnityEngine;

public class DetectLeaks : MonoBehaviour {

	public void ReceivedMemoryWarning(string s) {
		Debug.Log ("Running this shit");
		Resources.UnloadUnusedAssets();
		int memThresh = (int)(OptimizationManager.GetCurrentMemory() * 0.30f);

		OptimizationManager.highDevMemThres = memThresh;
		OptimizationManager.lowDevMemThres = memThresh;
		OptimizationManager.clearMemory = true;

		Debug.Log (memThresh);
	}

}
