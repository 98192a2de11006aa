using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.Rest;

/// <summary>
/// 抽卡画面テスト用モック初期化クラス
/// </summary>
public class LotMockInitializer : IMockInitializer
{
	/// <summary>
	/// モック情報を設定する
	/// </summary>
	public void InitializeMock() {}
}
