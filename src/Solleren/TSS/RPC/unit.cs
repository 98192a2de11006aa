/*
 * Unit holds one unit's card layout: three attack slots (front, middle, back), three support
 * slots, plus its position, village and movement state. Most queries go through GetCardIds, which
 * returns the slot ids for one role, or all six when the role is null, and then pass them to a
 * CardModelBase for troop, morale, combat-power and troop-queue lookups. SetCardIds writes one
 * role's three slots and clears that same id from the other role, so a card sits in only one role.
 * ToString writes the fields as a JSON object, and the static Parse methods rebuild units from
 * JSON through JsonMapper and JsonExtensions.Create.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;
using UnityEngine;
using Solleren.TSS.Models;

namespace Solleren.TSS.RPC
{
	
///<summary>
/// ユニット
/// </summary>
public class Unit : IEntityItem, IJsonLoadable<Unit>
{
    /// <summary>
    /// Leaves every id at 0 or null and MoveType at 0.
    /// </summary>
    public Unit() { }

    /// <summary>
    /// Copies each argument into the property of the same meaning, with no checks for duplicate
    /// card ids across slots.
    /// </summary>
    public Unit(int unitId, int villageId, int? x, int? y, int? frontCardId, int? middleCardId, int? backCardId, int? frontSupportCardId, int? middleSupportCardId, int? backSupportCardId, int moveType)
    {
        UnitId = unitId;
        VillageId = villageId;
        X = x;
        Y = y;
        FrontCardId = frontCardId;
        MiddleCardId = middleCardId;
        BackCardId = backCardId;
        FrontSupportCardId = frontSupportCardId;
        MiddleSupportCardId = middleSupportCardId;
        BackSupportCardId = backSupportCardId;
        MoveType = moveType;
    }

	/// <summary>
	/// Same value as UnitId, exposed through IEntityItem.
	/// </summary>
	public int EntityId { get { return UnitId; } }

    /// <summary>
    /// ToString does not write this delegate, and Clone hands the copy the same delegate reference.
    /// </summary>
    public Func<Action, bool> ValidateAndSaveAction { get; set; }



    /// <summary>
    /// 指定したロールの全カードがサポートスキルを所持しているかどうか
    /// </summary>
    /// <param name="cardModel"></param>
    /// <returns></returns>
    public bool IsAllSupportCardsHaveSupportSkill(CardModelBase cardModel)
    {
        // Uses only the support slots. Empty slots and ids that cardModel.Cards cannot resolve are
        // skipped, and All over an empty sequence is true, so a unit with no support cards returns
        // true.
        return this.GetCardIds(CardCharacter.Role.SUPPORT)
            .Where(id => id.HasValue)
            .Select(id => cardModel.Cards.GetById(id.Value))
            .Where(card => card != null)
            .All(card => card.HasSupportSkill());
    }

	/// <summary>
	/// 指定したロールのカードの士気が全員最高になっているか。
	/// </summary>
	/// <param name="role">Role.</param>
	public bool IsMoralMax(CardCharacter.Role? role, CardModelBase cardModel)
    {
        // A null role checks all six slots. Empty slots and unknown cards count as satisfied, so
        // an all-empty unit returns true.
        return this.GetCardIds(role)
            .All(cardId => {
                if (!cardId.HasValue) return true;
                var card = cardModel.Cards.GetById(cardId.Value);
                if (card == null) return true;
                // Morale counts as maxed at 100 or above, so 100 or 120 pass and 99 fails.
                return cardModel.GetNowMorale(card.CardId) >= 100;
            });
	}
	/// <summary>
	/// 戦闘員の現在の兵士数を取得する
	/// </summary>
	/// <returns>The troop count.</returns>
	public int GetTroopCount(CardModelBase cardModel)
    {
        // Passes the three attack slot ids, nulls included, so support cards add no troops.
        return cardModel.GetTotalTroopCount(this.GetCardIds(CardCharacter.Role.ATTACK));
    }

	/// <summary>
	///  指定したロールのカードがいずれか兵士生産中であるかどうか
	/// </summary>
	/// <returns><c>true</c>, if any producing was operated, <c>false</c> otherwise.</returns>
	/// <param name="role">役割、nullを指定すると全ロールを対象にする</param>
	public bool IsProducingTroop(CardCharacter.Role? role, CardModelBase cardModel)
    {
        // True as soon as one non-empty slot's card has an entry in TroopQueue. Empty slots never
        // match.
        return this.GetCardIds(role)
            .Any(cardId => cardId.HasValue && cardModel.TroopQueue.GetByCardID(cardId.Value) != null);
    }

	/// <summary>
	/// 指定したロールのカードに、アシストしている者がいずれか兵士生産中であるかどうか
	/// </summary>
	/// <returns><c>true</c>, if any producing for assist card , <c>false</c> otherwise.</returns>
	/// <param name="role">役割、nullを指定すると全ロールを対象にする</param>
	public bool IsProducingTroopForAssistCard(CardCharacter.Role? role, CardModelBase cardModel)
    {
        return this.GetCardIds(role)
            .Any(cardId => {
                // Checks the queue for the card that assists the slot card, not for the slot card
                // itself. Empty slots, and cards with no assist card, yield false for that slot.
                var assistCard = cardId == null ? null : cardModel.GetAssistCard(cardId.Value);
                return assistCard != null && cardModel.TroopQueue.GetByCardID(assistCard.CardId) != null;
            });
    }

	/// <summary>
	/// 戦闘力の取得
	/// </summary>
	/// <returns>戦闘力（張りぼて分を除く）</returns>
	public int GetCombatPower(CardModelBase cardModel, bool isIncludeTroopBonus)
    {
        // Like GetTroopCount, only the attack slots count. The bonus flag is passed through
        // unchanged.
        return cardModel.CalculateTotalCombatPower(this.GetCardIds(CardCharacter.Role.ATTACK), isIncludeTroopBonus);
    }

    /// <summary>
    /// 配置カードのHPと士気の更新
    /// </summary>
    public void TouchNowHpAndMorale(CardModelBase cardModel)
    {
        // Touches every filled slot in both roles, in slot order.
        foreach (var cardId in this.GetCardIds(null))
        {
            if (cardId == null) continue;
            cardModel.TouchNowHpAndMorale((int)cardId);
        }
    }

    /// <summary>
    /// カードIDを持ってるかどうか
    /// </summary>
    public bool Has(CardCharacter.Role? role,int cardId)
    {
        // Null slots never equal an int, so an empty slot never matches. A null role searches all
        // six slots.
        return this.GetCardIds(role).Any(x => x == cardId);
    }

    /// <summary>
    /// 等しいかどうか
    /// </summary>
    /// <param name="editingUnit">Editing unit.</param>
    public bool Equals(Unit editingUnit)
    {
        // Compares only the six card ids, position by position, so two units with different
        // UnitId, position or MoveType still count as equal if their cards match.
        return GetCardIds(null).SequenceEqual(editingUnit.GetCardIds(null));
    }
    /// <summary>
    /// 六つの枠がすべて空かどうか
    /// </summary>
    public bool IsEmpty()
    {
        return IsEmpty(null);
    }

    /// <summary>
    /// 空かどうか
    /// </summary>
    /// <param name="role">Role.</param>
    public bool IsEmpty(CardCharacter.Role? role)
    {
        // A role other than ATTACK or SUPPORT yields three nulls from GetCardIds, so this returns
        // true for it.
        return this.GetCardIds(role).All(x => x == null);
    }




    /// <summary>
    /// 部隊移動中かどうか
    /// </summary>
    public bool IsMoving()
    {
        // The stored int is cast to the enum unchecked, so any value other than the three stay
        // states counts as moving, including values the enum does not name.
        var moveType = (UnitSet.MoveType) this.MoveType;
        return !(moveType == UnitSet.MoveType.Stay ||
                 moveType == UnitSet.MoveType.StayOther ||
                 moveType == UnitSet.MoveType.WarStayOther);
    }

	/// <summary>
	/// 編成できるかどうか
	/// </summary>
	/// <returns><c>true</c>, if edit was caned, <c>false</c> otherwise.</returns>
	public bool CanEdit()
    {
        // Editing the unit's cards is allowed only in Stay. The stay-elsewhere states are
        // excluded.
        return this.MoveType == (int)UnitSet.MoveType.Stay;
    }

	/// <summary>
	/// アシストカードの編成が可能か
	/// </summary>
	/// <returns><c>true</c>, if edit assist card was caned, <c>false</c> otherwise.</returns>
	public bool CanEditAssistCard()
    {
        // Assist cards can also be edited while the unit is in Dungeon, unlike CanEdit.
        var moveType = (UnitSet.MoveType)this.MoveType;
        switch (moveType)
        {
            case UnitSet.MoveType.Stay:
            case UnitSet.MoveType.Dungeon:
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// ユニットの部隊構成
    /// </summary>
    /// <param name="cardIdsOnDeck">Card identifiers on deck.</param>
    public void SetCardIds(List<int?> cardIdsOnDeck, CardCharacter.Role cardRole)
    {
        // Roles other than ATTACK and SUPPORT are ignored. The list must hold at least three
        // entries, or the setter throws IndexOutOfRangeException.
        switch (cardRole)
        {
            case CardCharacter.Role.ATTACK:
                this.SetAttackCardIds(cardIdsOnDeck.ToArray());
                break;
            case CardCharacter.Role.SUPPORT:
                this.SetSupportCardIds(cardIdsOnDeck.ToArray());
                break;
        }
    }

	/// <summary>
	/// カードを外す
	/// </summary>
	/// <param name="cardId">Card identifier.</param>
	public void RemoveCard(int cardId)
	{
		// Clears every slot that holds cardId, in both roles, so a duplicated id is removed
		// everywhere.
		if (this.FrontCardId == cardId && this.FrontCardId != null) this.FrontCardId = null;
		if (this.MiddleCardId == cardId && this.MiddleCardId != null) this.MiddleCardId = null;
		if (this.BackCardId == cardId && this.BackCardId != null) this.BackCardId = null;
		if (this.FrontSupportCardId == cardId && this.FrontSupportCardId != null) this.FrontSupportCardId = null;
		if (this.MiddleSupportCardId == cardId && this.MiddleSupportCardId != null) this.MiddleSupportCardId = null;
		if (this.BackSupportCardId == cardId && this.BackSupportCardId != null) this.BackSupportCardId = null;
	}

	/// <summary>
	/// ユニットをクローンする
	/// </summary>
	/// <returns>クローンした値</returns>
	public Unit Clone()
	{
		// Makes a shallow copy. All fields are value types apart from the delegate, so the card
		// ids can be changed on the copy without touching the original.
		return (Unit)this.MemberwiseClone();
	}
    /// <summary>
    /// 六つの枠のカードIDsを取得する
    /// </summary>
    public int?[] GetCardIds()
    {
        return GetCardIds(null);
    }

    /// <summary>
    /// 移動種別の値 (MoveType)
    /// </summary>
    public static class MoveTypes
    {
        /// <summary>配置中（拠点に待機）</summary>
        public const int SETTING = (int)UnitSet.MoveType.Stay;
    }

    /// <summary>
    /// カードIDsを取得する
    /// </summary>
    public int?[] GetCardIds(CardCharacter.Role? cardRole)
    {
        // Slot order is front, middle, back. A null role gives the attack three followed by the
        // support three.
        if (cardRole != null)
        {
            switch (cardRole.Value)
            {
                case CardCharacter.Role.ATTACK:
                    {
                        return new[] { FrontCardId, MiddleCardId, BackCardId };
                    }
                case CardCharacter.Role.SUPPORT:
                    {
                        return new[] { FrontSupportCardId, MiddleSupportCardId, BackSupportCardId };
                    }
            }
            // An unhandled role yields three empty slots rather than throwing.
            return new int?[3];
        }

        return GetCardIds(CardCharacter.Role.ATTACK)
            .Concat(GetCardIds(CardCharacter.Role.SUPPORT)).ToArray();
    }

    /// <summary>
    /// 攻撃役割カードIDsをセットする
    /// </summary>
    /// <param name="attackCardIds">Attack card identifiers.</param>
    private void SetAttackCardIds(int?[] attackCardIds)
    {
        // Only the first three elements are read. Any extra elements are ignored.
        FrontCardId = attackCardIds[0];
        MiddleCardId = attackCardIds[1];
        BackCardId = attackCardIds[2];

        // Clears any support slot that now repeats an attack id. Example: with MiddleSupportCardId
        // 7, setting attack {7, null, 3} sets MiddleSupportCardId to null. A null id only re-nulls
        // slots that are already empty.
        foreach (var id in attackCardIds)
        {
            if (FrontSupportCardId == id) FrontSupportCardId = null;
            if (MiddleSupportCardId == id) MiddleSupportCardId = null;
            if (BackSupportCardId == id) BackSupportCardId = null;
        }
    }

    /// <summary>
    /// 支援役割カードIDsをセットする
    /// </summary>
    /// <param name="supportCardIds">Card identifiers on support card.</param>
    private void SetSupportCardIds(int?[] supportCardIds)
    {
        // Mirrors SetAttackCardIds with the roles swapped: the first three elements fill front,
        // middle and back support.
        FrontSupportCardId = supportCardIds[0];
        MiddleSupportCardId = supportCardIds[1];
        BackSupportCardId = supportCardIds[2];

        // Clears any attack slot that now repeats a support id, so moving a card to support
        // removes it from attack.
        foreach (var id in supportCardIds)
        {
            if (FrontCardId == id) FrontCardId = null;
            if (MiddleCardId == id) MiddleCardId = null;
            if (BackCardId == id) BackCardId = null;
        }
    }
	///<summary>
	/// ユニットＩＤ
	/// </summary>
	public int UnitId { get; set; }
	///<summary>
	/// 村ID
	/// </summary>
	public int VillageId { get; set; }
	///<summary>
	/// 駐留中の座標X
	/// </summary>
	public int? X { get; set; }
	///<summary>
	/// 駐留中の座標Y
	/// </summary>
	public int? Y { get; set; }
	///<summary>
	/// 前衛（カードIＤ）
	/// </summary>
	public int? FrontCardId { get; set; }
	///<summary>
	/// 中衛（カードIＤ）
	/// </summary>
	public int? MiddleCardId { get; set; }
	///<summary>
	/// 後衛（カードIＤ）
	/// </summary>
	public int? BackCardId { get; set; }
	///<summary>
	/// 前衛支援（カードIＤ）
	/// </summary>
	public int? FrontSupportCardId { get; set; }
	///<summary>
	/// 中衛支援（カードIＤ）
	/// </summary>
	public int? MiddleSupportCardId { get; set; }
	///<summary>
	/// 後衛支援（カードIＤ）
	/// </summary>
	public int? BackSupportCardId { get; set; }
	///<summary>
	/// 移動状態
	/// </summary>
	public int MoveType { get; set; }


    /// <summary>
    /// Writes the fields in declaration order under snake_case keys. Nullable fields are written as
    /// a bare null instead of being passed to JsonExtensions.ToJson.
    /// </summary>
    public override string ToString()
    {
        List<string> l = new List<string>();
        l.Add("\"unit_id\":" + JsonExtensions.ToJson(this.UnitId));
        l.Add("\"village_id\":" + JsonExtensions.ToJson(this.VillageId));
        l.Add("\"x\":" + (this.X == null ? "null" : JsonExtensions.ToJson(this.X)));
        l.Add("\"y\":" + (this.Y == null ? "null" : JsonExtensions.ToJson(this.Y)));
        l.Add("\"front_card_id\":" + (this.FrontCardId == null ? "null" : JsonExtensions.ToJson(this.FrontCardId)));
        l.Add("\"middle_card_id\":" + (this.MiddleCardId == null ? "null" : JsonExtensions.ToJson(this.MiddleCardId)));
        l.Add("\"back_card_id\":" + (this.BackCardId == null ? "null" : JsonExtensions.ToJson(this.BackCardId)));
        l.Add("\"front_support_card_id\":" + (this.FrontSupportCardId == null ? "null" : JsonExtensions.ToJson(this.FrontSupportCardId)));
        l.Add("\"middle_support_card_id\":" + (this.MiddleSupportCardId == null ? "null" : JsonExtensions.ToJson(this.MiddleSupportCardId)));
        l.Add("\"back_support_card_id\":" + (this.BackSupportCardId == null ? "null" : JsonExtensions.ToJson(this.BackSupportCardId)));
        l.Add("\"move_type\":" + JsonExtensions.ToJson(this.MoveType));
        // Example output begins {"unit_id":5,"village_id":2,"x":null,... and ends with
        // "move_type".
        return "{" + string.Join(",", l.ToArray()) + "}";
    }
    /// <summary>
    /// Ignores this instance's state and returns a newly parsed Unit.
    /// </summary>
    public Unit LoadJson(JsonData json)
    {
        return Unit.Parse(json);
    }

    /// <summary>
    /// Parses the text with JsonMapper.ToObject, then builds the object through the JsonData
    /// overload.
    /// </summary>
    public static Unit Parse(string json)
    {
        return Unit.Parse(JsonMapper.ToObject(json));
    }

    public static Unit Parse(JsonData jsonData)
    {
        return Solleren.TSS.RPC.JsonExtensions.Create<Unit>(jsonData, null);
    }

    /// <summary>
    /// Expects the JSON to be an array of unit objects.
    /// </summary>
    public static List<Unit> ParseList(string json)
    {
        return Solleren.TSS.RPC.JsonExtensions.Create<List<Unit>>(JsonMapper.ToObject(json), null);
    }
}

}
