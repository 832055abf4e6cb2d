/*
 * Queues panels and shows them one at a time, either while no object tagged Popup exists or while
 * ClosePopup.closingPanel is set. Showing parks the panel far off-screen, activates it, waits for
 * two frame ends and moves it back. It then dims input behind the panel and sets Time.timeScale to
 * 0. ClosePanel hides the last shown panel and deactivates it 0.2 seconds later.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class PanelManager : BaseManager<PanelManager> {
	
	List<GameObject> panels;
	BlockLayer blockLayer;
	GameObject lastPanel;
	GameObject showingPanel;
	Vector3 showingPos;
	
	public void AddToPanelQueue(GameObject panelGO, BlockLayer blockLayer = BlockLayer.First){
		if(panels == null) panels = new List<GameObject>();
        // A single field serves the whole queue, so the latest call's layer applies to whichever
        // panel shows next.
        this.blockLayer = blockLayer;
		panels.Add(panelGO);
		if(!enabled) enabled = true;
	}
	
	void Update(){
		if(panels == null){
			enabled = false;
			return;
		}
		if(panels.Count > 0){
			if(GameObject.FindGameObjectsWithTag("Popup").Length == 0 || ClosePopup.closingPanel != null){
				StopCoroutine("ShowPanel");
				StartCoroutine("ShowPanel");
				// Update turns off when the last panel starts, because the coroutine removes that
				// panel; AddToPanelQueue turns it back on.
				if(panels.Count == 1){
					enabled = false;
				}
			}
		}
	}
	
	IEnumerator ShowPanel () {
		Vector3 oriPos = panels[0].transform.localPosition;
		// If ShowPanel restarted mid-wait, the panel is already parked, so the saved position is
		// reused; InitPosition's desiredPosition overrides both.
		if(showingPanel == panels[0]){
			oriPos = showingPos;
		}
		InitPosition ip = panels[0].GetComponent<InitPosition>();
		if(ip != null){
			oriPos = ip.desiredPosition;
		}
		showingPanel = panels[0];
		showingPos = oriPos;
		panels[0].transform.localPosition = new Vector3(0,10000,0);
		panels[0].SetActive(true);
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		panels[0].transform.localPosition = oriPos;
		BlockInputControllerV2.Instance.DimBackground(blockLayer);
		Time.timeScale = 0;
		if(LoadingController.GetInstance() != null){
			LoadingController.GetInstance().lockTimeScale = true;
		}

		lastPanel = panels[0];
		showingPanel = null;
		panels.RemoveAt(0);
	}
	
	public void ClosePanel () {
		if(lastPanel == null){
			Debug.Log("What wrong?!!");
		}
		else{
			Vector3 oriPos = lastPanel.transform.localPosition;
			lastPanel.transform.localPosition = new Vector3(0,10000,0);
			UIPanel uiPanel = lastPanel.GetComponent<UIPanel>();
			uiPanel.Refresh();
			GameObject closedPanel = lastPanel;
			CoroutineManager.Instance.Init(delegate{
				closedPanel.SetActive(false);
				closedPanel.transform.localPosition = oriPos;
			}, 0.2f);
			BlockInputControllerV2.Instance.FadeOut();
		}
	}
	public void ClosePanel (GameObject previousPanel) {
		ClosePanel();
		lastPanel = previousPanel;
	}
}
