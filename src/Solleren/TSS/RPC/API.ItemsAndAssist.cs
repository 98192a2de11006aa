/*
 * Adds one coroutine per server endpoint to the partial API class: each call posts a JSON argument
 * object to BaseUrl plus a fixed PHP path and hands the reply to a typed response parser. Each
 * endpoint has two overloads. The short one passes null for the error handler, cancellation check
 * and progress reporter, and returns the long one's iterator. The long one builds args, drives
 * PostTextFromWww by yielding each of its values, and collects the reply text or error text
 * through two callbacks. It then reports the error text with the TIMEOUT code, or passes the text
 * to ParseResponse with the endpoint's Parse method and the caller's success callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// TSS RPC APIとの通信および、各通信処理を提供する
    /// </summary>
    public partial class API :  APIInterface, IResponseRaiser
    {
		#region IResponseRaiser Members

		/// <summary>
		/// ブラックリスト取得 <br />
		/// ブラックリストを取得する
		/// </summary>
		public IEnumerator GetBlackList(
			Action<GetBlackListResponse> success, 
			RpcoderErrorHandler error, 
			Action throwIfCancelRequested, 
			Action<float> reportProgress
		)
		{

			// No keys are added to args for this endpoint, so an empty JsonData object is posted
			// and also appears empty in the debug error message.
			string path = "/profile/get_black_list.php";
			JsonData args = new JsonData();

			// Both start null and are set only by the two callbacks given to PostTextFromWww. They
			// are read after the loop, so the lambdas must write into these captured locals.
			string text = null, errorText = null;

			// Each value PostTextFromWww produces is yielded to whoever drives this enumerator,
			// such as a Unity coroutine. The request advances only while the caller keeps
			// iterating, and nothing below runs until that sequence ends. The cancellation and
			// progress delegates are passed through unchanged and may be null when the short
			// overload was used.
			foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, (x) => text = x, (x) => errorText = x))
				yield return x;

			// The fallback is chosen only after the request finishes, so a null handler from the
			// short overload is replaced by ErrorHandler before either the transport branch or
			// ParseResponse can use it.
			if (error == null)
				error = ErrorHandler;

			// The only test is whether errorText is non-null, and any such text is reported with
			// the TIMEOUT code whatever caused it. The URL, the JSON args and the raw error text
			// are appended only when Debug.isDebugBuild is true, so release builds show
			// DefaultErrorMessage alone. Otherwise text goes to ParseResponse with the method name
			// as its label, and success is reached only through the lambda given to it.
			if (errorText != null)
				error(
					TIMEOUT, 
					this.DefaultErrorMessage + 
					(!Debug.isDebugBuild ? string.Empty : "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText), 
					null
				);

			else
				this.ParseResponse<GetBlackListResponse>(
					"GetBlackList", text, false, 
					jsonData => GetBlackListResponse.Parse(jsonData), 
					x => success(x), 
					error
				);

		}


		/// <summary>
		/// ブラックリスト登録 <br />
		/// 指定したスタッフのブラックリスト登録をする
		/// </summary>
		public IEnumerator AddBlackList(
			int userId, 
			Action<AddBlackListResponse> success
		)
			{
			// Calling this does not start the request; it only returns the long overload's
			// iterator, with null for the error handler, cancellation and progress.
			return this.AddBlackList(userId, success, null, null, null);
		}


		/// <summary>
		/// ブラックリスト登録 <br />
		/// 指定したスタッフのブラックリスト登録をする
		/// </summary>
		public IEnumerator AddBlackList(
			int userId, 
			Action<AddBlackListResponse> success, 
			RpcoderErrorHandler error, 
			Action throwIfCancelRequested, 
			Action<float> reportProgress
		)
		{

			string path = "/profile/add_black_list.php";
			// The key names used here must match what the PHP endpoint reads; for example, userId
			// 42 posts {"user_id":42}.
			JsonData args = new JsonData();
			args["user_id"] = userId;

			string text = null, errorText = null;

			// The transport step is the same as in GetBlackList; only the path and args differ.
			foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, (x) => text = x, (x) => errorText = x))
				yield return x;

			if (error == null)
				error = ErrorHandler;

			// In a debug build a failure here reports DefaultErrorMessage, a newline, BaseUrl +
			// "/profile/add_black_list.php", a space, {"user_id":42}, a newline, then errorText.
			if (errorText != null)
				error(
					TIMEOUT, 
					this.DefaultErrorMessage + 
					(!Debug.isDebugBuild ? string.Empty : "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText), 
					null
				);

			else
				this.ParseResponse<AddBlackListResponse>(
					"AddBlackList", text, false, 
					jsonData => AddBlackListResponse.Parse(jsonData), 
					x => success(x), 
					error
				);

		}


		/// <summary>
		/// ブラックリスト解除 <br />
		/// 指定したスタッフのブラックリスト登録を解除する
		/// </summary>
		public IEnumerator DeleteBlackList(
			int userId, 
			Action<DeleteBlackListResponse> success
		)
			{
			// Delegates with null error, cancellation and progress, so ErrorHandler ends up
			// handling failures.
			return this.DeleteBlackList(userId, success, null, null, null);
		}


		/// <summary>
		/// ブラックリスト解除 <br />
		/// 指定したスタッフのブラックリスト登録を解除する
		/// </summary>
		public IEnumerator DeleteBlackList(
			int userId, 
			Action<DeleteBlackListResponse> success, 
			RpcoderErrorHandler error, 
			Action throwIfCancelRequested, 
			Action<float> reportProgress
		)
		{

			string path = "/profile/delete_black_list.php";
			// Sends the same single user_id key as AddBlackList; only the endpoint path differs.
			JsonData args = new JsonData();
			args["user_id"] = userId;

			string text = null, errorText = null;

			foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, (x) => text = x, (x) => errorText = x))
				yield return x;

			if (error == null)
				error = ErrorHandler;

			// The failure and success branches follow the same pattern as GetBlackList, with the
			// label "DeleteBlackList" passed to ParseResponse.
			if (errorText != null)
				error(
					TIMEOUT, 
					this.DefaultErrorMessage + 
					(!Debug.isDebugBuild ? string.Empty : "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText), 
					null
				);

			else
				this.ParseResponse<DeleteBlackListResponse>(
					"DeleteBlackList", text, false, 
					jsonData => DeleteBlackListResponse.Parse(jsonData), 
					x => success(x), 
					error
				);

		}


		/// <summary>
		/// ユーザーの使用可能なトークンを取得 <br />
		/// ユーザーの使用可能なトークンを取得する
		/// </summary>
		public IEnumerator GetUserCoupon(
			int userId, 
			Action<GetUserCouponResponse> success
		)
			{
			// Returns the long overload's iterator without running it; the caller must iterate it
			// for the request to happen.
			return this.GetUserCoupon(userId, success, null, null, null);
		}


		/// <summary>
		/// ユーザーの使用可能なトークンを取得 <br />
		/// ユーザーの使用可能なトークンを取得する
		/// </summary>
		public IEnumerator GetUserCoupon(
			int userId, 
			Action<GetUserCouponResponse> success, 
			RpcoderErrorHandler error, 
			Action throwIfCancelRequested, 
			Action<float> reportProgress
		)
		{

			string path = "/item/get_user_coupon.php";
			// The userId is the only argument, so one user's coupons are requested per call.
			JsonData args = new JsonData();
			args["user_id"] = userId;

			string text = null, errorText = null;

			foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, (x) => text = x, (x) => errorText = x))
				yield return x;

			if (error == null)
				error = ErrorHandler;

			// The branch choice depends only on errorText; the reply text is parsed by
			// GetUserCouponResponse.Parse through ParseResponse.
			if (errorText != null)
				error(
					TIMEOUT, 
					this.DefaultErrorMessage + 
					(!Debug.isDebugBuild ? string.Empty : "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText), 
					null
				);

			else
				this.ParseResponse<GetUserCouponResponse>(
					"GetUserCoupon", text, false, 
					jsonData => GetUserCouponResponse.Parse(jsonData), 
					x => success(x), 
					error
				);

		}


		/// <summary>
		/// 所持アイテム一覧取得 <br />
		/// 所持アイテム一覧を取得
		/// </summary>
		public IEnumerator GetPossessionItem(
			int userId, 
			Action<GetPossessionItemResponse> success
		)
			{
			// Short form of the possession-item request, with no progress or cancellation hooks.
			return this.GetPossessionItem(userId, success, null, null, null);
		}


		/// <summary>
		/// 所持アイテム一覧取得 <br />
		/// 所持アイテム一覧を取得
		/// </summary>
		public IEnumerator GetPossessionItem(
			int userId, 
			Action<GetPossessionItemResponse> success, 
			RpcoderErrorHandler error, 
			Action throwIfCancelRequested, 
			Action<float> reportProgress
		)
		{

			string path = "/item/get_possesion_item.php";
			// The path string must match the server script's file name exactly as written here,
			// since it is concatenated directly onto BaseUrl.
			JsonData args = new JsonData();
			args["user_id"] = userId;

			string text = null, errorText = null;

			foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, (x) => text = x, (x) => errorText = x))
				yield return x;

			if (error == null)
				error = ErrorHandler;

			// A transport error is reported with the TIMEOUT code; in debug builds the message
			// includes this path and the posted user_id.
			if (errorText != null)
				error(
					TIMEOUT, 
					this.DefaultErrorMessage + 
					(!Debug.isDebugBuild ? string.Empty : "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText), 
					null
				);

			else
				this.ParseResponse<GetPossessionItemResponse>(
					"GetPossessionItem", text, false, 
					jsonData => GetPossessionItemResponse.Parse(jsonData), 
					x => success(x), 
					error
				);

		}


		/// <summary>
		/// 期間限定アイテム情報取得 <br />
		/// 期間限定アイテム情報を取得する
		/// </summary>
		public IEnumerator GetLimitedItem(
			int userId, 
			Action<GetLimitedItemResponse> success
		)
			{
			// Delegates with null extras; ErrorHandler covers any failure.
			return this.GetLimitedItem(userId, success, null, null, null);
		}


		/// <summary>
		/// 期間限定アイテム情報取得 <br />
		/// 期間限定アイテム情報を取得する
		/// </summary>
		public IEnumerator GetLimitedItem(
			int userId, 
			Action<GetLimitedItemResponse> success, 
			RpcoderErrorHandler error, 
			Action throwIfCancelRequested, 
			Action<float> reportProgress
		)
		{

			string path = "/limited/get_limited_item.php";
			// Only user_id is posted; the limited-item set is chosen by the server, not by the
			// client.
			JsonData args = new JsonData();
			args["user_id"] = userId;

			string text = null, errorText = null;

			foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, (x) => text = x, (x) => errorText = x))
				yield return x;

			if (error == null)
				error = ErrorHandler;

			// The label "GetLimitedItem" passed to ParseResponse identifies this call.
			if (errorText != null)
				error(
					TIMEOUT, 
					this.DefaultErrorMessage + 
					(!Debug.isDebugBuild ? string.Empty : "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText), 
					null
				);

			else
				this.ParseResponse<GetLimitedItemResponse>(
					"GetLimitedItem", text, false, 
					jsonData => GetLimitedItemResponse.Parse(jsonData), 
					x => success(x), 
					error
				);

		}


		/// <summary>
		/// 常設期間限定アイテム情報取得 <br />
		/// 常設期間限定アイテム情報を取得する
		/// </summary>
		public IEnumerator GetResidentLimitedItem(
			Action<GetResidentLimitedItemResponse> success
		)
			{
			// This endpoint takes no parameters, so the short overload forwards only success.
			return this.GetResidentLimitedItem(success, null, null, null);
		}


		/// <summary>
		/// 常設期間限定アイテム情報取得 <br />
		/// 常設期間限定アイテム情報を取得する
		/// </summary>
		public IEnumerator GetResidentLimitedItem(
			Action<GetResidentLimitedItemResponse> success, 
			RpcoderErrorHandler error, 
			Action throwIfCancelRequested, 
			Action<float> reportProgress
		)
		{

			string path = "/limited/get_resident_limited_item.php";
			// Unlike GetLimitedItem, no user_id is added, so the posted args object stays empty.
			JsonData args = new JsonData();

			string text = null, errorText = null;

			foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, (x) => text = x, (x) => errorText = x))
				yield return x;

			if (error == null)
				error = ErrorHandler;

			// With empty args, the debug detail shows only the URL, the empty JSON object and
			// errorText.
			if (errorText != null)
				error(
					TIMEOUT, 
					this.DefaultErrorMessage + 
					(!Debug.isDebugBuild ? string.Empty : "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText), 
					null
				);

			else
				this.ParseResponse<GetResidentLimitedItemResponse>(
					"GetResidentLimitedItem", text, false, 
					jsonData => GetResidentLimitedItemResponse.Parse(jsonData), 
					x => success(x), 
					error
				);

		}


		/// <summary>
		/// 期間限定アイテム購入拒否 <br />
		/// 期間限定アイテム購入を拒否する
		/// </summary>
		public IEnumerator DeclineLimitedItem(
			int userId, 
			int limitedItemSetId, 
			Action<DeclineLimitedItemResponse> success
		)
			{
			// Parameter order userId, limitedItemSetId is kept when forwarding to the long
			// overload.
			return this.DeclineLimitedItem(userId, limitedItemSetId, success, null, null, null);
		}


		/// <summary>
		/// 期間限定アイテム購入拒否 <br />
		/// 期間限定アイテム購入を拒否する
		/// </summary>
		public IEnumerator DeclineLimitedItem(
			int userId, 
			int limitedItemSetId, 
			Action<DeclineLimitedItemResponse> success, 
			RpcoderErrorHandler error, 
			Action throwIfCancelRequested, 
			Action<float> reportProgress
		)
		{

			string path = "/limited/decline_limited_item.php";
			// Two keys are posted; for example, userId 5 and limitedItemSetId 12 give
			// {"user_id":5,"limited_item_set_id":12}.
			JsonData args = new JsonData();
			args["user_id"] = userId;
			args["limited_item_set_id"] = limitedItemSetId;

			string text = null, errorText = null;

			foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, (x) => text = x, (x) => errorText = x))
				yield return x;

			if (error == null)
				error = ErrorHandler;

			// The decline result reaches success only after DeclineLimitedItemResponse.Parse has
			// run inside ParseResponse.
			if (errorText != null)
				error(
					TIMEOUT, 
					this.DefaultErrorMessage + 
					(!Debug.isDebugBuild ? string.Empty : "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText), 
					null
				);

			else
				this.ParseResponse<DeclineLimitedItemResponse>(
					"DeclineLimitedItem", text, false, 
					jsonData => DeclineLimitedItemResponse.Parse(jsonData), 
					x => success(x), 
					error
				);

		}


		/// <summary>
		/// 期間限定アイテム購入 <br />
		/// 期間限定アイテム購入を購入する
		/// </summary>
		public IEnumerator PurchaseLimitedItem(
			int userId, 
			int limitedItemSetId, 
			Action<PurchaseLimitedItemResponse> success
		)
			{
			// Forwards both ids in the same order to the long overload, with null error,
			// cancellation and progress.
			return this.PurchaseLimitedItem(userId, limitedItemSetId, success, null, null, null);
		}


		/// <summary>
		/// 期間限定アイテム購入 <br />
		/// 期間限定アイテム購入を購入する
		/// </summary>
		public IEnumerator PurchaseLimitedItem(
			int userId, 
			int limitedItemSetId, 
			Action<PurchaseLimitedItemResponse> success, 
			RpcoderErrorHandler error, 
			Action throwIfCancelRequested, 
			Action<float> reportProgress
		)
		{

			string path = "/limited/purchase_limited_item.php";
			// The args have the same shape as DeclineLimitedItem, so the same pair of ids selects
			// the set for either the purchase or the decline endpoint.
			JsonData args = new JsonData();
			args["user_id"] = userId;
			args["limited_item_set_id"] = limitedItemSetId;

			string text = null, errorText = null;

			foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, (x) => text = x, (x) => errorText = x))
				yield return x;

			if (error == null)
				error = ErrorHandler;

			// Any transport error text is reported with the TIMEOUT code, whether the purchase
			// succeeded on the server or not; this code cannot tell the two cases apart.
			if (errorText != null)
				error(
					TIMEOUT, 
					this.DefaultErrorMessage + 
					(!Debug.isDebugBuild ? string.Empty : "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText), 
					null
				);

			else
				this.ParseResponse<PurchaseLimitedItemResponse>(
					"PurchaseLimitedItem", text, false, 
					jsonData => PurchaseLimitedItemResponse.Parse(jsonData), 
					x => success(x), 
					error
				);

		}


		/// <summary>
		/// 常設期間限定アイテム購入 <br />
		/// 常設期間限定アイテムを購入する
		/// </summary>
		public IEnumerator PurchaseResidentLimitedItem(
			int limitedItemSetId, 
			Action<PurchaseResidentLimitedItemResponse> success
		)
			{
			// The resident variant takes no userId, so only the set id is forwarded.
			return this.PurchaseResidentLimitedItem(limitedItemSetId, success, null, null, null);
		}


		/// <summary>
		/// 常設期間限定アイテム購入 <br />
		/// 常設期間限定アイテムを購入する
		/// </summary>
		public IEnumerator PurchaseResidentLimitedItem(
			int limitedItemSetId, 
			Action<PurchaseResidentLimitedItemResponse> success, 
			RpcoderErrorHandler error, 
			Action throwIfCancelRequested, 
			Action<float> reportProgress
		)
		{

			string path = "/limited/purchase_resident_limited_item.php";
			// Only limited_item_set_id is posted; for example, set 7 gives
			// {"limited_item_set_id":7}.
			JsonData args = new JsonData();
			args["limited_item_set_id"] = limitedItemSetId;

			string text = null, errorText = null;

			foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, (x) => text = x, (x) => errorText = x))
				yield return x;

			if (error == null)
				error = ErrorHandler;

			// Handled like PurchaseLimitedItem, but parsed by PurchaseResidentLimitedItemResponse.
			if (errorText != null)
				error(
					TIMEOUT, 
					this.DefaultErrorMessage + 
					(!Debug.isDebugBuild ? string.Empty : "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText), 
					null
				);

			else
				this.ParseResponse<PurchaseResidentLimitedItemResponse>(
					"PurchaseResidentLimitedItem", text, false, 
					jsonData => PurchaseResidentLimitedItemResponse.Parse(jsonData), 
					x => success(x), 
					error
				);

		}


		/// <summary>
		/// TIPS一覧取得 <br />
		/// とりあえず1件
		/// </summary>
		public IEnumerator GetTipsItem(
			Action<GetTipsItemResponse> success
		)
			{
			// Parameterless endpoint; the short overload forwards just the success callback.
			return this.GetTipsItem(success, null, null, null);
		}


		/// <summary>
		/// TIPS一覧取得 <br />
		/// とりあえず1件
		/// </summary>
		public IEnumerator GetTipsItem(
			Action<GetTipsItemResponse> success, 
			RpcoderErrorHandler error, 
			Action throwIfCancelRequested, 
			Action<float> reportProgress
		)
		{

			string path = "/tips/get_tips_item.php";
			// No keys are added, so what is returned is decided by the server alone.
			JsonData args = new JsonData();

			string text = null, errorText = null;

			foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, (x) => text = x, (x) => errorText = x))
				yield return x;

			if (error == null)
				error = ErrorHandler;

			// On success, GetTipsItemResponse.Parse builds the response passed to success.
			if (errorText != null)
				error(
					TIMEOUT, 
					this.DefaultErrorMessage + 
					(!Debug.isDebugBuild ? string.Empty : "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText), 
					null
				);

			else
				this.ParseResponse<GetTipsItemResponse>(
					"GetTipsItem", text, false, 
					jsonData => GetTipsItemResponse.Parse(jsonData), 
					x => success(x), 
					error
				);

		}


		/// <summary>
		/// TIPS 表示終了処理 <br />
		/// TIPS 表示終了処理
		/// </summary>
		public IEnumerator CloseTipsItem(
			int tipsId, 
			Action<CloseTipsItemResponse> success
		)
			{
			// The tipsId given here is forwarded unchanged to the long overload.
			return this.CloseTipsItem(tipsId, success, null, null, null);
		}


		/// <summary>
		/// TIPS 表示終了処理 <br />
		/// TIPS 表示終了処理
		/// </summary>
		public IEnumerator CloseTipsItem(
			int tipsId, 
			Action<CloseTipsItemResponse> success, 
			RpcoderErrorHandler error, 
			Action throwIfCancelRequested, 
			Action<float> reportProgress
		)
		{

			string path = "/tips/close_tips_item.php";
			// Sends tips_id; for example, tipsId 3 gives {"tips_id":3}.
			JsonData args = new JsonData();
			args["tips_id"] = tipsId;

			string text = null, errorText = null;

			foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, (x) => text = x, (x) => errorText = x))
				yield return x;

			if (error == null)
				error = ErrorHandler;

			// The failure and success branches match the other endpoints, with the label
			// "CloseTipsItem".
			if (errorText != null)
				error(
					TIMEOUT, 
					this.DefaultErrorMessage + 
					(!Debug.isDebugBuild ? string.Empty : "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText), 
					null
				);

			else
				this.ParseResponse<CloseTipsItemResponse>(
					"CloseTipsItem", text, false, 
					jsonData => CloseTipsItemResponse.Parse(jsonData), 
					x => success(x), 
					error
				);

		}


		/// <summary>
		/// アシストカード登録
		/// </summary>
		public IEnumerator SetAssist(
			int mainCardId, 
			IEnumerable<int> assistCardIds, 
			Action<SetAssistResponse> success
		)
			{
			// The assistCardIds sequence is forwarded as given; it is not read until args are
			// built in the long overload.
			return this.SetAssist(mainCardId, assistCardIds, success, null, null, null);
		}


		/// <summary>
		/// アシストカード登録
		/// </summary>
		public IEnumerator SetAssist(
			int mainCardId, 
			IEnumerable<int> assistCardIds, 
			Action<SetAssistResponse> success, 
			RpcoderErrorHandler error, 
			Action throwIfCancelRequested, 
			Action<float> reportProgress
		)
		{

			string path = "/assist/set_assist.php";
			JsonData args = new JsonData();
			args["main_card_id"] = mainCardId;
			// The card id sequence is converted with ToJsonData while args are built, which
			// happens on the first step of the iterator, not when SetAssist is called.
			args["assist_card_ids"] = assistCardIds.ToJsonData();

			string text = null, errorText = null;

			foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, (x) => text = x, (x) => errorText = x))
				yield return x;

			if (error == null)
				error = ErrorHandler;

			// In debug builds the error detail includes the converted assist_card_ids as they
			// appear in args.ToJson().
			if (errorText != null)
				error(
					TIMEOUT, 
					this.DefaultErrorMessage + 
					(!Debug.isDebugBuild ? string.Empty : "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText), 
					null
				);

			else
				this.ParseResponse<SetAssistResponse>(
					"SetAssist", text, false, 
					jsonData => SetAssistResponse.Parse(jsonData), 
					x => success(x), 
					error
				);

		}


		/// <summary>
		/// アシスト解除
		/// </summary>
		public IEnumerator RemoveAssist(
			int mainCardId, 
			int assistCardId, 
			Action<RemoveAssistResponse> success
		)
			{
			// Removes a single assist card, so it takes one int rather than a sequence like
			// SetAssist.
			return this.RemoveAssist(mainCardId, assistCardId, success, null, null, null);
		}


		/// <summary>
		/// アシスト解除
		/// </summary>
		public IEnumerator RemoveAssist(
			int mainCardId, 
			int assistCardId, 
			Action<RemoveAssistResponse> success, 
			RpcoderErrorHandler error, 
			Action throwIfCancelRequested, 
			Action<float> reportProgress
		)
		{

			string path = "/assist/remove_assist.php";
			// Posts main_card_id and assist_card_id; for example, 10 and 20 give
			// {"main_card_id":10,"assist_card_id":20}.
			JsonData args = new JsonData();
			args["main_card_id"] = mainCardId;
			args["assist_card_id"] = assistCardId;

			string text = null, errorText = null;

			foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, (x) => text = x, (x) => errorText = x))
				yield return x;

			if (error == null)
				error = ErrorHandler;

			// Reported and parsed the same way as SetAssist, but with RemoveAssistResponse.
			if (errorText != null)
				error(
					TIMEOUT, 
					this.DefaultErrorMessage + 
					(!Debug.isDebugBuild ? string.Empty : "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText), 
					null
				);

			else
				this.ParseResponse<RemoveAssistResponse>(
					"RemoveAssist", text, false, 
					jsonData => RemoveAssistResponse.Parse(jsonData), 
					x => success(x), 
					error
				);

		}


		/// <summary>
		/// SPLIT最終確認情報取得
		/// </summary>
		public IEnumerator GetSplitUnionDescriptionInfo(
			string firstOwnerId, 
			IEnumerable<int> worldIds, 
			Action<GetSplitUnionDescriptionInfoResponse> success
		)
			{
			// The firstOwnerId string and the worldIds sequence are forwarded unchanged to the
			// long overload.
			return this.GetSplitUnionDescriptionInfo(firstOwnerId, worldIds, success, null, null, null);
		}


		/// <summary>
		/// SPLIT最終確認情報取得
		/// </summary>
		public IEnumerator GetSplitUnionDescriptionInfo(
			string firstOwnerId, 
			IEnumerable<int> worldIds, 
			Action<GetSplitUnionDescriptionInfoResponse> success, 
			RpcoderErrorHandler error, 
			Action throwIfCancelRequested, 
			Action<float> reportProgress
		)
		{

			string path = "/startup/get_split_union_description_info.php";
			// first_owner_id is posted as a JSON string, and world_ids is converted through
			// ToJsonData like assist_card_ids in SetAssist.
			JsonData args = new JsonData();
			args["first_owner_id"] = firstOwnerId;
			args["world_ids"] = worldIds.ToJsonData();

			string text = null, errorText = null;

			foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, (x) => text = x, (x) => errorText = x))
				yield return x;

			if (error == null)
				error = ErrorHandler;

			// The parse label is "GetSplitUnionDescriptionInfo"; the other steps follow the shared
			// pattern.
			if (errorText != null)
				error(
					TIMEOUT, 
					this.DefaultErrorMessage + 
					(!Debug.isDebugBuild ? string.Empty : "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText), 
					null
				);

			else
				this.ParseResponse<GetSplitUnionDescriptionInfoResponse>(
					"GetSplitUnionDescriptionInfo", text, false, 
					jsonData => GetSplitUnionDescriptionInfoResponse.Parse(jsonData), 
					x => success(x), 
					error
				);

		}


		/// <summary>
		/// CPログ取得
		/// </summary>
		public IEnumerator GetCPLog(
			string firstOwnerId, 
			int? startingCpLogId, 
			int acquisitionNum, 
			Action<GetCPLogResponse> success
		)
			{
			// The nullable start id is forwarded as is, so null also reaches the long overload as
			// null.
			return this.GetCPLog(firstOwnerId, startingCpLogId, acquisitionNum, success, null, null, null);
		}


		/// <summary>
		/// CPログ取得
		/// </summary>
		public IEnumerator GetCPLog(
			string firstOwnerId, 
			int? startingCpLogId, 
			int acquisitionNum, 
			Action<GetCPLogResponse> success, 
			RpcoderErrorHandler error, 
			Action throwIfCancelRequested, 
			Action<float> reportProgress
		)
		{

			string path = "/startup/get_cp_log.php";
			JsonData args = new JsonData();
			args["first_owner_id"] = firstOwnerId;
			// The start id is added only when it has a value. For example, null with
			// acquisitionNum 20 posts just first_owner_id and acquisition_num, while 100 adds
			// "starting_cp_log_id":100. Because the key is left out rather than set to null, the
			// server sees no starting point at all.
			if (startingCpLogId != null) args["starting_cp_log_id"] = startingCpLogId.Value;
			args["acquisition_num"] = acquisitionNum;

			string text = null, errorText = null;

			foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, (x) => text = x, (x) => errorText = x))
				yield return x;

			if (error == null)
				error = ErrorHandler;

			// The debug detail reflects whether starting_cp_log_id was included, because args is
			// serialized as built.
			if (errorText != null)
				error(
					TIMEOUT, 
					this.DefaultErrorMessage + 
					(!Debug.isDebugBuild ? string.Empty : "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText), 
					null
				);

			else
				this.ParseResponse<GetCPLogResponse>(
					"GetCPLog", text, false, 
					jsonData => GetCPLogResponse.Parse(jsonData), 
					x => success(x), 
					error
				);

		}


		/// <summary>
		/// レギオン受け取りワールド情報取得
		/// </summary>
		public IEnumerator GetLegionReceiveRewardWorldInfo(
			Action<GetLegionReceiveRewardWorldInfoResponse> success
		)
			{
			// Forwards only success, with null for the error handler, cancellation and progress,
			// following the same short-overload pattern as the other parameterless endpoints.
			return this.GetLegionReceiveRewardWorldInfo(success, null, null, null);
		}

		#endregion
    }
}
