/*
 * Supplies ready-made results for card, skill-stock, deck, facility, troop, village and
 * user-preference calls of a coroutine-style RPC interface, building each response from a per-call
 * argument list rather than from a reply. Most calls come as a pair: a short overload that
 * forwards with a null error handler and null callbacks, and a full overload written as an
 * iterator. When that iterator is first advanced it asks HandleError whether to take the error
 * path. If not, it fetches an argument list from GetDummySuccess keyed by the call's own name,
 * casts the entries by position into the response fields, and invokes success. It then yields null
 * once and ends, and any state lives in HandleError and GetDummySuccess.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using MessagePack;


namespace Solleren.TSS.RPC
{
    public partial class APIDummy : APIInterface
    {
        /// <summary>
        /// An iterator: none of this body runs when the method is called, only when the returned
        /// enumerator is first advanced with MoveNext, for example by a Unity StartCoroutine.
        /// </summary>
        public IEnumerator CancelStrifeQueueBattle(int queueId, Action<CancelStrifeQueueBattleResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // A true result from HandleError skips the success callback entirely and goes straight
            // to the single yield, so each run invokes at most one outcome here.
            if (!HandleError(error)) {
                // The key is the call's own name, and entries are read by position in the order
                // the fields below are assigned: index 0 is the action type, index 1 the queue.
                var success_args = GetDummySuccess("CancelStrifeQueueBattle");
                // (int) is an unboxing cast, so entry 0 must be a boxed int exactly. A boxed long
                // throws InvalidCastException and a null entry throws NullReferenceException,
                // while a null entry 1 just leaves Queue null.
                success(new CancelStrifeQueueBattleResponse
                {
                    ActionType = (int)success_args[0],
                    Queue = (QueueBattle)success_args[1],
                });
            }
            // Yielding null makes a Unity coroutine wait one frame after success has already run;
            // the next MoveNext returns false and the call is finished.
            yield return null;
        }


        /// <summary>
        /// Not an iterator itself: it hands back the full overload's enumerator unchanged, so
        /// nothing runs until that enumerator is advanced.
        /// </summary>
        public IEnumerator TrainTroop(int cardId, int trainCount, Action<TrainTroopResponse> success)
        {
            // The three trailing nulls fill the error handler and both callbacks, so HandleError
            // always receives a null handler from this path.
            return TrainTroop(cardId, trainCount, success, null, null, null);
        }

        public IEnumerator TrainTroop(int cardId, int trainCount, Action<TrainTroopResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error)) {
                // The stored list for this name must hold a QueueTroop (or a derived type) at
                // index 1; a QueueBattle stored there throws InvalidCastException during MoveNext,
                // not at the call.
                var success_args = GetDummySuccess("TrainTroop");
                success(new TrainTroopResponse
                {
                    ActionType = (int)success_args[0],
                    Queue = (QueueTroop)success_args[1],
                });
            }
            // Like every full overload here, it yields exactly once whether the success or the
            // error path was taken.
            yield return null;
        }


        public IEnumerator CancelTrainTroop(int queueId, Action<CancelTrainTroopResponse> success)
        {
            // A caller that drops the returned enumerator without advancing it never sees success
            // or any error handling, because the iterator body has not started.
            return CancelTrainTroop(queueId, success, null, null, null);
        }

        public IEnumerator CancelTrainTroop(int queueId, Action<CancelTrainTroopResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error)) {
                var success_args = GetDummySuccess("CancelTrainTroop");
                // Unlike TrainTroop, index 1 here is a ResourceStatus rather than a queue, so
                // argument lists registered for these two names cannot be swapped.
                success(new CancelTrainTroopResponse
                {
                    ActionType = (int)success_args[0],
                    ResourceStatus = (ResourceStatus)success_args[1],
                });
            }
            yield return null;
        }


        public IEnumerator GetCardCharacter(IEnumerable<int?> cardId, int? deckType, Action<GetCardCharacterResponse> success)
        {
            // Forwards both nullable arguments unchanged, including null values, to the full
            // overload.
            return GetCardCharacter(cardId, deckType, success, null, null, null);
        }

        public IEnumerator GetCardCharacter(IEnumerable<int?> cardId, int? deckType, Action<GetCardCharacterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error)) {
                var success_args = GetDummySuccess("GetCardCharacter");
                // The cast needs a List<CardCharacter> itself; a CardCharacter[] or another
                // IEnumerable fails with InvalidCastException, while null leaves Card null.
                success(new GetCardCharacterResponse
                {
                    Card = (List<CardCharacter>)success_args[0],
                });
            }
            yield return null;
        }


        public IEnumerator SellCardCharacter(IEnumerable<int> cardId, Action<SellCardCharacterResponse> success)
        {
            // Forwarding overload; the card id sequence is passed through without being enumerated
            // here.
            return SellCardCharacter(cardId, success, null, null, null);
        }

        public IEnumerator SellCardCharacter(IEnumerable<int> cardId, Action<SellCardCharacterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error)) {
                var success_args = GetDummySuccess("SellCardCharacter");
                // Three entries in order: UserPoint, then ResourceSet, then the changed card list.
                // An entry in the wrong slot fails its cast when the iterator runs.
                success(new SellCardCharacterResponse
                {
                    UserPoint = (UserPoint)success_args[0],
                    Resource = (ResourceSet)success_args[1],
                    ChangeCard = (List<CardCharacter>)success_args[2],
                });
            }
            yield return null;
        }


        public IEnumerator ProtectCardCharacter(IEnumerable<int> cardId, bool protectFlg, Action<ProtectCardCharacterResponse> success)
        {
            // Forwarding overload with null error handler and callbacks.
            return ProtectCardCharacter(cardId, protectFlg, success, null, null, null);
        }

        public IEnumerator ProtectCardCharacter(IEnumerable<int> cardId, bool protectFlg, Action<ProtectCardCharacterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error)) {
                // No GetDummySuccess lookup happens for this name; success receives a response
                // with no fields set, so no argument list has to be registered under it.
                success(new ProtectCardCharacterResponse
                {
                });
            }
            yield return null;
        }


        public IEnumerator ReserveSkillStock(int cardId, int skillId, bool isEnchantStock, Action<ReserveSkillStockResponse> success)
        {
            // Forwarding overload; the bool flag is passed through as given.
            return ReserveSkillStock(cardId, skillId, isEnchantStock, success, null, null, null);
        }

        public IEnumerator ReserveSkillStock(int cardId, int skillId, bool isEnchantStock, Action<ReserveSkillStockResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error)) {
                var success_args = GetDummySuccess("ReserveSkillStock");
                // Index 0 is a UserPoint and index 1 a list of cards, the reverse of the order
                // used by SellCardCharacter, where the card list comes last.
                success(new ReserveSkillStockResponse
                {
                    UserPoint = (UserPoint)success_args[0],
                    Cards = (List<CardCharacter>)success_args[1],
                });
            }
            yield return null;
        }


        public IEnumerator UnionAddSkillStock(int cardId, int stockId, Action<UnionAddSkillStockResponse> success)
        {
            // Forwarding overload with null error handler and callbacks.
            return UnionAddSkillStock(cardId, stockId, success, null, null, null);
        }

        public IEnumerator UnionAddSkillStock(int cardId, int stockId, Action<UnionAddSkillStockResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error)) {
                var success_args = GetDummySuccess("UnionAddSkillStock");
                // Only index 0 is read; any further entries in the list stored for this name are
                // ignored.
                success(new UnionAddSkillStockResponse
                {
                    Cards = (List<CardCharacter>)success_args[0],
                });
            }
            yield return null;
        }


        public IEnumerator UnionSkillLimitBreak(int skillId, int baseCardId, int materialCardId, Action<UnionSkillLimitBreakResponse> success)
        {
            // Forwarding overload; the three ids keep their order.
            return UnionSkillLimitBreak(skillId, baseCardId, materialCardId, success, null, null, null);
        }

        public IEnumerator UnionSkillLimitBreak(int skillId, int baseCardId, int materialCardId, Action<UnionSkillLimitBreakResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error)) {
                var success_args = GetDummySuccess("UnionSkillLimitBreak");
                // HelpMessage at index 1 uses a reference cast to string: a null entry gives a
                // null message, while a non-string entry throws InvalidCastException.
                success(new UnionSkillLimitBreakResponse
                {
                    Card = (CardCharacter)success_args[0],
                    HelpMessage = (string)success_args[1],
                });
            }
            yield return null;
        }


        public IEnumerator UnionSkillEnchant(int skillId, int baseCardId, int materialCardId, Action<UnionSkillEnchantResponse> success)
        {
            // Forwarding overload; same argument shape as UnionSkillLimitBreak.
            return UnionSkillEnchant(skillId, baseCardId, materialCardId, success, null, null, null);
        }

        public IEnumerator UnionSkillEnchant(int skillId, int baseCardId, int materialCardId, Action<UnionSkillEnchantResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error)) {
                var success_args = GetDummySuccess("UnionSkillEnchant");
                // Uses the same two-entry layout as UnionSkillLimitBreak, a card then a string,
                // but is looked up under its own name.
                success(new UnionSkillEnchantResponse
                {
                    Card = (CardCharacter)success_args[0],
                    HelpMessage = (string)success_args[1],
                });
            }
            yield return null;
        }


        public IEnumerator GetSkillStock(Action<GetSkillStockResponse> success)
        {
            // The only arguments forwarded are the callback and three nulls, since the call takes
            // no request data.
            return GetSkillStock(success, null, null, null);
        }

        public IEnumerator GetSkillStock(Action<GetSkillStockResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error)) {
                var success_args = GetDummySuccess("GetSkillStock");
                // A single entry holding a List<SkillStock>; the same type is also read by
                // DeleteSkillStock under a different key.
                success(new GetSkillStockResponse
                {
                    SkillStock = (List<SkillStock>)success_args[0],
                });
            }
            yield return null;
        }


        public IEnumerator CheckSkillStock(int cardId, int skillId, Action<CheckSkillStockResponse> success)
        {
            // Forwarding overload with null error handler and callbacks.
            return CheckSkillStock(cardId, skillId, success, null, null, null);
        }

        public IEnumerator CheckSkillStock(int cardId, int skillId, Action<CheckSkillStockResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error)) {
                var success_args = GetDummySuccess("CheckSkillStock");
                // Four entries, with two unboxed ints at indexes 2 and 3. For example, entries
                // {skill, "text", 3, 0} give StockQuantity 3 and ItemStockKeepEnchantNum 0, while
                // a null at index 2 or 3 throws NullReferenceException.
                success(new CheckSkillStockResponse
                {
                    Skill = (Skill)success_args[0],
                    WarningMessage = (string)success_args[1],
                    StockQuantity = (int)success_args[2],
                    ItemStockKeepEnchantNum = (int)success_args[3],
                });
            }
            yield return null;
        }


        public IEnumerator DeleteSkillStock(int stockId, Action<DeleteSkillStockResponse> success)
        {
            // Forwarding overload with null error handler and callbacks.
            return DeleteSkillStock(stockId, success, null, null, null);
        }

        public IEnumerator DeleteSkillStock(int stockId, Action<DeleteSkillStockResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error)) {
                var success_args = GetDummySuccess("DeleteSkillStock");
                // Reads the full stock list from index 0, the same shape GetSkillStock returns.
                success(new DeleteSkillStockResponse
                {
                    SkillStock = (List<SkillStock>)success_args[0],
                });
            }
            yield return null;
        }


        public IEnumerator DeleteSkill(int skillId, int cardId, bool chargeFlg, Action<DeleteSkillResponse> success)
        {
            // Forwarding overload; the charge flag is passed through unchanged.
            return DeleteSkill(skillId, cardId, chargeFlg, success, null, null, null);
        }

        public IEnumerator DeleteSkill(int skillId, int cardId, bool chargeFlg, Action<DeleteSkillResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error)) {
                // Like ProtectCardCharacter, this skips GetDummySuccess and reports an empty
                // response.
                success(new DeleteSkillResponse
                {
                });
            }
            yield return null;
        }


        public IEnumerator DeleteSkillEnchant(int skillId, int cardId, Action<DeleteSkillEnchantResponse> success)
        {
            // Forwarding overload with null error handler and callbacks.
            return DeleteSkillEnchant(skillId, cardId, success, null, null, null);
        }

        public IEnumerator DeleteSkillEnchant(int skillId, int cardId, Action<DeleteSkillEnchantResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error)) {
                var success_args = GetDummySuccess("DeleteSkillEnchant");
                // Index 0 must be a Skill or null; nothing else from the stored list is read.
                success(new DeleteSkillEnchantResponse
                {
                    Skill = (Skill)success_args[0],
                });
            }
            yield return null;
        }


        public IEnumerator SetWarCards(IEnumerable<int?> cardIds, Action<SetWarCardsResponse> success)
        {
            // Forwarding overload; null ids inside the sequence are passed along as they are.
            return SetWarCards(cardIds, success, null, null, null);
        }

        public IEnumerator SetWarCards(IEnumerable<int?> cardIds, Action<SetWarCardsResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error)) {
                // Empty response with no GetDummySuccess lookup; the ids are not enumerated on
                // this path.
                success(new SetWarCardsResponse
                {
                });
            }
            yield return null;
        }


        public IEnumerator SetStrifeCards(IEnumerable<int?> cardIds, Action<SetStrifeCardsResponse> success)
        {
            // Forwarding overload for the strife counterpart of SetWarCards.
            return SetStrifeCards(cardIds, success, null, null, null);
        }

        public IEnumerator SetStrifeCards(IEnumerable<int?> cardIds, Action<SetStrifeCardsResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error)) {
                // Same empty-response path as SetWarCards.
                success(new SetStrifeCardsResponse
                {
                });
            }
            yield return null;
        }


        public IEnumerator GetWarCards(Action<GetWarCardsResponse> success)
        {
            // Forwarding overload with null error handler and callbacks.
            return GetWarCards(success, null, null, null);
        }

        public IEnumerator GetWarCards(Action<GetWarCardsResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error)) {
                var success_args = GetDummySuccess("GetWarCards");
                // The entry must be a List<int?>; a List<int> throws InvalidCastException because
                // list types with different element types are unrelated for casting.
                success(new GetWarCardsResponse
                {
                    CardIds = (List<int?>)success_args[0],
                });
            }
            yield return null;
        }


        public IEnumerator GetStrifeCards(Action<GetStrifeCardsResponse> success)
        {
            // Forwarding overload with null error handler and callbacks.
            return GetStrifeCards(success, null, null, null);
        }

        public IEnumerator GetStrifeCards(Action<GetStrifeCardsResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error)) {
                var success_args = GetDummySuccess("GetStrifeCards");
                // Same List<int?> requirement as GetWarCards, looked up under this call's name.
                success(new GetStrifeCardsResponse
                {
                    CardIds = (List<int?>)success_args[0],
                });
            }
            yield return null;
        }


        public IEnumerator GetCardsForWarDeckBuilding(Action<GetCardsForWarDeckBuildingResponse> success)
        {
            // Forwarding overload with null error handler and callbacks.
            return GetCardsForWarDeckBuilding(success, null, null, null);
        }

        public IEnumerator GetCardsForWarDeckBuilding(Action<GetCardsForWarDeckBuildingResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error)) {
                var success_args = GetDummySuccess("GetCardsForWarDeckBuilding");
                // One entry, a List<CardCharacter>, the same layout as the strife deck-building
                // call below.
                success(new GetCardsForWarDeckBuildingResponse
                {
                    Cards = (List<CardCharacter>)success_args[0],
                });
            }
            yield return null;
        }


        public IEnumerator GetCardsForStrifeDeckBuilding(Action<GetCardsForStrifeDeckBuildingResponse> success)
        {
            // Forwarding overload with null error handler and callbacks.
            return GetCardsForStrifeDeckBuilding(success, null, null, null);
        }

        public IEnumerator GetCardsForStrifeDeckBuilding(Action<GetCardsForStrifeDeckBuildingResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error)) {
                var success_args = GetDummySuccess("GetCardsForStrifeDeckBuilding");
                // Same single-list layout as GetCardsForWarDeckBuilding, under its own key.
                success(new GetCardsForStrifeDeckBuildingResponse
                {
                    Cards = (List<CardCharacter>)success_args[0],
                });
            }
            yield return null;
        }


        public IEnumerator GetTransitionFromWarFooter(Action<GetTransitionFromWarFooterResponse> success)
        {
            // Forwarding overload with null error handler and callbacks.
            return GetTransitionFromWarFooter(success, null, null, null);
        }

        public IEnumerator GetTransitionFromWarFooter(Action<GetTransitionFromWarFooterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error)) {
                var success_args = GetDummySuccess("GetTransitionFromWarFooter");
                // (bool) unboxes entry 0, so it must be a boxed bool; a null entry throws
                // NullReferenceException rather than reading as false.
                success(new GetTransitionFromWarFooterResponse
                {
                    IsTransitionStrife = (bool)success_args[0],
                });
            }
            yield return null;
        }


        public IEnumerator BuildFacility(int villageId, int panelId, int? facilityId, bool useCp, Action<BuildFacilityResponse> success)
        {
            // Forwarding overload; a null facilityId and the useCp flag pass through unchanged.
            return BuildFacility(villageId, panelId, facilityId, useCp, success, null, null, null);
        }

        public IEnumerator BuildFacility(int villageId, int panelId, int? facilityId, bool useCp, Action<BuildFacilityResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error)) {
                var success_args = GetDummySuccess("BuildFacility");
                // The longest layout in this part: five entries in order action type (boxed int),
                // QueueFacility, ResourceStatus, UserPoint, UserCoupon. Only the first is a value
                // type, so only it throws on null.
                success(new BuildFacilityResponse
                {
                    ActionType = (int)success_args[0],
                    Queue = (QueueFacility)success_args[1],
                    ResourceStatus = (ResourceStatus)success_args[2],
                    UserPoint = (UserPoint)success_args[3],
                    UserCoupon = (UserCoupon)success_args[4],
                });
            }
            yield return null;
        }


        public IEnumerator RemoveFacility(int villageId, int panelId, Action<RemoveFacilityResponse> success)
        {
            // Forwarding overload with null error handler and callbacks.
            return RemoveFacility(villageId, panelId, success, null, null, null);
        }

        public IEnumerator RemoveFacility(int villageId, int panelId, Action<RemoveFacilityResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error)) {
                var success_args = GetDummySuccess("RemoveFacility");
                // Shares BuildFacility's first two slots, an int action type then a QueueFacility,
                // and reads nothing after them.
                success(new RemoveFacilityResponse
                {
                    ActionType = (int)success_args[0],
                    Queue = (QueueFacility)success_args[1],
                });
            }
            yield return null;
        }


        public IEnumerator CancelQueueFacility(int queueId, Action<CancelQueueFacilityResponse> success)
        {
            // Forwarding overload with null error handler and callbacks.
            return CancelQueueFacility(queueId, success, null, null, null);
        }

        public IEnumerator CancelQueueFacility(int queueId, Action<CancelQueueFacilityResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error)) {
                var success_args = GetDummySuccess("CancelQueueFacility");
                // Reads an int action type and a ResourceStatus, the same layout as
                // CancelTrainTroop.
                success(new CancelQueueFacilityResponse
                {
                    ActionType = (int)success_args[0],
                    ResourceStatus = (ResourceStatus)success_args[1],
                });
            }
            yield return null;
        }


        public IEnumerator ReturnTroopsNow(int queueId, Action<ReturnTroopsNowResponse> success)
        {
            // Forwarding overload with null error handler and callbacks.
            return ReturnTroopsNow(queueId, success, null, null, null);
        }

        public IEnumerator ReturnTroopsNow(int queueId, Action<ReturnTroopsNowResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error)) {
                var success_args = GetDummySuccess("ReturnTroopsNow");
                // Three reference-typed entries, Unit, UserPoint and UserCoupon, so null entries
                // simply give null fields.
                success(new ReturnTroopsNowResponse
                {
                    Unit = (Unit)success_args[0],
                    UserPoint = (UserPoint)success_args[1],
                    UserCoupon = (UserCoupon)success_args[2],
                });
            }
            yield return null;
        }


        public IEnumerator ReturnWarTroopsNow(int queueId, Action<ReturnWarTroopsNowResponse> success)
        {
            // Forwarding overload with null error handler and callbacks.
            return ReturnWarTroopsNow(queueId, success, null, null, null);
        }

        public IEnumerator ReturnWarTroopsNow(int queueId, Action<ReturnWarTroopsNowResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error)) {
                var success_args = GetDummySuccess("ReturnWarTroopsNow");
                // Same three-entry layout as ReturnTroopsNow, looked up under the war-specific
                // name.
                success(new ReturnWarTroopsNowResponse
                {
                    Unit = (Unit)success_args[0],
                    UserPoint = (UserPoint)success_args[1],
                    UserCoupon = (UserCoupon)success_args[2],
                });
            }
            yield return null;
        }


        public IEnumerator ReturnReinforceTroopsWaiting(int unitId, Action<ReturnReinforceTroopsWaitingResponse> success)
        {
            // Takes a unit id rather than a queue id, and forwards it unchanged.
            return ReturnReinforceTroopsWaiting(unitId, success, null, null, null);
        }

        public IEnumerator ReturnReinforceTroopsWaiting(int unitId, Action<ReturnReinforceTroopsWaitingResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error)) {
                var success_args = GetDummySuccess("ReturnReinforceTroopsWaiting");
                // Index 1 goes to ReturnQueue and must be a QueueBattle, the same queue type used
                // by CancelStrifeQueueBattle.
                success(new ReturnReinforceTroopsWaitingResponse
                {
                    Unit = (Unit)success_args[0],
                    ReturnQueue = (QueueBattle)success_args[1],
                });
            }
            yield return null;
        }


        public IEnumerator ReturnWarReinforceTroopsWaiting(int unitId, Action<ReturnWarReinforceTroopsWaitingResponse> success)
        {
            // Forwarding overload with null error handler and callbacks.
            return ReturnWarReinforceTroopsWaiting(unitId, success, null, null, null);
        }

        public IEnumerator ReturnWarReinforceTroopsWaiting(int unitId, Action<ReturnWarReinforceTroopsWaitingResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error)) {
                var success_args = GetDummySuccess("ReturnWarReinforceTroopsWaiting");
                // Same Unit and QueueBattle layout as ReturnReinforceTroopsWaiting.
                success(new ReturnWarReinforceTroopsWaitingResponse
                {
                    Unit = (Unit)success_args[0],
                    ReturnQueue = (QueueBattle)success_args[1],
                });
            }
            yield return null;
        }


        public IEnumerator ReturnStrifeReinforceTroopsWaiting(int unitId, Action<ReturnStrifeReinforceTroopsWaitingResponse> success)
        {
            // Forwarding overload with null error handler and callbacks.
            return ReturnStrifeReinforceTroopsWaiting(unitId, success, null, null, null);
        }

        public IEnumerator ReturnStrifeReinforceTroopsWaiting(int unitId, Action<ReturnStrifeReinforceTroopsWaitingResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error)) {
                var success_args = GetDummySuccess("ReturnStrifeReinforceTroopsWaiting");
                // Third call with the Unit and QueueBattle layout; each of the three is keyed
                // separately, so their lists can differ.
                success(new ReturnStrifeReinforceTroopsWaitingResponse
                {
                    Unit = (Unit)success_args[0],
                    ReturnQueue = (QueueBattle)success_args[1],
                });
            }
            yield return null;
        }


        public IEnumerator FinishConstructionNow(int villageId, Action<FinishConstructionNowResponse> success)
        {
            // Forwarding overload with null error handler and callbacks.
            return FinishConstructionNow(villageId, success, null, null, null);
        }

        public IEnumerator FinishConstructionNow(int villageId, Action<FinishConstructionNowResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error)) {
                var success_args = GetDummySuccess("FinishConstructionNow");
                // Index 0 is a whole LoginUserInfo and index 1 a UserCoupon.
                success(new FinishConstructionNowResponse
                {
                    LoginUserInfo = (LoginUserInfo)success_args[0],
                    UserCoupon = (UserCoupon)success_args[1],
                });
            }
            yield return null;
        }


        public IEnumerator SetVillageName(int villageId, string villageName, Action<SetVillageNameResponse> success)
        {
            // Forwarding overload; the name string is passed through, null included.
            return SetVillageName(villageId, villageName, success, null, null, null);
        }

        public IEnumerator SetVillageName(int villageId, string villageName, Action<SetVillageNameResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error)) {
                var success_args = GetDummySuccess("SetVillageName");
                // The returned Village comes only from the stored entry; the requested name is not
                // applied to it here.
                success(new SetVillageNameResponse
                {
                    Village = (Village)success_args[0],
                });
            }
            yield return null;
        }


        public IEnumerator CheckNewInfo(Action<CheckNewInfoResponse> success)
        {
            // Forwarding overload with null error handler and callbacks.
            return CheckNewInfo(success, null, null, null);
        }

        public IEnumerator CheckNewInfo(Action<CheckNewInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error)) {
                var success_args = GetDummySuccess("CheckNewInfo");
                // Three entries in order: notification, ResourceStatus, then UserPoint.
                success(new CheckNewInfoResponse
                {
                    Notification = (NewInfoNotification)success_args[0],
                    ResourceStatus = (ResourceStatus)success_args[1],
                    UserPoint = (UserPoint)success_args[2],
                });
            }
            yield return null;
        }


        public IEnumerator GetUserPrefs(Action<GetUserPrefsResponse> success)
        {
            // Forwarding overload with null error handler and callbacks.
            return GetUserPrefs(success, null, null, null);
        }

        public IEnumerator GetUserPrefs(Action<GetUserPrefsResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error)) {
                var success_args = GetDummySuccess("GetUserPrefs");
                // Data is cast from entry 0 as a string, so a null entry gives null Data.
                success(new GetUserPrefsResponse
                {
                    Data = (string)success_args[0],
                });
            }
            yield return null;
        }


        public IEnumerator SetUserPrefs(string data, bool? partialUpdate, Action<SetUserPrefsResponse> success)
        {
            // Forwarding overload; a null partialUpdate is passed through as null.
            return SetUserPrefs(data, partialUpdate, success, null, null, null);
        }

        public IEnumerator SetUserPrefs(string data, bool? partialUpdate, Action<SetUserPrefsResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error)) {
                // Last of the empty-response calls: no lookup is made, and success receives a
                // response with no fields set.
                success(new SetUserPrefsResponse
                {
                });
            }
            // The single yield that closes this iterator, as in every full overload above.
            yield return null;
        }
    }
}
