/*
 * Opens the special item dialog through its Init when OnOpenSpecified is called; Start and Update
 * do nothing.
 */
using UnityEngine;

public class SpecifiedPanel : MonoBehaviour {
    /// <summary>スペシャルダイアログ</summary>
    public SpecifiedDialog specified;

	/// <summary>初期化</summary>
	private void Start () {
	}

	/// <summary>毎フレーム更新</summary>
	private void Update () {
	}

    /// <summary>特別アイテムの詳細ダイアログを開く</summary>
    public void OnOpenSpecified() { specified.Init(); }
}
