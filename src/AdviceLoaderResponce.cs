using System.Collections.Generic;

using UnityEngine;

using Solleren.RPC;
using Solleren.IteratorTasks;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.Models.Tasks.Actions;
using Solleren.TSS.RPC;

/// <summary>
/// ヒントレスポンスクラス
/// </summary>
public class AdviceLoaderResponce
{
    /// <summary>
    /// 使用済みヒントのリスト
    /// </summary>
    public Dictionary<string, bool> UsedAdvices;
}
