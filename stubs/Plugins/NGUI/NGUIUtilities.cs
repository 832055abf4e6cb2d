// Stand-in for the NGUI 2 plug-in: BetterList, NGUITools and NGUIMath.
using System.Collections.Generic;
using UnityEngine;

public class BetterList<T>
{
	List<T> mList = new List<T>();

	public void Add(T item)
	{
		mList.Add(item);
	}

	public IEnumerator<T> GetEnumerator()
	{
		return mList.GetEnumerator();
	}

	public T[] ToArray()
	{
		return mList.ToArray();
	}
}

public static class NGUITools
{
	/// <summary>
	/// Instantiates prefab as a child of parent at the parent's origin and returns it.
	/// </summary>
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = Object.Instantiate(prefab) as GameObject;
		Transform t = go.transform;
		t.parent = parent.transform;
		t.localPosition = Vector3.zero;
		t.localRotation = Quaternion.identity;
		t.localScale = new Vector3(1f, 1f, 1f);
		return go;
	}
}

public static class NGUIMath
{
	/// <summary>
	/// The widget's corners in world space: bottom-left, top-left, top-right, bottom-right.
	/// </summary>
	public static Vector3[] CalculateWidgetCorners(UIWidget w)
	{
		Vector2 size = w.relativeSize;
		float x0 = -0.5f * size.x;
		float x1 = 0.5f * size.x;
		float y0 = -0.5f * size.y;
		float y1 = 0.5f * size.y;
		Transform t = w.cachedTransform;
		return new Vector3[]
		{
			t.TransformPoint(new Vector3(x0, y0, 0f)),
			t.TransformPoint(new Vector3(x0, y1, 0f)),
			t.TransformPoint(new Vector3(x1, y1, 0f)),
			t.TransformPoint(new Vector3(x1, y0, 0f)),
		};
	}
}
