/// <summary>
/// オプション設定（音量）. 設定値は PlayerPrefs に保存され, 未設定なら最大音量 (1) になる
/// </summary>
public static class OptionController
{
    private const string MasterVolumeKey = "OptionMasterVolume";
    private const string BgmVolumeKey = "OptionBgmVolume";
    private const string SeVolumeKey = "OptionSeVolume";

    /// <summary>
    /// 保存されている音量を返す（0～1）
    /// </summary>
    public static void GetVolume(out float master, out float bgm, out float se)
    {
        master = PlayerPrefsUtil.GetFloat(MasterVolumeKey, 1f);
        bgm = PlayerPrefsUtil.GetFloat(BgmVolumeKey, 1f);
        se = PlayerPrefsUtil.GetFloat(SeVolumeKey, 1f);
    }
}
