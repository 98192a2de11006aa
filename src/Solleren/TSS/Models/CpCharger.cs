/*
 * Turns store purchases into CP through server calls and spends CP on charge items, writing each
 * successful response back onto Game.User. Every method builds an API task, attaches a completion
 * handler, starts it with Game.StartTask and returns it so callers can wait on the result. The two
 * charge methods expect the caller to have begun the indicator and end it themselves on success
 * and failure alike. PurchaseChargeItem leaves the indicator alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solleren.IteratorTasks;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;

namespace Solleren.TSS.Models
{
	/// <summary>
	/// CP の購入（ストアのレシートをサーバーに送って CP にする）と, CP で買う課金アイテム
	/// </summary>
	public class CpCharger : ModelBase
	{
		public CpCharger(GameModel game) : base(game)
		{
			CpProductlist = new List<CpProductMaster>();
			CPPurchaseLimits = new List<CPPurchaseLimit>();
		}

		/// <summary>ストアで買える CP の商品</summary>
		public List<CpProductMaster> CpProductlist { get; set; }

		/// <summary>年齢ごとの購入上限（Age の昇順, Age はその区分の上の年齢）</summary>
		public List<CPPurchaseLimit> CPPurchaseLimits { get; set; }

		/// <summary>
		/// 年齢の購入上限の金額。上限が無ければ null
		/// </summary>
		public string GetCPPurchaseLimit(int age)
		{
			if (CPPurchaseLimits == null)
				return null;
			// Limits are sorted by Age and the first bracket whose Age is at least the given age
			// wins, inclusive at the edge. With brackets 15 and 19, age 15 picks 15, age 17 picks
			// 19, and age 30 matches nothing, so it returns null.
			var limit = CPPurchaseLimits.OrderBy(x => x.Age).FirstOrDefault(x => age <= x.Age);
			return limit == null ? null : limit.Amount;
		}

		/// <summary>購入後のポイントと累計購入額を反映する</summary>
		private void UpdateUser(UserPoint userPoint, string totalPurchaseAmount)
		{
			if (userPoint != null)
				Game.User.UserPoint = userPoint;
			double amount;
			// An empty or unparsable total leaves the stored amount unchanged, and a null point
			// object keeps the current points.
			if (!string.IsNullOrEmpty(totalPurchaseAmount) && double.TryParse(totalPurchaseAmount, out amount))
				Game.User.TotalPurchaseAmount.Data = amount;
		}

		/// <summary>
		/// レシートをサーバーに送って CP にする（インジケータは呼び出し側が始め, ここで終える）
		/// </summary>
		public Task<ChargeCPResponse> ChargeCp(string receipt)
		{
			var task = Game.Api.ChargeCPAsync(receipt).OnComplete(t =>
			{
				// Ending the indicator before the error check makes sure it is released even when
				// the request fails.
				Game.IndicatorController.EndIndicator();
				if (t.Error == null)
					UpdateUser(t.Result.UserPoint, t.Result.TotalPurchaseAmount);
			});
			Game.StartTask(task);
			return task;
		}

		/// <summary>
		/// Google Play の購入データと署名をサーバーに送って CP にし, 反映された購入をストアで消費する
		/// </summary>
		public Task<ChargeCpForGooglePlayResponse> ChargeCpForGooglePlay(List<string> signedData, List<string> signature)
		{
			var task = Game.Api.ChargeCpForGooglePlayAsync(signedData, signature).OnComplete(t =>
			{
				Game.IndicatorController.EndIndicator();
				if (t.Error != null)
					return;
				UpdateUser(t.Result.UserPoint, t.Result.TotalPurchaseAmount);
				// Only purchases the server sent back in SignedData are consumed at the store. If
				// that list is null or empty, nothing is consumed.
				if (t.Result.SignedData != null && t.Result.SignedData.Count > 0)
					Game.StoreController.ConsumePurchase(t.Result.SignedData);
			});
			Game.StartTask(task);
			return task;
		}

		/// <summary>
		/// CP で課金アイテムを買う
		/// </summary>
		public Task<PurchaseChargeItemResponse> PurchaseChargeItem(int chargeItemId)
		{
			// No indicator is ended here, unlike the charge methods. The caller owns any indicator
			// for this call.
			var task = Game.Api.PurchaseChargeItemAsync(chargeItemId).OnComplete(t =>
			{
				if (t.Error != null)
					return;
				if (t.Result.LoginUserInfo != null)
					Game.User.UpdateLoginUserInfo(t.Result.LoginUserInfo);
				if (t.Result.UserCoupon != null)
					Game.User.UserCoupon = t.Result.UserCoupon;
			});
			Game.StartTask(task);
			return task;
		}
	}
}
