using Solleren.TSS.RPC;
using Solleren.TSS.Models;

/// <summary>
/// 陣容戦レポートでどのPlayerListItemでも使うカードに関する情報の受け皿
/// </summary>
public interface IDuelReportCard
{
    /// <summary>
    /// カード番号
    /// </summary>
    int CardNumber { get; }

    /// <summary>
    /// 最大HP
    /// </summary>
    int MaxHp { get; }

    /// <summary>
    /// 開始時HP
    /// </summary>
    int StartHp { get; }

    /// <summary>
    /// 終了時HP
    /// </summary>
    int EndHp { get; }
}
