/*
 * Credits dungeon achievements: after a start-up delay of 3 it checks every map type, and
 * afterwards it rechecks each map whose progress changes.
 */
using UnityEngine;

public class DungeonAchListener : MonoBehaviour
{
	void Awake()
	{
		BaseManager<DungeonManager>.Instance.OnDungeonProgressChanged += OnDungeonProgressChanged;
	}
	
	void OnDestroy()
	{
		BaseManager<DungeonManager>.Instance.OnDungeonProgressChanged -= OnDungeonProgressChanged;
	}

	void Start()
	{
		BaseManager<CoroutineManager>.Instance.Init(() => {

			foreach (DungeonMap.MapType mapType in System.Enum.GetValues(typeof(DungeonMap.MapType)))
			{
				ApplyDungeonAch(mapType);
			}

		}, 3f);
	}
	
	void OnDungeonProgressChanged (DungeonMap.MapType mapType, int progress)
	{
		ApplyDungeonAch(mapType);
	}

	static void ApplyDungeonAch(DungeonMap.MapType mapType)
	{
		if (BaseManager<DungeonManager>.Instance.IsDungeonCompleted(mapType))
		{
			// The key is D plus the map type's value plus one, so the value 0 counts toward D1.
			BaseManager<AchievementManager>.Instance.AddAchievementCount("D" + ((int)mapType + 1), 1);
		}
	}
}
