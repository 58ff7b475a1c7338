/*
 * A stamp in the collection view. Init stores the id, enables the button only when openState is
 * above zero, and shows the New badge.
 */
using UnityEngine;

/// <summary>
/// 図鑑用スタンプ名前バー
/// </summary>
public class StampIcon : MonoBehaviour
{
	/// <summary>
	/// ロックアイコンの画像名
	/// </summary>
	const string LOCK_ICON_NAME = "stamp_pic_0600_00";

	/// <summary>
	/// New表示
	/// </summary>
	public GameObject newObj;

	public int id;

	UIButton mIcon;

	public bool isOpened {
		get { return Framework.Core.Instance.App.stampDataList [id].openState > 0; }
	}

	/// <summary>
	/// Reading this has a side effect. A New stamp is switched to Opened in both the save list and
	/// the runtime data, so the badge appears only on the first read.
	/// </summary>
	public bool IsNew {
		get {
			bool isNew = false;

			if (Framework.Core.Instance.App.stampDataList[id].openState == (int)State.New) {
				LocalData.I.stampOpenList[id] = (int)State.Opened;
				Framework.Core.Instance.App.stampDataList[id].openState = (int)State.Opened;
				isNew = true;
			}

			return isNew;
		}
	}

	public enum State
	{
		Close,
		New,
		Opened
	}

	#region MonoBehaviour
	
	void Awake()
	{
		mIcon = GetComponent<UIButton>();
		// This requires a child named "New" and replaces any inspector value assigned to newObj.
		newObj = transform.FindChild("New").gameObject;
	}
	
	void Start()
	{
	}
	
	#endregion

	/// <summary>
	/// Init the specified id.
	/// </summary>
	/// <param name="id">Identifier.</param>
	public void Init(int id)
	{
		this.id = id;
		mIcon.isEnabled = isOpened;
		newObj.SetActive(IsNew);
	}
		
}
