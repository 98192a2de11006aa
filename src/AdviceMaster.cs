public class AdviceMaster
{
    /// <summary>
    /// MANY is -1 so that LOGIN is 0 and ONECE is 1; the constructor casts the raw int straight to
    /// this enum, so these values must match the master data.
    /// </summary>
    public enum REPEATED { MANY = -1, LOGIN, ONECE, };

    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="key">ヒントのキー</param>
    /// <param name="text">テキスト</param>
    /// <param name="imageId">画像ID</param>
    /// <param name="repeated">リピート再生</param>
    /// <param name="navi">ナビ大エリア</param>
    /// <param name="naviButtonName">ナビボタンの表示テキスト</param>
    public AdviceMaster(string key, string text, string imageId, int repeated, string navi, string naviButtonName)
    {
        AdviceId = key;
        Text = text;
        ImageId = imageId;
        Repeated = (REPEATED)repeated;
        NaviSceneName = navi;
        // An empty or null button label falls back to the scene name, so the jump button always
        // has text when a scene is set.
        NaviButtonName = !string.IsNullOrEmpty(naviButtonName) ? naviButtonName : navi;
        // The close label is read from the term table at construction, so later term changes are
        // not picked up by existing masters.
        CloseButtonName = TermDefinition.Instance.Close;
    }

    /// <summary>
    /// ヒントのキー
    /// </summary>
    public string AdviceId{ get; private set; }

    /// <summary>
    /// ヒントのテキスト
    /// </summary>
    public string Text { get; private set; }

    /// <summary>
    /// ヒントの画像ID
    /// </summary>
    public string ImageId { get; private set; }

    /// <summary>
    /// リピートするか
    /// </summary>
    public REPEATED Repeated { get; private set; }

    /// <summary>
    /// 遷移先のシーン名
    /// </summary>
    public string NaviSceneName { get; private set; }

    /// <summary>
    /// 遷移先ボタンの表示テキスト
    /// </summary>
    public string NaviButtonName { get; private set; }

    /// <summary>
    /// 閉じるボタンの表示テキスト
    /// </summary>
    public string CloseButtonName { get; private set; }

    /// <summary>
    /// Omits the button labels; the trailing comma is kept as is.
    /// </summary>
    public override string ToString()
    {
        return AdviceId + "," + Text + "," + ImageId + "," + Repeated + "," +
            NaviSceneName + ",";
    }
}
