/*
 * Builds troop status, battle-queue and troop-training RPC responses from LitJson JsonData and
 * renders them back to text. Every Create turns null or non-object input into null, then fills a
 * fresh response one key at a time. Nested values are parsed by the overload that matches the
 * static type of a default argument. Enemy combat power is read as a nullable int while action
 * types are read as plain ints.
 */
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public static partial class JsonExtensions
    {
        /// <summary>
        /// Reads a troop status list, a nullable enemy power, a base-capture detail and a list of
        /// rarity bonus entries, each independently of the others.
        /// </summary>
        public static GetUnitTroopStatusResponse Create(this JsonData jsonData, GetUnitTroopStatusResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }
            GetUnitTroopStatusResponse data = new GetUnitTroopStatusResponse();
            data.UnitTroopStatus = Create(jsonData.GetValueOrDefault("unit_troop_status"), default(System.Collections.Generic.List<UnitTroopStatus>));
            // The int? conversion is used here rather than the int conversion used for
            // action_type, so the value read is nullable.
            data.EnemyCombatPower = (int?)jsonData.GetValueOrDefault("enemy_combat_power");
            // Uses the same BaseCaptureDetail overload as GetBaseCaptureDetailResponse in the map
            // responses.
            data.BaseCaptureDetail = Create(jsonData.GetValueOrDefault("base_capture_detail"), default(BaseCaptureDetail));
            data.CardRarityCollaboPointBonusList = Create(jsonData.GetValueOrDefault("card_rarity_collabo_point_bonus_list"), default(System.Collections.Generic.List<CardRarityCollaboPointBonus>));
            return data;
        }



        public static string ToJson(this GetWarUnitTroopStatusResponse item)
        {
            return item != null ? item.ToString() : "null";
        }

        /// <summary>
        /// Reads only the troop status list and enemy power; the base-capture and bonus fields of
        /// the plain status response have no counterpart here.
        /// </summary>
        public static GetWarUnitTroopStatusResponse Create(this JsonData jsonData, GetWarUnitTroopStatusResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }
            GetWarUnitTroopStatusResponse data = new GetWarUnitTroopStatusResponse();
            data.UnitTroopStatus = Create(jsonData.GetValueOrDefault("unit_troop_status"), default(System.Collections.Generic.List<UnitTroopStatus>));
            data.EnemyCombatPower = (int?)jsonData.GetValueOrDefault("enemy_combat_power");
            return data;
        }



        public static string ToJson(this GetStrifeUnitTroopStatusResponse item)
        {
            return item != null ? item.ToString() : "null";
        }

        /// <summary>
        /// Same two keys and types as the war variant, producing the strife response.
        /// </summary>
        public static GetStrifeUnitTroopStatusResponse Create(this JsonData jsonData, GetStrifeUnitTroopStatusResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }
            GetStrifeUnitTroopStatusResponse data = new GetStrifeUnitTroopStatusResponse();
            data.UnitTroopStatus = Create(jsonData.GetValueOrDefault("unit_troop_status"), default(System.Collections.Generic.List<UnitTroopStatus>));
            data.EnemyCombatPower = (int?)jsonData.GetValueOrDefault("enemy_combat_power");
            return data;
        }



        public static string ToJson(this CancelQueueBattleResponse item)
        {
            return item != null ? item.ToString() : "null";
        }

        /// <summary>
        /// The queue here is a QueueBattle, while facility responses parse the same key as
        /// QueueFacility; the default argument decides.
        /// </summary>
        public static CancelQueueBattleResponse Create(this JsonData jsonData, CancelQueueBattleResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }
            CancelQueueBattleResponse data = new CancelQueueBattleResponse();
            data.ActionType = (int)jsonData.GetValueOrDefault("action_type");
            data.Queue = Create(jsonData.GetValueOrDefault("queue"), default(QueueBattle));
            return data;
        }



        public static string ToJson(this CancelWarQueueBattleResponse item)
        {
            return item != null ? item.ToString() : "null";
        }

        /// <summary>
        /// Same keys and types as the plain battle-queue cancel, for the war variant.
        /// </summary>
        public static CancelWarQueueBattleResponse Create(this JsonData jsonData, CancelWarQueueBattleResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }
            CancelWarQueueBattleResponse data = new CancelWarQueueBattleResponse();
            data.ActionType = (int)jsonData.GetValueOrDefault("action_type");
            data.Queue = Create(jsonData.GetValueOrDefault("queue"), default(QueueBattle));
            return data;
        }



        public static string ToJson(this CancelStrifeQueueBattleResponse item)
        {
            return item != null ? item.ToString() : "null";
        }

        /// <summary>
        /// Same keys and types again, for the strife variant.
        /// </summary>
        public static CancelStrifeQueueBattleResponse Create(this JsonData jsonData, CancelStrifeQueueBattleResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }
            CancelStrifeQueueBattleResponse data = new CancelStrifeQueueBattleResponse();
            data.ActionType = (int)jsonData.GetValueOrDefault("action_type");
            data.Queue = Create(jsonData.GetValueOrDefault("queue"), default(QueueBattle));
            return data;
        }



        public static string ToJson(this TrainTroopResponse item)
        {
            return item != null ? item.ToString() : "null";
        }

        /// <summary>
        /// Training parses queue as a QueueTroop, a third type for the same key name.
        /// </summary>
        public static TrainTroopResponse Create(this JsonData jsonData, TrainTroopResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }
            TrainTroopResponse data = new TrainTroopResponse();
            data.ActionType = (int)jsonData.GetValueOrDefault("action_type");
            data.Queue = Create(jsonData.GetValueOrDefault("queue"), default(QueueTroop));
            return data;
        }



        public static string ToJson(this CancelTrainTroopResponse item)
        {
            return item != null ? item.ToString() : "null";
        }

        /// <summary>
        /// Cancelling training returns resource status rather than a queue, matching the shape of
        /// the facility-queue cancel.
        /// </summary>
        public static CancelTrainTroopResponse Create(this JsonData jsonData, CancelTrainTroopResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }
            CancelTrainTroopResponse data = new CancelTrainTroopResponse();
            data.ActionType = (int)jsonData.GetValueOrDefault("action_type");
            data.ResourceStatus = Create(jsonData.GetValueOrDefault("resource_status"), default(ResourceStatus));
            return data;
        }


    }
}
