/*
 * Shows each tutorial panel at most once and pauses the game while one is open. tutorialObjDic
 * maps each TYPE to its panel. TutorialActive looks the panel up, hides any panel already open,
 * then shows and initializes the new one. It also records the key in LocalData's tutorialFlag and
 * sets Time.timeScale to 0. The delayed overload waits in a coroutine on this manager first, and
 * TutorialDeactive or OnClose hide the current panel and clear isTutorialOpen.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TutorialManager : SingletonMonoBehaviour<TutorialManager> {
	public enum TYPE{
		Tutorial_01,
		Tutorial_02,
        Tutorial_03,
        Tutorial_04,
        Tutorial_05,
        Tutorial_06,

        Tutorial_Review,
		Tutorial_Share
    }

    [SerializeField]
	public List<TutorialDic> tutorialObjDic;
    
    private TutorialBaseObj nowTutorialObj;
	public bool isTutorialOpen{ get; private set; }

	void Awake(){
		// The object is kept across scene loads only when existInstance returns false.
		if( !existInstance() ) { 
			DontDestroyOnLoad(gameObject);
		}
	}

	void Start(){

	}
	/// <summary>
	/// チュートリアルを表示　※一回しか出て来ない
	/// </summary>
	/// <param name="key">TYPEのキー値</param>
	public void TutorialActive(TYPE key){
		// A key already flagged true returns here, which limits each tutorial to one showing.
		if( LocalData.I.tutorialFlag.ContainsKey(key) && LocalData.I.tutorialFlag[key] ) {
			return;
		}

		if( nowTutorialObj != null ){
			// Hiding the open panel first means a new tutorial replaces it rather than stacking on
			// it.
			nowTutorialObj.OnHide();
			nowTutorialObj = null;
		}
		nowTutorialObj = GetTutorialObj(key);
		nowTutorialObj.OnDisp();
		nowTutorialObj.Initialize();
		LocalData.I.tutorialFlag.Add( key, true );

        Time.timeScale = 0;
        isTutorialOpen = true;
    }

	/// <summary>
	/// チュートリアルを表示　※一回しか出て来ない
	/// </summary>
	/// <param name="key">TYPEのキー値</param>
	public void TutorialActive(TYPE key, float delay ){
		// This check avoids starting a coroutine for a tutorial already shown; TutorialActive
		// checks again after the delay, since another call may have shown it meanwhile.
		if( LocalData.I.tutorialFlag.ContainsKey(key) && LocalData.I.tutorialFlag[key] ) {
			return;
		}
		StartCoroutine( TutorialCoroutine(key, delay) );

    }

    IEnumerator TutorialCoroutine(TYPE key, float delay){
		// WaitForSeconds counts scaled time, so this wait does not advance while Time.timeScale is
		// 0.
		yield return new WaitForSeconds( delay );
		TutorialActive( key );
    }
    /// <summary>
    /// チュートリアルを閉じる
    /// </summary>
    public void TutorialDeactive(){
		if( nowTutorialObj != null ){
			nowTutorialObj.OnHide();
			nowTutorialObj = null;
			isTutorialOpen=false;
        }
    }

    /// <summary>
    /// チュートリアルを閉じる
    /// </summary>
    public void OnClose()
    {
		SoundCtrl.PlaySe(MST_SOUND_DATA.ROW.Cancel_Se);
		TutorialDeactive();
	}
	private TutorialBaseObj GetTutorialObj( TYPE key )
	{
		// Find returns the first entry with a matching key, so later entries with the same key are
		// never used.
		return tutorialObjDic.Find( x => x.key.Equals( key ) ).obj;
	}

    /// <summary>
    /// Unity does not serialize Dictionary, so a list of these key and panel pairs is edited in the
    /// inspector instead.
    /// </summary>
    [System.Serializable]
	public class TutorialDic {
		public TYPE key;
		public TutorialBaseObj obj;
	}
}
