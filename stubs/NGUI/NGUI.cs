/*
 * Stand-in for NGUI: a label that keeps its text and colour (nothing is drawn), a table that
 * stacks its children, AddChild and BetterList.
 */
using System.Collections.Generic;
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text = "";
	public Color color = new Color(1f, 1f, 1f);
}

//-----------------------------------------------------------------------------
public class UITable : MonoBehaviour {
	public float lineHeight = 20f;

	/// Its transform's children, in order.
	public List<Transform> GetChildList() {
		List<Transform> children = new List<Transform>();
		foreach (Transform child in transform) children.Add(child);
		return children;
	}

	public void Reposition() {
		List<Transform> children = GetChildList();
		for (int i = 0; i < children.Count; i++) {
			children[i].position = new Vector3(transform.position.x, transform.position.y - i * lineHeight, transform.position.z);
		}
	}
}

//-----------------------------------------------------------------------------
public static class NGUITools {
	/// A copy of the prefab under the parent.
	public static GameObject AddChild(GameObject aParent, GameObject aPrefab) {
		GameObject child = Object.Instantiate(aPrefab) as GameObject;
		child.transform.parent = aParent.transform;
		return child;
	}
}

//-----------------------------------------------------------------------------
public class BetterList<T> {
	private List<T> _items = new List<T>();

	public int size { get { return _items.Count; } }
	public T this[int aIndex] { get { return _items[aIndex]; } set { _items[aIndex] = value; } }
	public void Add(T aItem) { _items.Add(aItem); }
	public void RemoveAt(int aIndex) { _items.RemoveAt(aIndex); }
}
