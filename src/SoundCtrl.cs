/*
 * Static sound helpers over Framework.Core.Instance.Audio. Each play call looks up a sound row's
 * file name and type in soundDb and plays it only when the type matches the call's category, so a
 * BGM row passed to PlaySe is ignored. Volumes are kept as step indices in LocalData and mapped
 * through the tables below. NowBgm remembers the current BGM row so that repeated requests for it
 * do not restart it.
 */
using Framework;
using UnityEngine;

/*
 * 音再生関数まとめ
 * 音再生  ： SoundCtrl.PlaySe( MST_SOUND_DATA.ROW.Kettei )
 * 音停止  ： SoundCtrl.StopLoopSe()
 */
public class SoundCtrl : MonoBehaviour {
    
    public static MST_SOUND_DATA.ROW NowBgm{ get; private set; }
    /// <summary>
    /// Volume steps indexed by the saved level, so saved levels must stay within 0 to 3.
    /// </summary>
    private static readonly float[] BgmVolume = new float[]
    {
        0f, 0.3f, 0.6f, 1f
    };
    private static readonly float[] SeVolume = new float[]
    {
        0f, 0.3f, 0.6f, 1f
    };

    /// <summary>
    /// Starts with no BGM recorded, so the first PlayBgm call for any row plays it.
    /// </summary>
    void Awake()
    {
        NowBgm = MST_SOUND_DATA.ROW.None;
    }

	// Use this for initialization
	void Start () {
	}

    /// <summary>
    /// Pushes whatever step indices LocalData holds at this moment to the audio system.
    /// </summary>
    public static void Init()
    {
        Framework.Core.Instance.Audio.VolumeBgm = BgmVolume[LocalData.I.bgmLevel];
        Framework.Core.Instance.Audio.VolumeSe = SeVolume[LocalData.I.seLevel];
    }

    // BGM設定
    public static void AddBgmVolume()
    {
        // Steps up once and wraps, so from 3 (full) it goes to 0, which mutes.
        LocalData.I.bgmLevel = (LocalData.I.bgmLevel + 1) % BgmVolume.Length;
        Framework.Core.Instance.Audio.VolumeBgm = BgmVolume[LocalData.I.bgmLevel];
    }

    // SE設定
    public static void AddSeVolume()
    {
        LocalData.I.seLevel = (LocalData.I.seLevel + 1) % SeVolume.Length;
        Framework.Core.Instance.Audio.VolumeSe = SeVolume[LocalData.I.seLevel];
    }

    // 見つかったらOK
    public static void PlayBgm(MST_SOUND_DATA.ROW row)
    {
        string fileName = Framework.Core.Instance.App.soundDb.getStr((int)row, (int)MST_SOUND_DATA.COLUMN.filename);
        int type = Framework.Core.Instance.App.soundDb.getInt((int)row, (int)MST_SOUND_DATA.COLUMN.type);
        // The type check comes first, so a row that is not BGM leaves NowBgm unchanged.
        if (type != (int)MST_SOUND_TYPE.ROW.Bgm) { return; }
        // A request for the row already playing returns early, so the track is not restarted.
        if (NowBgm == row) { return; }
        NowBgm = row;
        Framework.Core.Instance.Audio.PlayBgm(fileName);
    }

    // 見つかったらOK
    public static void StopBgm()
    {
        // Clearing NowBgm lets the next PlayBgm of the same row start it again.
        NowBgm = MST_SOUND_DATA.ROW.None;
        Framework.Core.Instance.Audio.StopBgm();
    }

    // 見つかったらOK
    public static void PlaySe(string fileName)
    {
        // Loads the clip by name from Resources under Sounds/Se, bypassing the sound table and its
        // type check.
        var clip = Resources.Load("Sounds/Se/" + fileName) as AudioClip;
        Framework.Core.Instance.Audio.PlaySe(clip);
    }

    // 見つかったらOK
    public static void PlaySe(MST_SOUND_DATA.ROW row)
    {
        string fileName = Framework.Core.Instance.App.soundDb.getStr((int)row, (int)MST_SOUND_DATA.COLUMN.filename);
        int type = Framework.Core.Instance.App.soundDb.getInt((int)row, (int)MST_SOUND_DATA.COLUMN.type);
        if (type != (int)MST_SOUND_TYPE.ROW.Se) { return; }
        Framework.Core.Instance.Audio.PlaySe(fileName);
    }

    public static void PlayLoopSe(MST_SOUND_DATA.ROW row)
    {
        string fileName = Framework.Core.Instance.App.soundDb.getStr((int)row, (int)MST_SOUND_DATA.COLUMN.filename);
        int type = Framework.Core.Instance.App.soundDb.getInt((int)row, (int)MST_SOUND_DATA.COLUMN.type);
        // Looping rows must be of the Se type, the same check as PlaySe.
        if (type != (int)MST_SOUND_TYPE.ROW.Se) { return; }
        Framework.Core.Instance.Audio.PlayLoopSe(fileName);
    }

    // 見つかったらOK
    public static void PlayJingle(MST_SOUND_DATA.ROW row)
    {
        string fileName = Framework.Core.Instance.App.soundDb.getStr((int)row, (int)MST_SOUND_DATA.COLUMN.filename);
        int type = Framework.Core.Instance.App.soundDb.getInt((int)row, (int)MST_SOUND_DATA.COLUMN.type);
        if (type != (int)MST_SOUND_TYPE.ROW.Jingle) { return; }
        Framework.Core.Instance.Audio.Playjingle(fileName);
    }

    // 見つかったらOK
    public static void StopLoopSe()
    {
        Framework.Core.Instance.Audio.StopLoopSe();
    }
}
