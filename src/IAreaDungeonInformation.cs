using System.Collections.Generic;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

/// <summary>
/// A class that defines how to access information when opened from the Battle Zone List. 
/// (戦局一覧から開かれた場合に、情報へアクセスするためのメソッドを定義したクラス)
/// </summary>
public interface IAreaDungeonInformation
{
    /// <summary>
    /// Acquires information about the Floor Outlines. 
    /// (フロア外形の情報を取得する)
    /// </summary>
    /// <remarks>
    /// This method is used to obtain information about the Floor Outlines. 
    /// （フロア外形の情報を取得するメソッド）
    /// 
    /// Since this spot is requested asynchronously, it is received as a processing delegate. 
    /// (非同期で行うので、受け取りは処理デリゲートとして受け取る)
    /// </remarks>
    void GetFloorOutlines(System.Action<List<DungeonFloorOutline>> onComplete);

    /// <summary>
    /// Acquires a list of information on the Areas associated with the information regarding Battle Zones. 
    /// (戦局に関する情報に紐づくエリアの情報を、複数件まとめて取得する)
    /// </summary>
    /// <remarks>
    /// Acquires a list of information about the Areas associated with the information regarding Battle Zones, for reports. 
    /// (戦局に関する情報に紐づくエリアの情報を、報告用として複数件まとめて取得する)
    /// </remarks>
    List<AreaDungeonReport> GetAreaDungeonReports();

    /// <summary>
    /// Obtains the Dungeon model based on the current floor information.
    /// (現在フロアの情報からダンジョンの情報を取得する)
    /// </summary>
    DungeonModel GetDungeonModel();

    /// <summary>
    /// Obtains the DungeonCard model currently in use. 
    /// (現在使用しているDungeonCardの情報を取得する)
    /// </summary>
    DungeonCardModel GetDungeonCardModel();

    /// <summary>
    /// Acquires the Battle Zone information. 
    /// (戦局の情報を取得する)
    /// </summary>
    AreaDungeon GetAreaDungeonInfo();

    /// <summary>
    /// Get the currently displayed floor number
    /// (現在表示しているフロア番号を取得する)
    /// </summary>
    int GetCurrentFloorNumber();

    /// <summary>
    /// Returns a location list for when the route is set. If the path is not set, it returns null. 
    /// (ルートを設定したときの位置リスト取得。ルート未設定の場合はnullを返す)
    /// </summary>
    List<Position> GetRoutePositionList();

    /// <summary>
    /// Returns the currently selected location. If no location is selected, it returns null. 
    /// (現在選択している位置の取得。位置を選択していない場合はnullを返す)
    /// </summary>
    Position GetSelectedPosition();

    /// <summary>
    /// Obtains the ID of an Area in that location.
    /// (その場所にあるエリアのIDを取得する)
    /// </summary>
    int? GetAreaId(int x, int y);

    /// <summary>
    /// Obtains a location from the ID of an Area.
    /// (エリアのIDからロケーションを取得する)
    /// </summary>
    Position GetPosition(int areaId);

    /// <summary>
    /// Returns the hunt time. 
    /// （ハント時間を返す）
    /// </summary>
    int GetHuntTime();

    /// <summary>
    /// Returns the hunt time reflected in the skill. 
    /// (スキルを反映したハント時間を返す)
    /// </summary>
    int GetSkillAffectedHuntTime();

    /// <summary>
    /// Returns true if the route is being set. Returns false if the route is not set or if the route is not in the edit mode.
    /// (ルート設定中ならばtrue。ルート未設定時や編集モードでない場合はfalseを返す。)
    /// </summary>
    bool IsRouteMode();

    /// <summary>
    /// Returns whether searching is in progress. 
    /// (探索中かどうか)
    /// </summary>
    bool IsSearching();

    /// <summary>
    /// Returns the floor number when searching. If it is not being searched, it returns null.
    /// (探索中の場合フロア番号を返す。探索中でない場合はnullを返す。)
    /// </summary>
    int? GetSearchingFloorNum();

    /// <summary>
    /// Gets the floor name.
    /// (フロアの名前を取得する)
    /// </summary>
    string GetFloorName();

    /// <summary>
    /// Gets the floor scale coefficient.
    /// (フロアにかかるスケール係数を取得する)
    /// </summary>
    float GetFloorNormalizedScale();

    /// <summary>
    /// Returns the queue to search. Returns null if not exploring.
    /// (探索中のキューを返す。探索中でない場合はnullを返す)
    /// </summary>
    QueueDungeon GetSearchingQueue();

    /// <summary>
    /// The date and time of the end of the search.
    /// (探索の終了日時)
    /// </summary>
    string GetSearchEndDate();

    /// <summary>
    /// Gets the scene name in use.
    /// （使用しているシーン名を取得する）
    /// </summary>
    string GetCurrentSceneName();

    /// <summary>
    /// Tells whether the change-scene button may be tapped right now; OnTapChangeScene is the
    /// matching action.
    /// </summary>
    bool CanTapChangeSceneButton();
}
