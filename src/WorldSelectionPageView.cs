/*
 * Fills a world-selection page with two world entries taken from the split/union info and makes
 * their selection buttons behave as a radio pair. Each entry's select callback turns its own
 * button on, turns the other off and reports its world. Its detail callback opens a shared detail
 * panel at that world's page. The detail panel is created on first use and reused for later
 * openings.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

using Solleren.Extensions;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

/// <summary>
/// ワールド選択ページの View。
/// </summary>
public class WorldSelectionPageView : MonoBehaviour
{
    [SerializeField]
    private UILabel title;
    [SerializeField]
    private WorldSelectionPageItem firstPageItem;
    [SerializeField]
    private WorldSelectionPageItem secondPageItem;
    [SerializeField]
    private GameObject worldDetailPanelPrefab;

    private WorldDetailPanelView _worldDetailPanel;
    private WorldDetailPanelView WorldDetailPanel
    {
        get
        {
            // Later accesses return the cached panel, so Initialize and Open in
            // OpenWorldDetailPanel act on the same instance.
            return _worldDetailPanel ??
                (_worldDetailPanel =
                    NGUIUtility.PushFrontChildPanelToPrimaryCamera<WorldDetailPanelView>(
                        NGUIUtility.Root, this.worldDetailPanelPrefab));
        }
    }

    /// <summary>
    /// Model を元に View を初期化します。
    /// </summary>
    /// <param name="settings">ワールド設定。</param>
    /// <param name="info">区対応情報。</param>
    /// <param name="worldSelected">ワールド選択時のコールバック。</param>
    public void Initialize(IEnumerable<WorldSettingMaster> settings, SplitUnionDescriptionInfo info,
        Action<WorldSimpleInfo> worldSelected)
    {
        // The bracketed hex is an NGUI colour tag placed before the localized title.
        this.title.text = "[000000]" + TermDefinition.Instance.WorldSelectionPageTitle;

        var w = info.Try(i => i.WorldSimpleInfo);
        var firstInfo = w.Try(w2 => w2.FirstOrDefault());
        // Only the first two entries of the world list are used, and any further entries are
        // ignored.
        var secondInfo = w.Try(w2 => w2.Skip(1).FirstOrDefault());
        var recommededWorldId = info.Try(i => i.RecommendedWorldId);

        var radioButtons = new[] { firstPageItem.SelectionButton, secondPageItem.SelectionButton };
        // Both buttons start off, so neither entry looks selected until the player picks one.
        radioButtons.ForEach(b => this.SetToggleButtonState(b, false));

        this.firstPageItem.Initialize(firstInfo, recommededWorldId,
            () =>
            {
                this.ActivateAsRadioButton(this.firstPageItem.SelectionButton, radioButtons);
                worldSelected.TryInvoke(firstInfo);
            },
            () => this.OpenWorldDetailPanel(settings, firstInfo.WorldId));

        this.secondPageItem.Initialize(secondInfo, recommededWorldId,
            () =>
            {
                this.ActivateAsRadioButton(this.secondPageItem.SelectionButton, radioButtons);
                worldSelected.TryInvoke(secondInfo);
            },
            () => this.OpenWorldDetailPanel(settings, secondInfo.WorldId));
    }

    private void OpenWorldDetailPanel(IEnumerable<WorldSettingMaster> settings, int activatesWorldId)
    {
        var worldIds = settings.Select(s => s.WorldId).ToList();
        // The page index is the world's position in settings: IDs 3, 5, 8 and world 5 give index
        // 1. FindIndex yields -1 for an absent ID.
        var initialPageIndex = worldIds.FindIndex(id => id == activatesWorldId);

        this.WorldDetailPanel.Initialize(settings, initialPageIndex);
        // Colliders are refreshed now for the opened panel and again through the close callback
        // when the panel closes.
        this.WorldDetailPanel.Open(() => NGUIRoot.Instance.RefreshEZGUIColliders(true));
        NGUIRoot.Instance.RefreshEZGUIColliders(true);
    }

    private void ActivateAsRadioButton(NGUIToggleButton selectedButton, IEnumerable<NGUIToggleButton> buttons)
    {
        var unselectedButtons = buttons.Where(b => b != selectedButton);
        unselectedButtons.ForEach(b => this.SetToggleButtonState(b, false));
        this.SetToggleButtonState(selectedButton, true);
    }

    private void SetToggleButtonState(NGUIToggleButton button, bool isOn)
    {
        button.IsOn = isOn;
        // Invalidating the sprite makes it redraw to show the new state.
        button.Sprite.Invalidate(true);
    }
}
