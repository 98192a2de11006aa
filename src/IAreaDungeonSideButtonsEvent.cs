using System;

/// <summary>
/// Defines a method to be called when side button is pressed in Battle Zone View. 
/// (戦局画面のサイドボタンが押されたときに呼ばれるメソッドを定義する)
/// </summary>
public interface IAreaDungeonSideButtonsEvent
{
    /// <summary>
    /// Raised when the route setting mode changes, so listeners can stay in step with the route
    /// toggle button.
    /// </summary>
    event Action<DungeonSideButtonsWidget.RouteSettingMode> RouteSettingModeChanged;

    /// <summary>
    /// Called when the Floor Button is pressed.
    /// （フロアボタンが押された際に呼ばれる）
    /// </summary>
    void OnSideButtonFloor(NGUIButton button);

    /// <summary>
    /// Called when the Boost Button is pressed. 
    /// （ブーストボタンが押された際に呼ばれる）
    /// </summary>
    void OnSideButtonBoost(NGUIButton button);

    /// <summary>
    /// Called when the Deck Button is pressed.
    /// （デッキボタンが押された際に呼ばれる）
    /// </summary>
    void OnSideButtonDeck(NGUIButton button);

    /// <summary>
    /// Called when the Route Button is pressed. 
    /// （ルートボタンが押された際に呼ばれる）
    /// </summary>
    void OnSideButtonRoute(NGUIToggleButton button);

    /// <summary>
    /// Called when the Rewards Button is pressed. 
    /// （報酬ボタンが押された際に呼ばれる）
    /// </summary>
    void OnSideButtonReward(NGUIButton button);

    /// <summary>
    /// Called when the Hunting Button is pressed. 
    /// （狩猟ボタンが押された際に呼ばれる）
    /// </summary>
    void OnSideButtonHunt(NGUIButton button);

    /// <summary>
    /// Called when the Return Button is pressed.
    /// （戻るボタンが押された際に呼ばれる）
    /// </summary>
    void OnSideButtonBack(NGUIButton button);

    /// <summary>
    /// Called when the Zoom Button is pressed.
    /// （ズームボタンが押された際に呼ばれる）
    /// </summary>
    void OnSideButtonZoom(NGUIButton button);
}
