/*
 * Sets a screen's title and subtitle at Start. An empty titleName looks up the loaded level's name
 * in ReadOnlyMemory.SceneTitleTable; otherwise titleName is looked up in a local table of panel
 * titles. The subtitle is then placed just right of and slightly above the title.
 */
using UnityEngine;
using System.Collections.Generic;
using EZGUI;

using Solleren.TSS.Constant;

public class CommonSceneBackground : MonoBehaviour
{
	private const float subTitleOffsetX = 5f;
	private const float subTitleOffsetY = 3.6f;

	#region Components

	[SerializeField]
	private string titleName;

    /// <summary>
    /// タイトル名
    /// </summary>
	[SerializeField]
	private SpriteText title;

    /// <summary>
    /// タイトル下に表示する補助テキスト
    /// </summary>
	[SerializeField]
	private SpriteText subTitle;

	#endregion Components

	private Dictionary<string, SceneTitle> _panelTitleTable;
	/// <summary>
	/// Built on first access, reading the TermDefinition.Instance texts at that moment; "NonTitle"
	/// maps to two empty strings.
	/// </summary>
	private Dictionary<string, SceneTitle> PanelTitleTable
	{
		get
		{
			if (_panelTitleTable == null)
			{
				_panelTitleTable = new Dictionary<string, SceneTitle>()
				{
					{"NonTitle", new SceneTitle(string.Empty, string.Empty)},
					{"LocationSelection", new SceneTitle(
						TermDefinition.Instance.Title_LocationSelection,
						TermDefinition.Instance.SubTitle_LocationSelection)
					},
					{"LocationConfirm", new SceneTitle(
						TermDefinition.Instance.Title_LocationConfirm,
						TermDefinition.Instance.SubTitle_LocationSelection)
					},
					{"UserNameEntry", new SceneTitle(
						TermDefinition.Instance.Title_PlayerNameEntry,
						TermDefinition.Instance.SubTitle_PlayerNameEntry)
					},
					{"InputTransferCode", new SceneTitle(
						TermDefinition.Instance.Title_InputTransferCode,
						TermDefinition.Instance.SubTitle_InputTransferCode)
					},
                    {"TakeOverCardsConfirmation", new SceneTitle(
						TermDefinition.Instance.Title_TakeOverCardsConfirmation,
						string.Empty)
					},
                    {"LegionSelect", new SceneTitle(
						TermDefinition.Instance.Title_SelectLegion,
						TermDefinition.Instance.SubTitle_SelectLegion)
					}
				};
			}
			return _panelTitleTable;
		}
	}

	#region Methods

    /// <summary>
    /// シーンの開始時に呼び出されるメソッド
    /// </summary>
	void Start()
	{
		SceneTitle sceneTitle = null;
		string titleText = string.Empty;
		string subText = string.Empty;
		// If neither table has a matching key, both texts stay empty.
		if (string.IsNullOrEmpty(titleName))
		{
			if (ReadOnlyMemory.SceneTitleTable.TryGetValue(Application.loadedLevelName, out sceneTitle))
			{
				titleText = sceneTitle.Title;
				subText = sceneTitle.SubTitle;
			}
		}
		else
		{
			if (PanelTitleTable.TryGetValue(titleName, out sceneTitle))
			{
				titleText = sceneTitle.Title;
				subText = sceneTitle.SubTitle;
			}
		}

		// The title text is set first so that TotalWidth below reflects the new text.
		title.Text = titleText;
		Vector3 titlePosition = title.transform.localPosition;
		// E.g. a title at (10, 0) with a width of 120 puts the subtitle at (135, 3.6), keeping the
		// title's z.
		titlePosition.x = titlePosition.x + (title.TotalWidth + subTitleOffsetX);
		titlePosition.y = titlePosition.y + subTitleOffsetY;
		subTitle.transform.localPosition = titlePosition;
		subTitle.Text = subText;
	}

	#endregion Methods
}
