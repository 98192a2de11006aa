/*
 * Keeps a server snapshot of a player's fame and resources and projects money, mana and fame
 * forward in time. Touch must run first: it fixes the base time for money and mana, parses the
 * server's fame timestamp, loads seconds-per-fame from the world model, and computes the next
 * village construction date. The Calculate methods then derive display values from elapsed time
 * and hourly rates, clamped to limits. AddMana and AddFame change the stored snapshot and push it
 * to GameModel.Current.City; the projected values change only on the next Calculate call.
 * CheckSufficiency reads those projected values, so they should be refreshed before it is called.
 */
using LitJson.Solleren;
using System.Collections.Generic;
using System.Linq;
using System;
using Solleren.TSS.Models;
using Solleren.TSS.ViewModels;

namespace Solleren.TSS.RPC
{
    public class ResourceStatus : IJsonLoadable<ResourceStatus>
    {
        public ResourceStatus() { }

        public ResourceStatus(Fame fame, ResourceSet currentResource, ResourceSet maxResource, int hourMoney, int hourMana, int bonusHourMoney, int bonusHourMana, int chargeBonusHourMoney, int chargeBonusHourMana)
        {
            Fame = fame;
            CurrentResource = currentResource;
            MaxResource = maxResource;
            HourMoney = hourMoney;
            HourMana = hourMana;
            BonusHourMoney = bonusHourMoney;
            BonusHourMana = bonusHourMana;
            ChargeBonusHourMoney = chargeBonusHourMoney;
            ChargeBonusHourMana = chargeBonusHourMana;
        }

        /// <summary>
        /// Set in Touch from Fame.LatestUpdateTime; until then it holds DateTime's default value.
        /// CalculateFame measures elapsed time from here.
        /// </summary>
        private DateTime fameLatestUpdateServerTime;
        /// <summary>
        /// Seconds needed for one point of fame, as CalculateFame divides elapsed seconds by it.
        /// Zero turns fame projection off.
        /// </summary>
        private double timePerFame;

        public double CalculatedMoney { get; private set; }
        public double CalculatedMana { get; private set; }
        public double CalculatedConsumableFame { get; private set; }
        public double CalculatedAccumulatedFame { get; private set; }
        public string PossibleNextConstructionDateString { get; private set; }

        /// <summary>
        /// Base time for money and mana projection. It starts at the local DateTime.Now and is
        /// replaced by GameModel.Current.Now in Touch.
        /// </summary>
        DateTime lastUpdateTime = DateTime.Now;

        /// <summary>
        /// The order matters: lastUpdateTime and timePerFame must be set before the
        /// construction-time calculation, which projects fame from them.
        /// </summary>
        public void Touch()
        {
            lastUpdateTime = GameModel.Current.Now;
            fameLatestUpdateServerTime = System.DateTime.Parse(Fame.LatestUpdateTime);
            timePerFame = GameModel.Current.World.CalculateTimePerFame();
            CalculateNextVillageConstructionTime(lastUpdateTime);
        }

        /// <summary>
        /// Changes the stored mana, not CalculatedMana.
        /// </summary>
        public void AddMana(int mana)
        {
            CurrentResource.Mana += mana;
            GameModel.Current.City.UpdateResource(this);
        }

        public void AddFame(double fame)
        {
            Fame.Current += fame;
            GameModel.Current.City.UpdateResource(this);
        }

        /// <summary>
        /// Mana and money are checked against the projected values, crystal against the stored
        /// amount; an exact match passes.
        /// </summary>
        public bool CheckSufficiency(int mana, int money, int crystal)
        {
            return mana <= CalculatedMana && money <= CalculatedMoney && crystal <= CurrentResource.Crystal ? true : false;
        }

        public void CalculateMoney(DateTime time)
        {
            CalculatedMoney = CalculateCurrentResource(time, CurrentResource.Money, MaxResource.Money, HourMoney, BonusHourMoney, ChargeBonusHourMoney);
        }
        public void CalculateMana(DateTime time)
        {
            CalculatedMana = CalculateCurrentResource(time, CurrentResource.Mana, MaxResource.Mana, HourMana, BonusHourMana, ChargeBonusHourMana);
        }

        /// <summary>
        /// Worked example: 1.5 hours after the base time, with rates 100 + 20 + 0, the increment is
        /// (int)180 = 180; current 900 with max 1000 gives 1000. The cast truncates, a time before
        /// the base gives a negative increment floored at 0, and a current value already above max
        /// is cut down to max.
        /// </summary>
        int CalculateCurrentResource(DateTime time, int current, int max, int hour, int bounus, int charge)
        {
            var span = (time - lastUpdateTime);
            var hours = span.TotalHours;
            var increment = (int)(hours * (hour + bounus + charge));
            return Math.Min(Math.Max(current + increment, 0), max);
        }

        public void CalculateFame(DateTime now)
        {
            // Avoids dividing by zero, which would give an infinite or NaN fame value.
            if (timePerFame == 0.0)
            {
                CalculatedConsumableFame = 0.0;
                CalculatedAccumulatedFame = 0.0;
                return;
            }

            // Example: 3600 seconds elapsed at 600 seconds per fame adds 6, so a current fame of
            // 10 shows as 16. Both results are capped at 999, with no lower bound.
            var totalCalculateFame = (now - fameLatestUpdateServerTime).TotalSeconds / timePerFame;
            var nowFame = (Fame.Current + totalCalculateFame);
            CalculatedConsumableFame = nowFame > 999.0 ? 999.0 : nowFame;
            var nowTotalFame = (Fame.Total + totalCalculateFame);
            CalculatedAccumulatedFame = nowTotalFame > 999.0 ? 999.0 : nowTotalFame;
        }

        private void CalculateNextVillageConstructionTime(DateTime now)
        {
            // Refreshes CalculatedAccumulatedFame so the search below uses the fame projected at
            // now.
            CalculateFame(now);

            if (timePerFame == 0.0)
            {
                PossibleNextConstructionDateString = string.Empty;
                return;
            }

            List<int> villageConstructionRequireFame = GameModel.Current.Master.RequireFameForVillageMaster;
            // Picks the first threshold, in list order, that is strictly greater than the
            // accumulated fame.
            var nextIndex = villageConstructionRequireFame.FindIndex(x => x > CalculatedAccumulatedFame);
            if (nextIndex == -1) // すべての村建築が終了している
            {
                PossibleNextConstructionDateString = string.Empty;
                return;
            }

            var nextRequireFame = villageConstructionRequireFame[nextIndex];
            var remainFame = nextRequireFame - CalculatedAccumulatedFame;
            // Example: thresholds [10, 50, 120] with 30 accumulated pick 50, leaving 20 fame; at
            // 600 seconds each that is 12000 seconds, so the date is now plus 3 h 20 min,
            // formatted with DateTime.ToString.
            var nextConstructionSecond = remainFame * timePerFame;
            var nextConstructionNowDate = now.AddSeconds(nextConstructionSecond);
            PossibleNextConstructionDateString = nextConstructionNowDate.ToString();
        }

        /// <summary>
        /// Fame.Current and Fame.Total are the bases for CalculatedConsumableFame and
        /// CalculatedAccumulatedFame.
        /// </summary>
        public Fame Fame { get; set; }
        public ResourceSet CurrentResource { get; set; }
        public ResourceSet MaxResource { get; set; }
        /// <summary>
        /// The base, bonus and charge-bonus hourly rates are added together in
        /// CalculateCurrentResource.
        /// </summary>
        public int HourMoney { get; set; }
        public int HourMana { get; set; }
        public int BonusHourMoney { get; set; }
        public int BonusHourMana { get; set; }
        public int ChargeBonusHourMoney { get; set; }
        public int ChargeBonusHourMana{ get; set; }

        public override string ToString()
        {
            // Writes only the server fields. The projected values, the timestamps and timePerFame
            // are not included.
            String[] formattedValues =
            {
                "\"fame\":" + JsonExtensions.ToJson(Fame),
                "\"current_resource\":" + JsonExtensions.ToJson(CurrentResource),
                "\"max_resource\":" + JsonExtensions.ToJson(MaxResource),
                "\"hour_money\":" + JsonExtensions.ToJson(HourMoney),
                "\"hour_mana\":" + JsonExtensions.ToJson(HourMana),
                "\"bonus_hour_money\":" + JsonExtensions.ToJson(BonusHourMoney),
                "\"bonus_hour_mana\":" + JsonExtensions.ToJson(BonusHourMana),
                "\"charge_bonus_hour_money\":" + JsonExtensions.ToJson(ChargeBonusHourMoney),
                "\"charge_bonus_hour_mana\":" + JsonExtensions.ToJson(ChargeBonusHourMana)
            };
            return "{" + string.Join(",", formattedValues) + "}";
        }

        /// <summary>
        /// Returns the parsed result. The new object has had no Touch call, so its projections are
        /// not ready yet.
        /// </summary>
        public ResourceStatus LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static ResourceStatus Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static ResourceStatus Parse(JsonData jsonData)
        {
            return jsonData.Create<ResourceStatus>();
        }

        public static List<ResourceStatus> ParseList(string json)
        {
            return JsonMapper.ToObject(json).Create<List<ResourceStatus>>();
        }

    }
}
