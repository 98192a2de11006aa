/*
 * Maps a card detail view type to a fixed set of flags that tell the detail view which buttons and
 * readouts to show. The constructor sets every flag once from the type. After that, only
 * SkillOperate and IsUnionMaterial can be changed from outside; the other flags keep private
 * setters.
 */
using Solleren.TSS.Models.Card;

/// <summary>
/// カード詳細表示クラスの表示状態を保存するクラス
/// </summary>
public class CardDetailViewStatus
{
	/// <summary>
	/// 表示タイプ
	/// </summary>
	public CardDetailType ViewType { get; private set; }
	/// <summary>
	/// 売却ボタンの表示フラグ
	/// </summary>
	public bool SellButton { get; private set; }
	/// <summary>
	/// 防衛設定ボタンの表示フラグ
	/// </summary>
	public bool ProtectButton { get; private set; }
	/// <summary>
	/// 生産ボタンの表示フラグ
	/// </summary>
	public bool ProductionButton { get; private set; }
	/// <summary>
	/// スキルの操作を有効にするフラグ
	/// </summary>
	public bool SkillOperate { get; set; }
	/// <summary>
	/// 兵数の表示フラグ
	/// </summary>
	public bool TroopProduction { get; private set; }
	/// <summary>
	/// 士気の表示フラグ
	/// </summary>
	public bool Morale { get; private set; }
	/// <summary>
	/// サポートカードボタンの表示フラグ
	/// </summary>
	public bool AssistCardButton { get; private set; }
	/// <summary>
	/// パラメータサポートスキルのボタンの表示フラグ
	/// </summary>
	public bool ParameterAssist { get; private set; }
	/// <summary>
	/// 素材ユニオンかを表すフラグ
	/// </summary>
	public bool IsUnionMaterial { get; set; }

	/// <summary>
	/// コンストラクタ
	/// </summary>
	/// <param name="type">カード詳細の表示タイプ</param>
	public CardDetailViewStatus(CardDetailType type)
	{
		// The switch below has no default branch, so a type not listed there leaves all eight
		// flags at false, the default for bool.
		this.ViewType = type;
		// Union-material state does not depend on the view type, so it starts false for every type
		// and is left for callers to set.
		this.IsUnionMaterial = false;
		// ビューのタイプによって、表示状態を示すフラグを初期化する
		switch (type)
		{
			// Deck is the only type that turns on the sell, protect, production and skill-operate
			// flags. Every other listed type sets all four of these to false.
			case CardDetailType.Deck:
				this.SellButton = true;
				this.ProtectButton = true;
				this.ProductionButton = true;
				// スキルの操作を有効にする
				this.SkillOperate = true;
				this.TroopProduction = true;
				this.Morale = true;
				this.AssistCardButton = true;
				this.ParameterAssist = true;
				break;
			// Besides Deck, troop production is shown for Duel, Sortie, WarSortie, TowerDeck and
			// TowerNPC. War, TakeOver, Strife, Dungeon, AssistDeck, WarCardSelector and
			// VillageDeck hide it.
			case CardDetailType.Duel:
				this.SellButton = false;
				this.ProtectButton = false;
				this.ProductionButton = false;
				this.SkillOperate = false;
				this.TroopProduction = true;
				this.Morale = true;
				this.AssistCardButton = true;
				this.ParameterAssist = true;
				break;
			// War, TakeOver, Strife, Dungeon, AssistDeck and WarCardSelector all set the same
			// flags: only morale, the assist card button and parameter assist are shown.
			case CardDetailType.War:
				this.SellButton = false;
				this.ProtectButton = false;
				this.ProductionButton = false;
				this.SkillOperate = false;
				this.TroopProduction = false;
				this.Morale = true;
				this.AssistCardButton = true;
				this.ParameterAssist = true;
				break;
			case CardDetailType.Sortie:
				this.SellButton = false;
				this.ProtectButton = false;
				this.ProductionButton = false;
				this.SkillOperate = false;
				this.TroopProduction = true;
				this.Morale = true;
				this.AssistCardButton = true;
				this.ParameterAssist = true;
				break;
			case CardDetailType.TakeOver:
				this.SellButton = false;
				this.ProtectButton = false;
				this.ProductionButton = false;
				this.SkillOperate = false;
				this.TroopProduction = false;
				this.Morale = true;
				this.AssistCardButton = true;
				this.ParameterAssist = true;
				break;
			case CardDetailType.Strife:
				this.SellButton = false;
				this.ProtectButton = false;
				this.ProductionButton = false;
				this.SkillOperate = false;
				this.TroopProduction = false;
				this.Morale = true;
				this.AssistCardButton = true;
				this.ParameterAssist = true;
				break;
			case CardDetailType.Dungeon:
				this.SellButton = false;
				this.ProtectButton = false;
				this.ProductionButton = false;
				this.SkillOperate = false;
				this.TroopProduction = false;
				this.Morale = true;
				this.AssistCardButton = true;
				this.ParameterAssist = true;
				break;
			case CardDetailType.AssistDeck:
				this.SellButton = false;
				this.ProtectButton = false;
				this.ProductionButton = false;
				this.SkillOperate = false;
				this.TroopProduction = false;
				this.Morale = true;
				this.AssistCardButton = true;
				this.ParameterAssist = true;
				break;
			case CardDetailType.WarSortie:
				this.SellButton = false;
				this.ProtectButton = false;
				this.ProductionButton = false;
				this.SkillOperate = false;
				this.TroopProduction = true;
				this.Morale = true;
				this.AssistCardButton = true;
				this.ParameterAssist = true;
				break;
			case CardDetailType.WarCardSelector:
				this.SellButton = false;
				this.ProtectButton = false;
				this.ProductionButton = false;
				this.SkillOperate = false;
				this.TroopProduction = false;
				this.Morale = true;
				this.AssistCardButton = true;
				this.ParameterAssist = true;
				break;
			// VillageDeck is the only listed type that hides morale; it still shows the assist
			// card and parameter assist buttons.
			case CardDetailType.VillageDeck:
				this.SellButton = false;
				this.ProtectButton = false;
				this.ProductionButton = false;
				this.SkillOperate = false;
				this.TroopProduction = false;
				this.Morale = false;
				this.AssistCardButton = true;
				this.ParameterAssist = true;
				break;
			case CardDetailType.TowerDeck:
				this.SellButton = false;
				this.ProtectButton = false;
				this.ProductionButton = false;
				this.SkillOperate = false;
				this.TroopProduction = true;
				this.Morale = true;
				this.AssistCardButton = true;
				this.ParameterAssist = true;
				break;
			// TowerNPC is the only type that hides both assist buttons, while it still shows
			// troops and morale like Deck.
			case CardDetailType.TowerNPC:
				this.SellButton = false;
				this.ProtectButton = false;
				this.ProductionButton = false;
				this.SkillOperate = false;
				this.TroopProduction = true;
				this.Morale = true;
				this.AssistCardButton = false;
				this.ParameterAssist = false;
				break;
		}
	}
}
