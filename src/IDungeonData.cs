/// <summary>
/// ハントから探索のすべてのフェーズを通して使用する可能性のあるダンジョンに関する情報が集まったデータモデル用インターフェイス
/// </summary>
public interface IDungeonData
{
    /// <summary>
    /// ダンジョンID
    /// </summary>
    int DungeonId { get; }

    /// <summary>
    /// ダンジョンタイプ
    /// </summary>
    int DungeonType { get; }

    /// <summary>
    /// ダンジョン名
    /// </summary>
    string DungeonName { get; }

    /// <summary>
    /// 表示用のダンジョン名
    /// </summary>
    string DisplayName { get; }
    
    /// <summary>
    /// キャンペーン用の画像ID
    /// </summary>
    string CampaignImageId { get; }

    /// <summary>
    /// 期間限定の文字列
    /// </summary>
    string LimitedDungeonTerm { get; }
    
    /// <summary>
    /// 報酬リストを持っているか？
    /// </summary>
    bool HasRewardList { get; }

    /// <summary>
    /// 探索時間を短縮できるか？
    /// </summary>
    bool CanReduceTime { get; }
}
