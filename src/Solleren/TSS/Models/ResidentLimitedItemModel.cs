/*
 * Keeps the user's list of always-available limited items in sync with the server and answers
 * whether items are still on sale. Fetching replaces User.ResidentLimitedItemList. Purchasing
 * removes the bought set from that list, clears the CanBuyLimitedItemSet flag once the list is
 * empty, and passes the server's IsSuccess to the caller. The sale-term check reads the same list
 * against GameModel.Current.Now.
 */
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Solleren.TSS.Models
{
	public class ResidentLimitedItemModel : ModelBase
	{
		public ResidentLimitedItemModel( GameModel game ) : base( game ) { }



		/// <summary>
		/// 常設限定アイテムのリクエスト
		/// 成功した場合FindObjectOfType<GameController>().User.ResidentLimitedItemに投げられる
		/// </summary>
		public Solleren.IteratorTasks.Task<GetResidentLimitedItemResponse> RequestGetResidentLimitedItem()
		{
			// The completion handler is attached before StartTask, so the list is replaced only
			// when the request finished without error.
			var task = Game.Api.GetResidentLimitedItemAsync().OnComplete( t =>
			{
				// サーバーから情報が返ってきたらUser.ResidentLimitedItemListに投げる
				if( t.Error == null )
				{
					GameModel.Current.User.ResidentLimitedItemList = t.Result.ResidentLimitedItemList;
				}
			} );
			Game.StartTask( task );
			return task;
		}

		/// <summary>
		/// 常設限定アイテムの購入リクエスト
		/// 成功した場合FindObjectOfType<GameController>().User.ResidentLimitedItemから該当のアイテムを削除し
		/// 購入成功通知を返す
		/// </summary>
		public Solleren.IteratorTasks.Task<PurchaseResidentLimitedItemResponse> RequestPurchaseResidentLimitedItem( int limitedItemSetID, Action<bool> callBack )
		{
			var task = Game.Api.PurchaseResidentLimitedItemAsync( limitedItemSetID ).OnComplete( t =>
			{
				// On an error, nothing is removed and callBack is not invoked at all.
				if( t.Error == null )
				{
					// サーバーに購入の通知を送ったらリストから削除
					RPC.ResidentLimitedItem item = null;
					// Only the first entry with a matching ItemSetId is removed, and an ID that is
					// absent leaves the list unchanged.
					foreach( var ResidentLimitedItem in GameModel.Current.User.ResidentLimitedItemList )
					{
						if( ResidentLimitedItem.ItemSetId == limitedItemSetID )
						{
							item = ResidentLimitedItem;
							break;
						}
					}
					if( item != null )
					{
						GameModel.Current.User.ResidentLimitedItemList.Remove( item );
					}
					// The item is removed and the flag may be cleared before IsSuccess is
					// reported, so this happens even when the server returns IsSuccess false.
					if( GameModel.Current.User.ResidentLimitedItemList.Count < 1 )
					{
						GameModel.Current.User.NewInfo.CanBuyLimitedItemSet = false;
					}

					// サーバーの結果を通知
					callBack( t.Result.IsSuccess );
				}
			} );

			Game.StartTask( task );
			return task;
		}

		/// <summary>
		/// 引数のアイテムが販売終了になっておりっかい確認
		/// </summary>
		public bool CheckResidentLimitedItemInTerm( int? itemId = null )
		{
			// A null or empty list counts as in term.
			if( GameModel.Current.User.ResidentLimitedItemList == null || GameModel.Current.User.ResidentLimitedItemList.Count == 0 )
			{
				return true;
			}
			var limitedItemList = GameModel.Current.User.ResidentLimitedItemList;
			foreach( var limitedItem in limitedItemList )
			{
				// With itemId null, any item still on sale returns true. With an ID, only matching
				// sets are checked, so an ID found nowhere (e.g. 3 when the list holds sets 1 and
				// 2) falls through to false.
				if( itemId != null && limitedItem.ItemSetId != ( int )itemId ) continue;
				if( Utility.DateIsInTerm( GameModel.Current.Now, limitedItem.EndSaleDate ) )
				{
					return true;
				}
			}
			return false;
		}

	}
}
