/*
 * Serves the card encyclopedia. It lists cards whose publication date has passed, and after the
 * masters load it fetches registered card numbers and claimable rewards from the server. It also
 * builds filters over the published cards. Each filter pairs a value list with OrderSettings at
 * the same index, treats index 0 as no filter, and keeps the chosen setting's Type in PlayerPrefs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Solleren.IteratorTasks;
using Solleren.TSS.Constant;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;

namespace Solleren.TSS.Models
{
	/// <summary>
	/// 図鑑：公開済みのカード, 登録済みのカード番号, 図鑑の報酬, 絞り込みの条件
	/// </summary>
	public class PictureBoxModel : ModelBase
	{
		/// <summary>絞り込み無しを表す値（コスト・コラボ）</summary>
		public const int NoFilter = -1;

		/// <summary>コラボカードを除く絞り込みを表す値</summary>
		public const int ExcludeCollabo = -2;

		/// <summary>
		/// 図鑑の絞り込み条件。選べる値ごとの OrderSetting と, 選んだ値でカードを残すかの判定を持つ。
		/// 選んだ値は PlayerPrefs に保存して次回に使う。
		/// </summary>
		public class Filter<Type, Source>
		{
			private readonly string _prefsKey;
			private readonly Func<Type, Source, bool> _match;
			private readonly List<Type> _values;

			public Filter(string prefsKey, IEnumerable<Type> values, Func<Type, OrderSetting> toOrderSetting, Func<Type, Source, bool> match)
			{
				_prefsKey = prefsKey;
				_match = match;
				_values = values.ToList();
				// OrderSettings is built from _values in the same order, so a setting's index is
				// also its value's index, which Predicate relies on.
				OrderSettings = _values.Select(toOrderSetting).ToList();
				// The default is the first setting's Type, or 0 when there are none; a saved Type
				// that is no longer offered falls back to the first setting.
				var saved = PlayerPrefs.GetInt(prefsKey, OrderSettings.Count == 0 ? 0 : OrderSettings[0].Type);
				CurrentOrderSetting = OrderSettings.FirstOrDefault(x => x.Type == saved) ?? OrderSettings.FirstOrDefault();
			}

			/// <summary>選べる条件（先頭が絞り込み無し）</summary>
			public List<OrderSetting> OrderSettings { get; private set; }

			/// <summary>選んでいる条件</summary>
			public OrderSetting CurrentOrderSetting { get; set; }

			/// <summary>選んでいる条件でカードを残すか</summary>
			public bool Predicate(Source source)
			{
				if (CurrentOrderSetting == null)
					return true;
				var index = OrderSettings.IndexOf(CurrentOrderSetting);
				// Index 0 (the no-filter slot) and index -1 (current setting not in the list) keep
				// every card without calling _match. With values [Unknown, Fire, Water], choosing
				// index 2 keeps cards that match Water.
				return index <= 0 || _match(_values[index], source);
			}

			/// <summary>選んでいる条件を保存する</summary>
			public void SaveOrderSetting()
			{
				if (CurrentOrderSetting == null)
					return;
				// Stores the setting's Type, not the value, so toOrderSetting must give each value
				// a distinct Type for the saved choice to be found again.
				PlayerPrefs.SetInt(_prefsKey, CurrentOrderSetting.Type);
				PlayerPrefs.Save();
			}
		}

		private List<PictureBoxRewardItem> _rewards = new List<PictureBoxRewardItem>();

		public PictureBoxModel(GameModel game) : base(game)
		{
			RegisteredCardNumbers = new List<int>();
		}

		/// <summary>図鑑に登録済みのカード番号</summary>
		public List<int> RegisteredCardNumbers { get; private set; }

		/// <summary>公開日を過ぎたカードのマスタ（カード番号順）</summary>
		public List<CardCharacterMaster> PublishedCardCharacterMasters
		{
			get
			{
				var cards = Game.Master.Cards.Data;
				if (cards == null)
					return new List<CardCharacterMaster>();
				// Rebuilt on each read against the current time, so every caller gets a new list.
				return cards.Where(IsPublished).OrderBy(x => x.CardNumber).ToList();
			}
		}

		private bool IsPublished(CardCharacterMaster master)
		{
			// Cards with no date, or a date DateTime.TryParse cannot read, count as published;
			// others are published once Game.Now reaches that date.
			if (string.IsNullOrEmpty(master.PublicationDate))
				return true;
			DateTime date;
			return !DateTime.TryParse(master.PublicationDate, out date) || date <= Game.Now;
		}

		/// <summary>受け取れる図鑑の報酬があるか</summary>
		public bool HasReward
		{
			get { return _rewards.Count > 0; }
		}

		/// <summary>最初に受け取る図鑑の報酬</summary>
		public PictureBoxRewardItem GetFirstRewardItem()
		{
			return _rewards.FirstOrDefault();
		}

		/// <summary>
		/// 登録済みのカードと受け取れる報酬を問い合わせる（カードのマスタを読み込んでから）
		/// </summary>
		public Task<GetPictureBoxResponse> GetPictureBoxList()
		{
			// The request runs only after LoadMasters, so the card tables are loaded before the
			// response is stored.
			var task = Game.Master.LoadMasters().ContinueWithTask(() => Game.Api.GetPictureBoxAsync()).OnComplete(t =>
			{
				if (t.Error != null)
					return;
				// Null card numbers are dropped and a null list becomes empty; on error, both
				// fields keep their earlier values.
				RegisteredCardNumbers = (t.Result.CardNumbers ?? new List<int?>()).Where(x => x.HasValue).Select(x => x.Value).ToList();
				_rewards = t.Result.Rewards ?? new List<PictureBoxRewardItem>();
			});
			Game.StartTask(task);
			return task;
		}

		/// <summary>図鑑の報酬を受け取る</summary>
		public Task<AcquirePictureBoxRewardResponse> AcquirePictureBoxReward(PictureBoxRewardItem reward)
		{
			var task = Game.Api.AcquirePictureBoxRewardAsync(reward).OnComplete(t =>
			{
				// The reward leaves the local list only after success, so HasReward and
				// GetFirstRewardItem change without refetching.
				if (t.Error == null)
					_rewards.Remove(reward);
			});
			Game.StartTask(task);
			return task;
		}

		#region 絞り込み

		public Filter<Rarity, CardCharacterMaster> MakeRarityFilter(Func<Rarity, OrderSetting> toOrderSetting)
		{
			// Rarity.Unknown fills the no-filter slot, so its match is never used; the remaining
			// values are the distinct published rarities in ascending order.
			var values = new List<Rarity> { Rarity.Unknown };
			values.AddRange(PublishedCardCharacterMasters.Select(x => x.Rarity).Distinct().OrderBy(x => x));
			return new Filter<Rarity, CardCharacterMaster>("PictureBoxRarityFilter", values, toOrderSetting, (v, x) => x.Rarity == v);
		}

		public Filter<Element, CardCharacterMaster> MakeElementFilter(Func<Element, OrderSetting> toOrderSetting)
		{
			var values = new List<Element> { Element.Unknown, Element.Fire, Element.Water, Element.Wind, Element.Earth, Element.Light, Element.Dark };
			return new Filter<Element, CardCharacterMaster>("PictureBoxElementFilter", values, toOrderSetting, (v, x) => x.Element == v);
		}

		public Filter<int, CardCharacterMaster> MakeCostFilter(Func<int, OrderSetting> toOrderSetting)
		{
			var values = new List<int> { NoFilter };
			values.AddRange(PublishedCardCharacterMasters.Select(x => (int)x.Cost).Distinct().OrderBy(x => x));
			return new Filter<int, CardCharacterMaster>("PictureBoxCostFilter", values, toOrderSetting, (v, x) => (int)x.Cost == v);
		}

		public Filter<int, CardCharacterMaster> MakeCollaboFilter(Func<int, OrderSetting> toOrderSetting)
		{
			// With values [-1, -2, 5], index 1 keeps cards without a CollaboId and index 2 keeps
			// cards whose CollaboId is 5.
			var values = new List<int> { NoFilter, ExcludeCollabo };
			var small = Game.Master.SmallMasters.Data;
			if (small != null && small.CollaboMaster != null)
				values.AddRange(small.CollaboMaster.Select(x => x.CollaboId));
			return new Filter<int, CardCharacterMaster>("PictureBoxCollaboFilter", values, toOrderSetting,
				(v, x) => v == ExcludeCollabo ? !x.CollaboId.HasValue : x.CollaboId == v);
		}

		#endregion
	}
}
