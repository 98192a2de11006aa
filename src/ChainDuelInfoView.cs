/*
 * Groups the four chain duel info sub-views: Initialize sets each one up once, and SetParams hands
 * each one its own field of the ChainDuel model (next duel time, rank, win and loss record, banner
 * image name).
 */
using UnityEngine;
using Solleren.TSS.RPC;

public class ChainDuelInfoView : MonoBehaviour
{
    [SerializeField]
    private ChainDuelNextDuelView nextDuelView;

    [SerializeField]
    private ChainDuelRankingView rankingView;

    [SerializeField]
    private ChainDuelResultView resultView;

    [SerializeField]
    private ChainDuelHoldingView holdingView;

    public void Initialize()
    {
        nextDuelView.Initialize();
        rankingView.Initialize();
        resultView.Initialize();
        holdingView.Initialize();
    }

    public void SetParams(ChainDuel chainDuel)
    {
        //次回試合情報
        nextDuelView.SetParams(chainDuel.NextDuelTime);

        //ランキング
        rankingView.SetParams(chainDuel.Rank);

        //戦績
        resultView.SetParams(chainDuel.RecordWin, chainDuel.RecordLose);

        //ホルディング
        holdingView.SetParams(chainDuel.BannerImageName);
    }
}
