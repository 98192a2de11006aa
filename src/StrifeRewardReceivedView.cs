/*
 * Hosts the post-strife panel. Initialize sets the finished message, creates the match-info and
 * reward child views from their prefabs on first use and reuses them on later calls, then
 * initializes both. RefreshView must follow Initialize because it uses both children. It places
 * the match info higher when hasFinished is true and passes the strife data to it, while the
 * reward view refreshes itself from the current model.
 */
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using EZGUI;
using System.Collections.Generic;
using UnityEngine;

public class StrifeRewardReceivedView : MonoBehaviour
{
  [SerializeField]
  private SpriteText notificationText;
  [SerializeField]
  private GameObject matchInfoViewPrefab;
  [SerializeField]
  private GameObject rewardViewPrefab;
  private StrifeMatchInfoView matchInfoView;
  private StrifeRewardView rewardView;
  private readonly Vector3 matchInfoPos = new Vector3(0.0f, 23f, -1f);
  private readonly Vector3 matchInfoPosForAfterStrifeAndRewardReceived = new Vector3(0.0f, 70f, -1f);
  private readonly Vector3 rewardViewPos = new Vector3(0.0f, -10.5f, -1f);

  public void Initialize()
  {
    this.notificationText.Text = TermDefinition.Instance.StrifeFinishedMessage;
    this.InitMatchInfoView();
    this.InitRewardView();
  }

  private void InitMatchInfoView()
  {
    if ((UnityEngine.Object) this.matchInfoView == (UnityEngine.Object) null)
      this.matchInfoView = Utility.InstantiateGetComponent<StrifeMatchInfoView>(this.gameObject, this.matchInfoViewPrefab);
    this.matchInfoView.Initialize();
  }

  private void InitRewardView()
  {
    if ((UnityEngine.Object) this.rewardView == (UnityEngine.Object) null)
    {
      this.rewardView = Utility.InstantiateGetComponent<StrifeRewardView>(this.gameObject, this.rewardViewPrefab);
      // Only the reward view gets a fixed position at creation; the match info is placed again on
      // each RefreshView.
      this.rewardView.transform.localPosition = this.rewardViewPos;
    }
    this.rewardView.Initialize();
  }

  public void RefreshView(StrifeModel.StrifeStates strifeState, List<StrifeTeamInfo> teamInfoList, WarResult warResult, bool hasFinished)
  {
    this.matchInfoView.transform.localPosition = !hasFinished ? this.matchInfoPos : this.matchInfoPosForAfterStrifeAndRewardReceived;
    this.matchInfoView.SetParams(strifeState, teamInfoList, warResult);
    this.rewardView.SetParams();
  }
}
