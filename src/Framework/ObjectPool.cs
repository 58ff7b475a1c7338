/*
 * Reuses GameObject instances per prefab instead of creating new ones each time. Instances are
 * grouped in a dictionary keyed by the prefab's instance ID. GetGameObject activates and returns
 * the first inactive instance in that group, or instantiates a new one under parent and adds it to
 * the group. ReleaseGameObject only deactivates an object, so it stays in its group for later
 * reuse, and ActiveNum counts the group's active members.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Framework {
	/// <summary>
	/// オブジェクトプール
	/// </summary>
	public class ObjectPool : SingletonMonoBehaviour<ObjectPool> {
		/// <summary>
		/// プールオブジェクト開放用のオブジェクトリスト
		/// </summary>
		private Dictionary<int, List<GameObject>> pooledGameObjects = new Dictionary<int, List<GameObject>> ();

		void Awake() {
			existInstance();
		}

		void OnDestroy() {

			// Only the registered instance clears the pool and releases the singleton, so
			// destroying any other ObjectPool leaves the registered one's groups untouched.
			if( this == Instance ) {
				pooledGameObjects = null;

				releaseInstance();
			}
		}

		/// <summary>
		/// プールから有効化されていないオブジェクトを取り出して返す
		/// </summary>
		/// <param name="parent">オブジェクトの親の情報</param>
		/// <param name="prefab">Instantiateするオブジェクト</param>
		/// <returns>プールインスタンス</returns>
		public GameObject GetGameObject(GameObject parent, GameObject prefab) {

			// Groups are keyed by the prefab's instance ID, so two different prefab objects never
			// share a group, even with equal names.
			int prefabID = prefab.GetInstanceID ();
			if (!pooledGameObjects.ContainsKey (prefabID)) { // リストがなければ新規生成
				pooledGameObjects.Add (prefabID, new List<GameObject> ());
			}
			List<GameObject> pooledList = pooledGameObjects [prefabID];

			GameObject instanceGo = null;
			// 有効化されていないオブジェクトがあれば取り出して有効にして返す
			for(int i=0; i<pooledList.Count; i++) {
				instanceGo = pooledList[i];
				// An instance is free when it is inactive in the hierarchy, which includes one
				// switched off only through its parent.
				if (!instanceGo.activeInHierarchy) {
					instanceGo.SetActive(true);
					return instanceGo;
				}
			}

			// 無ければ新規インスタンス生成
			instanceGo = prefab.Instantiate();
			// Only new instances are placed under parent; a reused instance keeps whatever parent
			// it already had.
			parent.AddChild(instanceGo);

			// プールインスタンスに登録
			pooledList.Add( instanceGo );

			return instanceGo;
		}

		public void ReleaseGameObject( GameObject go ) {
			// The object stays in its group's list, so the next GetGameObject for that prefab can
			// hand it out again.
			go.SetActive(false);
		}

		public int ActiveNum( GameObject prefab ){

			int count = 0;

			int prefabID = prefab.GetInstanceID ();
			// A prefab that was never requested has no group and counts as 0.
			if (!pooledGameObjects.ContainsKey (prefabID)) {
				return count;
			}

			List<GameObject> pooledList = pooledGameObjects [prefabID];
			foreach( GameObject instanceGo in pooledList ){
				if( instanceGo.activeSelf ){
					count++;
				}
			}
			
			return count;
		}

	}
}
