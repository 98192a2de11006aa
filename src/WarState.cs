/// <summary>
/// 合戦の試合の状態（サーバーの war_state の値, 合戦の StrifeStates と同じ並び）
/// </summary>
public enum WarState
{
	InEntry = 0,
	Preparation = 1,
	BeforeTheStart = 2,
	InBattle = 3,
	AfterBattle = 4,
	RewardReceived = 5,
}
