/*
 * Keeps a list of panels for each layer. Adding a panel to a layer that already holds one
 * activates the new panel, waits for the frame end, then deactivates and removes the oldest. The
 * first panel in a layer is activated with the background dimmed. HidePanel deactivates and
 * removes the oldest panel and fades the dim out.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class PanelManagerV2 : BaseManager<PanelManagerV2> {

	Dictionary<PanelLayer, List<GameObject>> panels = new Dictionary<PanelLayer, List<GameObject>>();
	public enum PanelLayer{
		First = 0,
		Second = 1,
		Third = 2,
	}

	public void AddAndShowPanel(GameObject go, PanelLayer panelLayer){
		AddPanel(go, panelLayer);
		StartCoroutine(ShowPanel(panelLayer));
	}

	private void AddPanel(GameObject go, PanelLayer panelLayer){
		List<GameObject> panelList;
		if(panels.ContainsKey(panelLayer)){
			panels.TryGetValue(panelLayer, out panelList);
		}else{
			panelList = new List<GameObject>();
			panels.Add(panelLayer, panelList);
		}
		panelList.Add(go);
	}

	private IEnumerator ShowPanel(PanelLayer panelLayer){
		List<GameObject> panelList;
		panels.TryGetValue(panelLayer, out panelList);
		if(panelList.Count > 1){
			panelList[panelList.Count - 1].SetActive(true);
			yield return new WaitForEndOfFrame();
			panelList[0].SetActive(false);
			panelList.RemoveAt(0);
		}else if(panelList.Count == 1){
			panelList[0].SetActive(true);
			BlockInputControllerV2.Instance.DimBackground(BlockLayer.First);
		}
	}

	public void HidePanel(PanelLayer panelLayer){
		List<GameObject> panelList;
		panels.TryGetValue(panelLayer, out panelList);
		// The layer must already hold at least one panel; index 0 is the oldest.
		panelList[0].SetActive(false);
		panelList.RemoveAt(0);
		BlockInputControllerV2.Instance.FadeOut();
	}
}
