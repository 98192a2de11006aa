/*
 * A single row in the floor selection list. SetData fills the labels, chooses the background
 * colour from the floor's status and shows earned or greyed treasure icons. It enables the select
 * button only for unlocked floors. On the floor currently being searched, it loads the player
 * marker animation and reveals it once loaded.
 */
using UnityEngine;
using System;
using Solleren.Extensions;

public class AreaDungeonChangeFloorViewListItem : NGUIBase
{
	enum FloorStatus
	{
		Normal,
		Selected,
		Unselectable
	}

	[SerializeField]
	NGUITextureAnimation markerPlayer;

	[SerializeField]
	UISprite[] treasureBoxes;

	[SerializeField]
	NGUIButton selectFloorButton;

	[SerializeField]
	UILabel floorNameLabel;

	[SerializeField]
	UILabel currentFloorLabel;

	[SerializeField]
	UILabel underHuntingLabel;

	private UISprite background;
	/// <summary>
	/// RGB colours for the current, unlocked and locked floor backgrounds.
	/// </summary>
	private Color selectedFloorBgColor = Utility.GetColor(108, 69, 123);
	private Color normalFloorBgColor = Utility.GetColor(168, 144, 177);
	private Color unselectableFloorBgColor = Utility.GetColor(155, 155, 155);

	public void SetData(string floorName, bool isCurrentFloor, bool hasUnlocked, bool isSearchingFloor, int unlockedAreaCount, int areaCount, int gotFloorRewardCount, int floorRewardCount, Action onButtonClicked, IAreaDungeonAction actionInterface)
	{
		// The background sprite is looked up on this same GameObject each time data is set.
		this.background = GetComponent<UISprite>();
		this.background.color = GetBackgroundColor(GetFloorStatus(isCurrentFloor, hasUnlocked));
		underHuntingLabel.gameObject.SetActiveSelf(isSearchingFloor);

		// マーカーに関するアニメーションを行っているので外側でアクティブにする
		markerPlayer.gameObject.SetActiveSelf(false);

		floorNameLabel.text = floorName;
		currentFloorLabel.text = unlockedAreaCount.ToString() + "/" + areaCount.ToString();
		// 宝箱の画像を変える
		for (int cnt = 1; cnt <= treasureBoxes.Length; cnt++)
		{
			treasureBoxes[cnt - 1].spriteName = cnt <= gotFloorRewardCount ? "TreasureBoxIconNormal" : "TreasureBoxIconGrayOut";
		}
		// The click goes through TryInvoke, so the row is only clickable while hasUnlocked is
		// true, as the next line shows.
		selectFloorButton.SetOnClickDelegate(_ => onButtonClicked.TryInvoke());
		selectFloorButton.Button.isEnabled = hasUnlocked;
		underHuntingLabel.text = TermDefinition.Instance.TroopsIsHunting;

		if (isSearchingFloor)
		{
			// The marker stays hidden and stopped until the asynchronous load finishes; the
			// callback then shows it and plays it.
			markerPlayer.HideAndStop();
			actionInterface.LoadPlayerMarkerAnimation(markerPlayer, () =>{
				markerPlayer.ShowAndPlay();
			});
		}
	}

	/// <summary>
	/// Being the current floor takes priority, so the current floor is Selected even when
	/// hasUnlocked is false.
	/// </summary>
	private FloorStatus GetFloorStatus(bool isCurrentFloor, bool hasUnlocked)
	{
		if (isCurrentFloor)
		{
			return FloorStatus.Selected;
		}

		// 現在の階層以外で解放されていなければ進めない
		if (hasUnlocked)
		{
			return FloorStatus.Normal;
		}

		return FloorStatus.Unselectable;
	}

	private Color GetBackgroundColor(FloorStatus status)
	{
		switch (status)
		{
			case FloorStatus.Normal:
				return normalFloorBgColor;
			case FloorStatus.Selected:
				return selectedFloorBgColor;
			case FloorStatus.Unselectable:
				return unselectableFloorBgColor;
		}

		// Reached only for a value outside the three defined statuses.
		return normalFloorBgColor;
	}
}
