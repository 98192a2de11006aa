/*
 * Renders a league duel's per-match results as a vertical list of rows.
 * LeagueDuelMatchResultListView keeps one LeagueDuelMatchResultItem per list index. It creates
 * rows from the prefab only when the incoming list is longer than any seen before, and reuses them
 * otherwise. Each row resets itself, fills in the member and opponent names and leader icons,
 * shows a win or lose term, and fades the losing side.
 */
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using System.Collections.Generic;
using UnityEngine;

public class LeagueDuelMatchResultItem : MonoBehaviour
{
    [SerializeField]
    private EZGUI.SpriteText memberName;
    [SerializeField]
    private EZGUI.SpriteText opponentName;
    [SerializeField]
    private EZGUI.SpriteText matchResultText;
    [SerializeField]
    private GameObject memberLeaderIcon;
    [SerializeField]
    private GameObject opponentLeaderIcon;
    [SerializeField]
    private GameObject memberObject;
    [SerializeField]
    private GameObject opponentObject;

    /// <summary>
    /// Alpha applied to every sprite and text under the losing side's object. Clear puts it back to
    /// 1.0, so a reused row does not keep an earlier fade.
    /// </summary>
    private const float alphaValueForLoser = 0.35f;

    public void Initialize()
    {
        Clear();
    }

    /// <summary>
    /// Clear runs first, so any field whose source is null keeps its blank state. A missing Member
    /// or Opponent leaves that name empty, and a null IsMemberWin leaves the hyphen placeholder
    /// with both sides fully opaque. Leader icons are set only when their side is present.
    /// </summary>
    public void SetData(LeagueDuelMatchInfo info)
    {
        Clear();

        var member = info.Member;
        if (member != null)
        {
            memberName.Text = member.Name;
            Utility.SetActiveRecursively(memberLeaderIcon, member.IsLeader);
        }

        var opponent = info.Opponent;
        if (opponent != null)
        {
            opponentName.Text = opponent.Name;
            Utility.SetActiveRecursively(opponentLeaderIcon, opponent.IsLeader);
        }

        if (info.IsMemberWin != null)
        {
            if (info.IsMemberWin.Value)
            {
                matchResultText.Text = TermDefinition.Instance.LeagueDuelMatchWinColored;
                SetAlphaTo(opponentObject, alphaValueForLoser);
            }
            else
            {
                matchResultText.Text = TermDefinition.Instance.LeagueDuelMatchLoseColored;
                SetAlphaTo(memberObject, alphaValueForLoser);
            }
        }
    }

    /// <summary>
    /// Only the alpha changes, and each component keeps its own RGB. Both SpriteRoot and SpriteText
    /// children are covered, so images and labels fade together.
    /// </summary>
    private void SetAlphaTo(GameObject obj, float alpha)
    {
        var spriteRoots = obj.GetComponentsInChildren<EZGUI.SpriteRoot>();
        foreach (var aComponent in spriteRoots)
        {
            Color color = new Color(aComponent.color.r, aComponent.color.g, aComponent.color.b, alpha);
            aComponent.SetColor(color);
        }

        var spriteTexts = obj.GetComponentsInChildren<EZGUI.SpriteText>();
        foreach (var aComponent in spriteTexts)
        {
            Color color = new Color(aComponent.color.r, aComponent.color.g, aComponent.color.b, alpha);
            aComponent.SetColor(color);
        }
    }

    private void Clear()
    {
        memberName.Text = string.Empty;
        opponentName.Text = string.Empty;
        matchResultText.Text = TermDefinition.Instance.Hyphen;

        SetAlphaTo(memberObject, 1.0f);
        SetAlphaTo(opponentObject, 1.0f);
    }
}

public class LeagueDuelMatchResultListView : MonoBehaviour
{
    private const float textHeight = -23.0f;
    [SerializeField]
    private GameObject matchResultItemPrefab;

    /// <summary>
    /// Rows created so far, indexed to match the info list; later calls reuse these entries.
    /// </summary>
    private readonly List<LeagueDuelMatchResultItem> matchResultList = new List<LeagueDuelMatchResultItem>();

    public void ShowMatchResultList(List<LeagueDuelMatchInfo> infoList)
    {
        // A null list returns at once and leaves the existing rows as they are.
        if (infoList == null)
            return;

        for (int i = 0; i < infoList.Count; i++)
        {
            var info = infoList[i];

            LeagueDuelMatchResultItem matchResult;
            // Reuses the row at this index if one already exists; otherwise it instantiates a row
            // under this object and Initializes it before its first SetData.
            if (matchResultList.Count > i)
            {
                matchResult = matchResultList[i];
            }
            else
            {
                matchResult = Utility.InstantiateGetComponent<LeagueDuelMatchResultItem>(this.gameObject, matchResultItemPrefab);
                matchResult.Initialize();
                matchResultList.Add(matchResult);
            }

            matchResult.SetData(info);
            // Each row steps down by textHeight per index on top of this view's position. For
            // example, index 2 gets a y offset of 2 * -23 = -46.
            matchResult.transform.localPosition += this.transform.position + new Vector3(0, i * textHeight, 0);
        }
    }
}
