/*
 * Shows the destroy status of a capture target along with its list of dispatches. SetParams fills
 * the value labels, showing a hidden-status term when contribution or durability is null, and then
 * rebuilds the list. The rebuild runs as a coroutine that sorts dispatches by arrival time and
 * adds items one by one while keeping a running destroy-power total. When it finishes, it starts a
 * once-per-second countdown that removes items whose time has run out. Coroutines are started and
 * stopped by their string names, and they only start while the object is active in the hierarchy.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using EZGUI;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class BaseCaptureDestroyInfoView : MonoBehaviour
{
	[SerializeField] SpriteText contributionLabel;		// 総貢献度ラベル
	[SerializeField] SpriteText contributionValue;		// 総貢献度値
	[SerializeField] SpriteText stayingPowerLabel;		// 拠点耐久度ラベル
	[SerializeField] SpriteText stayingPowerValue;		// 拠点耐久度値
	[SerializeField] SpriteText totalDestroyPowerLabel;	// 到着ユニット破壊総合力ラベル
	[SerializeField] SpriteText totalDestroyPowerValue;	// 到着ユニット破壊総合力値
	[SerializeField] SpriteText npcRevivalTimeLabel;	// 拠点復活時間ラベル
	[SerializeField] SpriteText npcRevivalTimeValue;	// 拠点復活時間値
	[SerializeField] SpriteText targetLevelLabel;	// 拠点攻略レベルラベル
	[SerializeField] SpriteText targetLevelValue;	// 拠点攻略レベル値
	[SerializeField] GameObject dispatchInfoPrefab;		// 派遣情報リスト要素のプレハブ
	[SerializeField] CommonUISlideScrollList list;		// 派遣情報リスト

	/// <summary>
	/// The pause in seconds between adding one list item and the next.
	/// </summary>
	[SerializeField] float listItemGenerateInterval = 0.02f;

	/// <summary>
	/// The action is handed to every list item built by the rebuild coroutine.
	/// </summary>
	private System.Action<Solleren.TSS.RPC.Position> jumpAction;

	// 初期化
	public void Initialize()
	{
		// 各ラベルにテキストをセット
		contributionLabel.Text = TermDefinition.Instance.BaseCaptureContributionLabel;
		stayingPowerLabel.Text = TermDefinition.Instance.BaseCaptureStayingPowerLabel;
		totalDestroyPowerLabel.Text = TermDefinition.Instance.BaseCaptureTotalDestroyPowerLabel;
		targetLevelLabel.Text = TermDefinition.Instance.NPCFortRank;
		npcRevivalTimeLabel.Text = TermDefinition.Instance.BaseCaptureNpcRevivalTimeLabel;
	}

	public void SetParams(BaseCaptureDetail listData, System.Action<Solleren.TSS.RPC.Position> jumpAction)
	{
		this.jumpAction = jumpAction;

		// Stops any rebuild or countdown still running before the labels are refilled.
		StopAllCoroutines();

		contributionValue.Text = listData.DestroyInfo.ContributionNeedDestroy != null ? listData.DestroyInfo.ContributionNeedDestroy.ToString() : TermDefinition.Instance.BaseCaptureHideStatus;

		stayingPowerValue.Text = listData.DestroyInfo.Durability != null ? listData.DestroyInfo.Durability.ToString() : TermDefinition.Instance.BaseCaptureHideStatus;

		totalDestroyPowerValue.Text = listData.DestroyInfo.TotalDestroy.ToString();
			
		targetLevelValue.Text = listData.NpcFortRank.ToString();

		npcRevivalTimeValue.Text = Utility.DateTimeParse(listData.DestroyInfo.NpcRevivalDate);

		BuildDispatchList(listData);
	}

	/// <summary>
	/// 派遣状況一覧を構築する
	/// </summary>
	/// <param name="listData">拠点詳細情報</param>
	public void BuildDispatchList(Solleren.TSS.RPC.BaseCaptureDetail listData)
	{
		if(listData == null) return;

		// Coroutines cannot start on an inactive object, so nothing is built while hidden; Open
		// activates the object first and then rebuilds.
		if (Utility.IsActiveInHierarchy(gameObject))
		{
			// Stopping by name works only because both coroutines are started with string names.
			StopCoroutine("Countdown");
			StopCoroutine("StartBuildDispatchListTask");
			StartCoroutine("StartBuildDispatchListTask", listData);
		}
	}

	public IEnumerator StartBuildDispatchListTask(Solleren.TSS.RPC.BaseCaptureDetail listData)
	{
		// ソートしておく
		listData.DispatchInfo.Sort((Solleren.TSS.RPC.BaseCaptureDispatchInfo t1 , Solleren.TSS.RPC.BaseCaptureDispatchInfo t2 ) => {
			// Sorts the caller's list in place, earliest ArrivalTime first, parsing both strings
			// on every comparison.
			return DateTime.Compare(DateTime.Parse(t1.ArrivalTime) , DateTime.Parse(t2.ArrivalTime));
		});
		
		// Waiting a frame lets the list's contents exist again after SetActive before the list is
		// cleared.
		yield return new WaitForEndOfFrame();	// SetActiveを呼んだすぐは中身がなくなっているので、1フレーム待つ

		list.ClearList(true);	// リスト要素を全て削除
		list.ScrollListTo(0);

		// The running total starts from the power the model computes for this detail.
		int accumulativeDestroyPower = GameModel.Current.BaseCaptureModel.CalculateLandedDestroyPower(listData);	// 到着済み破壊力

		// 派遣状況一覧を構築
		foreach(var info in listData.DispatchInfo)
		{
			// 拠点到着済みリストを作成する
			bool isArrival = !Utility.RemainingTimeIsZero(info.ArrivalTime , GameModel.Current.Now);
			// Only dispatches whose remaining time to ArrivalTime is not zero become list items.
			if(isArrival)
			{
				var item = Utility.InstantiateGetComponent<BaseCaptureDestroyListItem>(gameObject, dispatchInfoPrefab);
				// A null power adds nothing to the total. For example, a start of 100 followed by
				// powers of 30, null and 20 gives items showing 130, 130 and 150.
				accumulativeDestroyPower += info.DestroyPower ?? 0;
				item.SetData(info , accumulativeDestroyPower, jumpAction);
				list.AddItem(item.gameObject);
				//遅延させて逐次表示するためにWaitForEndOfFrameではなくWaitForSecondsを使用する
				yield return new WaitForSeconds(listItemGenerateInterval);
			}
		}

		// The countdown starts only after every item has been added.
		StartCoroutine("Countdown");
	}

	/// <summary>
	/// 開く
	/// </summary>
	public void Open(Solleren.TSS.RPC.BaseCaptureDetail listData)
	{
		Utility.SetActiveSelf(gameObject, true);
		BuildDispatchList(listData);	// 派遣状況一覧を構築
	}

	/// <summary>
	/// 閉じる
	/// </summary>
	public void Close()
	{
		Utility.SetActiveSelf(gameObject, false);
	}	

	#region ユニット一覧時間減少処理
	private IEnumerator Countdown()
	{
		// Returns RepeatBy1Second's enumerator, so the coroutine named Countdown runs that loop.
		return RepeatBy1Second(UpdateItemPanelDisplayTime);
	}

	private IEnumerator RepeatBy1Second(Action action)
	{
		// The loop never ends on its own; it runs until it is stopped by name or by
		// StopAllCoroutines.
		while(true)
		{
			action();
			yield return new WaitForSeconds(1.0f);
		}
	}
	
	private void UpdateItemPanelDisplayTime()
	{
		// 0秒になったかどうかチェック
		List<IUIListObject> removeCandidateList = new List<IUIListObject>();
		// Items are only collected here and removed afterwards, because removing while indexing
		// would shift later items and skip some.
		for(int i=0;i<list.Count;i++)
		{
			var item = list.GetItem(i);
			BaseCaptureDestroyListItem baseItem = ((IUIObject)item).gameObject.GetComponent<BaseCaptureDestroyListItem>();
			bool result = baseItem.UpdateRemainingTime();
			// An item reports false from UpdateRemainingTime when it should be dropped from the
			// list.
			if(!result)
			{
				removeCandidateList.Add(item);
			}
		}
		
		// 削除対象は削除
		foreach(IUIListObject removeItem in removeCandidateList)
		{
			list.RemoveItem(removeItem, true);
		}
	}
	#endregion
}
