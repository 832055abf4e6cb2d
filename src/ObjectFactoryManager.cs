/*
 * Spawns the achievement and class database list items once the loading controller's opening
 * animation ends. Start waits frame by frame for a LoadingController to exist before subscribing.
 * Each batch runs as a coroutine that adds one copy of a prefab under a parent per interval of
 * real time, then calls a finish callback. The achievement callback stacks children by cellHeight
 * and the database callback links each card to cardPanel, and each then raises its event.
 */
using UnityEngine;
using System.Collections;

public class ObjectFactoryManager : BaseManager<ObjectFactoryManager> {
	
	public delegate void OnFinish();
	
	public GameObject achChild;
	public UIGrid achGrid;
	public GameObject classDBChild;
	public UIGrid classDbGrid;
	public ClassDBCardPanel cardPanel;
	
	public delegate void OnFinishSpawnAchChildEvent(ObjectFactoryManager ofm);
	public event OnFinishSpawnAchChildEvent OnFinishSpawnAchChild;
	public delegate void OnFinishSpawnCardChildEvent(ObjectFactoryManager ofm);
	public event OnFinishSpawnCardChildEvent OnFinishSpawnCard;
	
	public void GenerateObjects(GameObject go, GameObject parent, int spawnCount, float interval, OnFinish onFinish){
		Hashtable ht = new Hashtable(){
			{"gameObject", go},
			{"parent", parent},
			{"interval", interval},
			{"onFinish", onFinish},
			{"spawnCount", spawnCount},
		};
		// The coroutine is started by name, so the arguments travel in one Hashtable and are read
		// back with casts: spawnCount must be an int and interval a float.
		StartCoroutine("YieldGenerateObjects", ht);
	}
	
	IEnumerator YieldGenerateObjects(Hashtable ht){
		GameObject go = (GameObject)ht["gameObject"];
		GameObject parent = (GameObject)ht["parent"];
		float interval = (float)ht["interval"];
		OnFinish onFinish = (OnFinish)ht["onFinish"];
		int spawnCount = (int)ht["spawnCount"];
		// Real time keeps spawning going while Time.timeScale is 0.
		float currentTime = Time.realtimeSinceStartup;
		for(int i = 0; i < spawnCount; i ++){
			while(true){
				if(Time.realtimeSinceStartup > currentTime + interval){
					currentTime = Time.realtimeSinceStartup;
					break;
				}
				yield return null;
			}
			NGUITools.AddChild(parent, go);
		}
		// Also runs when spawnCount is 0, with no children added.
		onFinish();
	}
	
	IEnumerator Start () {
		while(true){
			if(LoadingController.GetInstance() != null){
				break;
			}
			yield return null;
		}
		
		LoadingController.GetInstance().OnOpeningAnimationDone += OnOpeningAnimationDone;
	}
	
	void OnDestroy () {
		if(LoadingController.GetInstance() != null){
			LoadingController.GetInstance().OnOpeningAnimationDone -= OnOpeningAnimationDone;
		}
		OnFinishSpawnCard = null;
		OnFinishSpawnAchChild = null;
	}
	
	void OnOpeningAnimationDone(GameObject go){
		this.GenerateObjects(achChild, achGrid.gameObject, 20, 0.01f, OnFinishSpawning);
		this.GenerateObjects(classDBChild, classDbGrid.gameObject, 50, 0.01f, OnFinishSpawningClassDB);		
	}
	
	private void OnFinishSpawningClassDB () {
		ClassDBCardPanel[] a_classDBCard = classDbGrid.GetComponentsInChildren<ClassDBCardPanel>(true);
		foreach(ClassDBCardPanel card in a_classDBCard)
		{
			card.cardDetailPanel = this.cardPanel;
		}
		if(OnFinishSpawnCard != null) 
			OnFinishSpawnCard(this);
	}
	
	private void OnFinishSpawning () {
		Transform t = achGrid.transform;
		Vector3 curPos = Vector3.zero;
		for(int i = 0; i < t.childCount; i ++){
			Transform child = t.GetChild(i);
			curPos = child.localPosition;
			// Child i goes to y = -i*cellHeight, keeping x and z; for example, cellHeight 100 puts
			// i=2 at -200.
			child.localPosition = new Vector3(curPos.x, -i*achGrid.cellHeight, curPos.z);
		}
		if(OnFinishSpawnAchChild != null) OnFinishSpawnAchChild(this);
	}
}
