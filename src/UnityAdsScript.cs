/*
 * Connects rewarded movie ads to the game's fever phase. The surviving instance registers its
 * handlers with MovieAdManager and initializes it, and later scene copies only hand their fever
 * controller to that instance. PlayAdMovie clears isSetUp and records the money tree item flag. A
 * finish, failure or close then starts fever with phaseList[9]'s price, doubled when the flag is
 * set, and restores the time scale.
 */
using Framework;
using UnityEngine;

public class UnityAdsScript : SingletonMonoBehaviour<UnityAdsScript>
{
    /// <summary>
    /// Static so it persists across scenes; set true by the PREPARE_SUCCESS handler and false when
    /// a movie is played.
    /// </summary>
    private static bool _isSetUp = false;
    public static bool isSetUp
    {
        get { return _isSetUp; }
        private set { _isSetUp = value; }
    }
    /// <summary>
    /// Set true when Initialize finds the network reachable; after that Initialize does nothing.
    /// </summary>
    public bool isConnect { get; private set; }
    public FeverCtrl fever;
    private bool isMoneyTree;

    public bool isMovePlay;

    void Awake()
    {
        if (!existInstance())
        {
            // If a movie is already prepared, only the handlers are registered again, and the
            // object is not marked DontDestroyOnLoad.
            if (!isSetUp)
            {
                isConnect = false;
                isSetUp = false;
                isMovePlay = false;
                Initialize();

                DontDestroyOnLoad(gameObject);
            }
            else
            {
                // The arguments map in order to NOT_PREPARED, PREPARE_SUCCESS, START_PLAYING (no
                // handler), FINISHED_PLAYING, FAILED_PLAYING and CLOSE, so finishing and closing
                // both run OnFinished.
                MovieAdManager.instance.SetRewardAction(
                    OnSetFailed,
                    OnSetUp,
                    null,
                    OnFinished,
                    OnFailed,
                    OnFinished
                );
            }

        }
        else
        {
            // The video starts the fever of the scene now loaded.
            Instance.fever = fever;
        }
    }


    public void Initialize()
    {
        if (!isConnect)
        {

            // When offline, nothing is registered and isConnect stays false, so a later call can
            // retry.
            if (Application.internetReachability != NetworkReachability.NotReachable)
            {
                if (!isSetUp)
                {
                    isSetUp = false;
                    isConnect = true;
                    MovieAdManager.instance.SetRewardAction(
                        OnSetFailed,
                        OnSetUp,
                        null,
                        OnFinished,
                        OnFailed,
                        OnFinished
                    );
                    // Registers the source object with the ad utility; MovieAdManager.Init ignores
                    // repeat calls.
                    MovieAdManager.instance.Init();
                }
                else
                {
                    MovieAdManager.instance.SetRewardAction(
                        OnSetFailed,
                        OnSetUp,
                        null,
                        OnFinished,
                        OnFailed,
                        OnFinished
                    );
                }
            }
        }
    }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void PlayAdMovie()
    {
        isSetUp = false;
        isMovePlay = true;
        // Read when the movie starts, so the reward reflects the item state at that moment.
        isMoneyTree = Core.Instance.App.itemParam.isMoneyTree;
        AdfurikunMovieRewardUtility.instance.playMovieReward();
    }

    public void OnSetFailed()
    {
    }
    public void OnSetUp()
    {
        // Runs on PREPARE_SUCCESS.
        isSetUp = true;
    }
    public void OnFinished()
    {
        // If nowState already reads FEVER, for example when CLOSE follows FINISHED_PLAYING, fever
        // is not initialized again and only the time scale and flag are reset.
        if (LocalData.I.nowState != GameManager.STATE.FEVER)
        {
            GameManager.Instance.ChangePhase(GameManager.STATE.FEVER);
            Screen.orientation = ScreenOrientation.Portrait;
            // The reward uses phaseList[9]'s price, doubled with the money tree flag; for example,
            // a price of 100 gives 200, and 100 without the flag.
            fever.Init(Core.Instance.App.stageData.phaseList[9].type,
                Core.Instance.App.stageData.phaseList[9].GetPrice() * (isMoneyTree ? 2 : 1));
            fever.FeverActive();
        }
        // The time scale returns to 1 on every outcome, whether or not fever started.
        Time.timeScale = 1;
        isMovePlay = false;
    }
    /// <summary>
    /// Same reward as OnFinished, so a failed playback still starts fever.
    /// </summary>
    public void OnFailed()
    {
        if (LocalData.I.nowState != GameManager.STATE.FEVER)
        {
            GameManager.Instance.ChangePhase(GameManager.STATE.FEVER);
            Screen.orientation = ScreenOrientation.Portrait;
            fever.Init(Core.Instance.App.stageData.phaseList[9].type,
                Core.Instance.App.stageData.phaseList[9].GetPrice() * (isMoneyTree ? 2 : 1));
            fever.FeverActive();
        }
        Time.timeScale = 1;
        isMovePlay = false;
    }
    /// <summary>
    /// Not passed to SetRewardAction in this class; its body matches OnFinished.
    /// </summary>
    public void OnSkipped()
    {
        if (LocalData.I.nowState != GameManager.STATE.FEVER)
        {
            GameManager.Instance.ChangePhase(GameManager.STATE.FEVER);
            Screen.orientation = ScreenOrientation.Portrait;
            fever.Init(Core.Instance.App.stageData.phaseList[9].type,
                Core.Instance.App.stageData.phaseList[9].GetPrice() * (isMoneyTree ? 2 : 1));
            fever.FeverActive();
        }
        Time.timeScale = 1;
        isMovePlay = false;
    }
}
