/*
 * Extension methods for GameObject hierarchies: removing, creating and reparenting children, and
 * searching down or up the transform tree.
 */
using UnityEngine;

public static class GameObjectExtensions
{
	
	/// <summary>
	/// 指定したオブジェクトのすべての子オブジェクトを削除する
	/// </summary>
	public static void DeleteAllChildren(this GameObject self)
	{
		// Destroy takes effect later, so children stay in place while the loop walks them by index
		// with the count taken once.
		for (int i = 0, max = self.transform.childCount; i < max; i++) {
			Object.Destroy(self.transform.GetChild(i).gameObject);
		}
	}
	
	/// <summary>
	/// 指定したオブジェクトに新しいオブジェクトを追加する
	/// </summary>
	/// <param name="self">親オブジェクト</param>
	/// <param name="name">追加するオブジェクト名</param>
	/// <returns>追加されたオブジェクト</returns>
	public static GameObject AddNewGameObject(this GameObject self, string name)
	{
		GameObject go = new GameObject();
		
		go.name = name;
		// Setting parent keeps the new object's world pose, so its local rotation is left
		// compensating the parent's rotation; only position and scale are reset.
		go.transform.parent = self.transform;
		go.transform.localPosition = Vector3.zero;
		go.transform.localScale = Vector3.one;
		
		return go;
	}
	
	/// <summary>
	/// 指定したオブジェクトに新しいオブジェクトとコンポーネントを追加する
	/// </summary>
	/// <param name="self">親オブジェクト</param>
	/// <param name="name">追加するオブジェクト名</param>
	/// <returns>追加されたコンポーネント</returns>
	public static T AddNewGameObject <T> (this GameObject self, string name) where T : Component
	{
		GameObject go = self.AddNewGameObject(name);
		
		return go.AddComponent <T> ();
	}
	
	/// <summary>
	/// 指定したオブジェクトを複製する
	/// </summary>
	public static GameObject Instantiate(this GameObject self)
	{
		return Object.Instantiate(self);
	}
	
	/// <summary>
	/// 親子関係を追加し、位置、回転角度、大きさを設定する
	/// </summary>
	public static void AddChild(this GameObject self, GameObject child)
	{
		
		//変更を保存
		Vector3	position		= child.transform.localPosition;
		Vector3	scale			= child.transform.localScale;
		Quaternion	rotation	= child.transform.localRotation;
		
		//親子関係を追加
		child.gameObject.transform.parent	= self.transform;
		
		//オブジェクトの位置、拡大率、回転角度を初期化
		Transform tr			= child.gameObject.transform;
		// Assigning parent keeps the child's world pose and changes its locals; writing the saved
		// locals back makes the child keep its old local values relative to the new parent.
		tr.localPosition	= position;
		tr.localRotation	= rotation;
		tr.localScale		= scale;
	}
	/// <summary>
	/// 子要素、孫要素を名前を指定して探す
	/// </summary>
	public static GameObject FindChildRecursion(this GameObject self, string name)
	{
		var tr = self.transform;
		// A direct child with the name wins; otherwise children are searched in order,
		// depth-first, and the first subtree holding a match returns it.
		var child = tr.FindChild(name);
		if(child) return child.gameObject;
		
		for(int i=0;i<tr.childCount;i++) {
			var trc = tr.GetChild(i);
			if(trc.childCount>0) {
				var go = FindChildRecursion(trc.gameObject, name);
				if(go) return go;
			}
		}
		return null;
	}
	/// <summary>
	/// 親オブジェクトをたどって最も上位にあるオブジェクトを出す
	/// </summary>
	public static GameObject GetRoot(this GameObject self)
	{
		var tr = self.transform;
		for(;;) {
			var p = tr.parent;
			if(p==null) break;
			tr = p;
		}		return tr.gameObject;
	}
}
