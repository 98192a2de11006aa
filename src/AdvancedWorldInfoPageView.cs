/*
 * Shows the advanced world info page: a title built from the current world's name, two fixed
 * texts, and up to two world entries taken from the first and second items of the description
 * info. Each entry's details button opens one shared detail panel, positioned at that world's
 * index within the given settings.
 */
using System;
using System.Linq;
using UnityEngine;
using Solleren.TSS.RPC;
using System.Collections.Generic;

public class AdvancedWorldInfoPageView : MonoBehaviour
{
    [SerializeField]
    UILabel title;

    [SerializeField]
    AdvancedWorldInfoPageItem firstPageItem;

    [SerializeField]
    AdvancedWorldInfoPageItem secondPageItem;

    [SerializeField]
    UILabel text0;

    [SerializeField]
    UILabel text1;

    [SerializeField]
    GameObject worldDetailPanelPrefab;

    WorldDetailPanelView _worldDetailPanel;

    /// <summary>
    /// Created on first access by pushing the prefab as a front child panel under the root, then
    /// reused for every later opening.
    /// </summary>
    WorldDetailPanelView WorldDetailPanel
    {
        get
        {
            return _worldDetailPanel ?? (_worldDetailPanel = NGUIUtility.PushFrontChildPanelToPrimaryCamera<WorldDetailPanelView>(NGUIUtility.Root, this.worldDetailPanelPrefab));
        }
    }

    public void Initialize(GameWorld world, IEnumerable<WorldSettingMaster> settings, SplitUnionDescriptionInfo info, Action<WorldSimpleInfo> worldSelected)
    {
        this.title.text = "[000000]" + string.Format(TermDefinition.Instance.AdvancedWorldInfo0, world.WorldName);
        this.text0.text = "[000000]" + TermDefinition.Instance.AdvancedWorldInfo1;
        this.text1.text = "[000000]" + TermDefinition.Instance.WorldSelectionPageTitle;

        var worldItemInfo = Utility.Try(info, i => i.WorldSimpleInfo);
        var firstInfo = Utility.Try(worldItemInfo, w => w.FirstOrDefault());
        var secondInfo = Utility.Try(worldItemInfo, w => w.Skip(1).FirstOrDefault());

        this.firstPageItem.Initialize(firstInfo, () =>
            this.OpenWorldDetailPanel(settings, firstInfo.WorldId));
        this.secondPageItem.Initialize(secondInfo, () =>
            this.OpenWorldDetailPanel(settings, secondInfo.WorldId));
    }

    /// <summary>
    /// Finds the clicked world's position in the settings order: settings with ids 3, 5 and 8 and a
    /// clicked id of 5 give index 1, while an id that is not present gives -1 from FindIndex.
    /// Colliders are refreshed right after opening and again by the open callback.
    /// </summary>
    void OpenWorldDetailPanel(IEnumerable<WorldSettingMaster> settings, int activatesWorldId)
    {
        var worldIds = settings.Select(s => s.WorldId).ToList();
        var index = worldIds.FindIndex(id => id == activatesWorldId);
        this.WorldDetailPanel.Initialize(settings, index);
        this.WorldDetailPanel.Open(() => NGUIRoot.Instance.RefreshEZGUIColliders(true));
        NGUIRoot.Instance.RefreshEZGUIColliders(true);
    }

}
