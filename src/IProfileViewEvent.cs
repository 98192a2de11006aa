using UnityEngine;
using Solleren.TSS.RPC;

/// <summary>
/// ProfileViewControllerから呼び出されるMethodを定義
/// </summary> 
public interface IProfileViewEvent
{
    /// <summary>
    /// プロフィール画面を閉じる
    /// </summary>
    /// <param name="state">プロフィール画面終了後の状態パターン</param>
    /// <param name="isRankingBack">ランキング画面に戻る場合はtrue、それ以外はfalse</param>
    void OnCloseView(ProfileController.CloseStates state, bool isRankingBack = true);

    /// <summary>
    /// プロフィール画面が破棄される時
    /// </summary>
    void OnDestroyView();

    /// <summary>
    /// ユーザーネームを保存する
    /// </summary>
    void OnSaveUserName(string name);

    /// <summary>
    /// 一言メッセージを保存する
    /// </summary>
    void OnSaveComment(string comment);

    /// <summary>
    /// メールの作成（招待）
    /// </summary>
    void OnCreateInviteMail();

    /// <summary>
    /// メールの作成（通常時）
    /// </summary>
    void OnCreateMail();

    /// <summary>
    /// ユーザーをブラックリストに追加する
    /// </summary>
    void OnAddBlackList(int userId, string userName);

    /// <summary>
    /// ユーザーをブラックリストから削除する
    /// </summary>
    void OnDeleteBlackList(int userId, string userName);

    /// <summary>
    /// ブラックリスト管理画面を開く
    /// </summary>
    void OnManageBlackList();

    /// <summary>
    /// 通常時のプライベートチャットへ招待
    /// </summary>
    void OnInvitePrivateChat(SimpleUser targetUser);

    /// <summary>
    /// 通常時のグループチャットへ招待
    /// </summary>
    /// <param name="userId">ユーザーID</param>
    /// <param name="groupId">グループID</param>
    void InvitePrivateGroupChat(int userId, int groupId);

    /// <summary>
    /// 所持アイテムウィンドウ表示
    /// </summary>
    void OnShowPossessionItemView();

    /// <summary>
    /// 同盟メンバを持っている村リスト
    /// </summary>
    void OnShowAllianceMemberVillageList();


    /// <summary>
    /// 同盟メンバの指定村までに移動する
    /// </summary>
    void OnMoveAllianceVillageInfo(int villageId, int mapX, int mapY);

    /// <summary>
    /// 同盟表示
    /// </summary>
    void OnShowAllianceView();

    /// <summary>
    /// 世界の招待Viewを開く
    /// </summary>
    void OnShowWorldInvitationView();

    /// <summary>
    /// プロフィール画面の本拠地条件詳細画面を開く
    /// </summary>
    void ShowCastleDetailView();

    /// <summary>
    /// プロフィール画面の栄冠条件詳細画面を開く
    /// </summary>
    void ShowTrophyDetailView();

    /// <summary>
    /// プロフィール画面のシリアルコード画面を開く
    /// </summary>
    void ShowSerialCodeView();

  

    /// <summary>
    /// SNS連携設定を開く
    /// </summary>
    void ShowSNSCooperationView();

    /// <summary>
    /// プロフィール画面の通知設定画面を開く
    /// </summary>
    void ShowNotificationSettingView();
    
    /// <summary>
    ///リミュリアの軌跡画面を開く
    /// </summary>
    void ShowLemuriaHistoryView();

    /// <summary>
    /// 報酬受け取り設定画面を開く
    /// </summary>
    void ShowRewardSettingsView();
    
    /// <summary>
    /// メルマガ登録画面を開く
    /// </summary>
    void ShowMailMagazineRegistrationView();
    
    /// <summary>
    /// ログインボーナス一覧画面を開く
    /// </summary>
    void ShowLoginBonusReportView();

    /// <summary>
    /// プロフィール画面を一時停止する
    /// </summary>
    /// <param name="scrollAmount">スクロール量</param>
    void SuspendView(Vector2 scrollAmount);

    /// <summary>
    /// プロフィール画面を再開する
    /// </summary>
    void ResumeView();
}
