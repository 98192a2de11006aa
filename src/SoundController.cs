/*
 * Maps four scene music types to pairs of intro and loop track names held in a static table, and
 * plays them through SoundManager. Initialize must fill the table before any other call; until
 * then the names are null. BGM_TYPE_MAX is the "no type" value: the scene lookup returns it for
 * unknown scenes, and the play, query and stop methods ignore it.
 */
using System;

public class SoundController
{
	// ゲーム内で再生するBGM
	public struct BGMInfo
	{
		public string introBgmName;
		public string loopBgmName;
	}
	/// <summary>
	/// Sized by the enum's sentinel, so it holds one entry for each real type, four in all.
	/// </summary>
	private static BGMInfo[] bgmInfo = new BGMInfo[(int)BGM_TYPE.BGM_TYPE_MAX];

	// 基本、BGM_TYPEが追加された場合は、Initialize()に追記する必要あり
	public enum BGM_TYPE
	{
		TITLE = 0,
		CITY,
		MAP,
		WAR,

		BGM_TYPE_MAX
	}

	public static void Initialize ()
	{
		bgmInfo[(int)BGM_TYPE.TITLE].introBgmName = "title_intro";
		bgmInfo[(int)BGM_TYPE.TITLE].loopBgmName = "title_loop";

		bgmInfo[(int)BGM_TYPE.CITY].introBgmName = "city_intro";
		bgmInfo[(int)BGM_TYPE.CITY].loopBgmName = "city_loop";

		bgmInfo[(int)BGM_TYPE.MAP].introBgmName = "map_intro";
		bgmInfo[(int)BGM_TYPE.MAP].loopBgmName = "map_loop";

		bgmInfo[(int)BGM_TYPE.WAR].introBgmName = "war_intro";
		bgmInfo[(int)BGM_TYPE.WAR].loopBgmName = "war_loop";

	}

	// Scene遷移中でBGMが途切れないように再生する
	public static void PlayGameBgm(string bgmName)
	{
		// Does nothing when that track is already playing, which keeps it running across scene
		// changes.
		if (!SoundManager.Instance.IsPlaying(bgmName)) {
            SoundManager.Instance.StopAndFadeAll();
            SoundManager.Instance.WaitPlayBGM(null, bgmName, 3f, true);
		}
	}

	// BGMタイプを指定して再生する
	public static void PlayGameBgm(SoundController.BGM_TYPE bgmType, bool forceFadeInStarting)
	{
		if (bgmType == BGM_TYPE.BGM_TYPE_MAX) {
			return;
		}

		// If either the intro or the loop of this type is already playing, the call returns, so
		// the music is not restarted.
		if (SoundManager.Instance.IsPlaying(bgmInfo[(int)bgmType].introBgmName) ||
		    SoundManager.Instance.IsPlaying(bgmInfo[(int)bgmType].loopBgmName)) {
			return;
		}

		// Fades in when forced or when some BGM is already playing; otherwise the intro starts
		// directly. The loop name is then given to PlayBGMNext along with the intro name.
		if (forceFadeInStarting || SoundManager.Instance.IsPlayingBGM()) {
			SoundManager.Instance.PlayFadeInBGM(null, bgmInfo[(int)bgmType].introBgmName);
		} else {
			SoundManager.Instance.PlayBGM(null, bgmInfo[(int)bgmType].introBgmName);
		}
		
		SoundManager.Instance.PlayBGMNext(null, bgmInfo[(int)bgmType].loopBgmName, bgmInfo[(int)bgmType].introBgmName, true);
	}
	
	// BGMタイプを指定してLoopBGMを再生するよう設定する
	public static void SetToPlayLoopBGMNext(SoundController.BGM_TYPE bgmType)
	{
		if (bgmType == BGM_TYPE.BGM_TYPE_MAX) {
			return;
		}

		SoundManager.Instance.PlayBGMNext(null, bgmInfo[(int)bgmType].loopBgmName, bgmInfo[(int)bgmType].introBgmName, true);
	}
	
	// 指定したBGM1再生中かどうか
	public static bool IsPlayGameBgm(SoundController.BGM_TYPE bgmType)
	{
		if (bgmType == BGM_TYPE.BGM_TYPE_MAX) {
			return false;
		}

		if (SoundManager.Instance.IsPlaying(bgmInfo[(int)bgmType].introBgmName) ||
		   SoundManager.Instance.IsPlaying(bgmInfo[(int)bgmType].loopBgmName)) {
			return true;
		}

		return false;
	}
	
	// 指定したBGMタイプと違うBGMを全て止める
	public static void StopDifferentTypeOfBGM(SoundController.BGM_TYPE bgmType)
	{
		if (bgmType != BGM_TYPE.BGM_TYPE_MAX) {
			SoundManager.Instance.StopDifferentNameOfBGM(
			    bgmInfo[(int)bgmType].introBgmName, bgmInfo[(int)bgmType].loopBgmName);
		}
	}

	// SceneMasterのシーン名からBGM_TYPEを取得する
	public static BGM_TYPE GetBgmType(SceneMaster sceneMaster)
	{
		if (sceneMaster == null) {
			return BGM_TYPE.BGM_TYPE_MAX;
		} else if (sceneMaster.SceneID == "Title" || sceneMaster.SceneID == "WorldSelection") {
			return BGM_TYPE.TITLE;
		} else if (sceneMaster.SceneID == "City") {
			return BGM_TYPE.CITY;
		} else if (sceneMaster.SceneID == "Map") {
			return BGM_TYPE.MAP;
		} else if (sceneMaster.SceneID == "WarMap") {
			return BGM_TYPE.WAR;
		}

		return BGM_TYPE.BGM_TYPE_MAX;
	}

	// BGM名からBGM_TYPEを取得する
	public static BGM_TYPE GetBgmType(string bgmName, out bool isLoop)
	{
		// Checks the types in enum order and tests the intro name before the loop name, so the
		// first match wins. On a miss it returns BGM_TYPE_MAX with isLoop false. Calling this
		// before Initialize throws, because Equals is called on a null name.
		for (BGM_TYPE i = BGM_TYPE.TITLE; i < BGM_TYPE.BGM_TYPE_MAX; ++i) {
            if (bgmInfo[(int)i].introBgmName.Equals(bgmName)) {
				isLoop = false;
				return i;
			} else if (bgmInfo[(int)i].loopBgmName.Equals(bgmName)) {
				isLoop = true;
				return i;
			}
		}

		isLoop = false;
		return BGM_TYPE.BGM_TYPE_MAX;
	}
    
    // BGMをサスペンドさせる
    public static void SuspendGameBgm()
    {
        SoundManager.Instance.SuspendBGM();
    }

    // サスペンドしているBGMを再開させる
    public static void ResumeGameBgm()
    {
        SoundManager.Instance.ResumeBGM();
    }

}
