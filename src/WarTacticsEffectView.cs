/*
 * Plays a banner animation for each queued war tactic. AddAnimationQueue pushes entries, and
 * Update pops one whenever no animation is running. PlayAnimation loads the tactic's texture
 * asynchronously, then shows the container, picks the name row and the colour scheme for the
 * tactic type, and starts the attached Animation. The isAnimating flag is raised at the start of
 * PlayAnimation and lowered only by OnEndAnimation, so waiting entries stay queued until that
 * method runs.
 */
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using EZGUI;
using System;
using System.Collections.Generic;
using UnityEngine;

public class WarTacticsEffectView : MonoBehaviour
{
    private const string assetBundleNamePrefix = "wartactics";
    [SerializeField]
    private SimpleSprite tacticsName;
    [SerializeField]
    private GameObject container;
    [SerializeField]
    private SimpleSprite background;
    [SerializeField]
    private List<SimpleSprite> effectSprites = new List<SimpleSprite>();

    private bool isAnimating;
    private List<AnimationQueue> queueStack = new List<AnimationQueue>();

    /// <summary>
    /// Height of one tactic-name row as a fraction of the texture; GetTacticsNameSpriteUV steps
    /// down the texture in units of this height.
    /// </summary>
    private readonly Vector2 tacticsNameSpriteSize = new Vector2(1.0f, 0.099609375f);
    private readonly Color permanenceEffectColor = new Color(0.47058824f, 0.26666668f, 0.6039216f, 1.0f);
    private readonly Color immediatelyEffectColor = new Color(0.22352941f, 0.4509804f, 0.34901962f, 1.0f);
    private readonly Rect permanenceBackgroundUV = new Rect(0.001953125f, 0.40234375f, 0.025390625f, 0.30273438f);
    private readonly Rect immediatelyBackgroundUV = new Rect(0.03515625f, 0.40234375f, 0.025390625f, 0.30273438f);

    public struct AnimationQueue
    {
        public WarTacticsMaster master;
        public bool hideIndicator;
        public AnimationQueue(WarTacticsMaster master, bool hideIndicator)
        {
            this.master = master;
            this.hideIndicator = hideIndicator;
        }
    }

    public void AddAnimationQueue(WarTacticsMaster master, bool hideIndicator)
    {
        var queue = new AnimationQueue(master, hideIndicator);
        queueStack.Add(queue);
    }

    private void Update()
    {
        if (queueStack.Count > 0 && !isAnimating)
        {
            // Takes the last entry, so when several are waiting the most recently added one plays
            // first.
            int index = queueStack.Count - 1;
            AnimationQueue queue = queueStack[index];
            queueStack.RemoveAt(index);
            PlayAnimation(queue);
        }
    }

    private void PlayAnimation(AnimationQueue queue)
    {
        isAnimating = true;
        string assetBundleName = GetAssetBundleName(queue.master.TacticsKind);
        GameModel.Current.AssetLoader.GetTexture(assetBundleName, (texture) =>
        {
            // The indicator is ended before the destroyed-object check, so it is closed even if
            // the view is gone when the texture arrives.
            if (queue.hideIndicator)
            {
                GameModel.Current.IndicatorController.EndIndicator();
            }
            // Unity reports a destroyed component as equal to null, and this load callback can
            // arrive after the view has been destroyed.
            if (this == null)
            {
                return;
            }
            Utility.SetActiveRecursively(container, true);
            SetTacticsNameTextureAndUV(texture, queue.master.TacticsKind);
            ChangeBackground((WarMapModel.WarTacticsType)queue.master.Type);
            GetComponent<Animation>().Play();
        });
    }

    private void OnEndAnimation()
    {
        Utility.SetActiveRecursively(container, false);
        isAnimating = false;
    }

    private string GetAssetBundleName(int tacticsKind)
    {
        // Ten kinds share one bundle: kind 23 gives 23 / 10 = 2 in integer division, plus 1 is 3,
        // formatted as "wartactics03".
        int index = Mathf.FloorToInt(tacticsKind / 10) + 1;
        return assetBundleNamePrefix + index.ToString("d2");
    }

    private Rect GetTacticsNameSpriteUV(int tacticsKind)
    {
        // The last digit picks the row: kind 23 gives order 2, so the rect starts at y = 2 ×
        // 0.099609375.
        int order = tacticsKind % 10 - 1;
        return new Rect(0, tacticsNameSpriteSize.y * order, tacticsNameSpriteSize.x, tacticsNameSpriteSize.y);
    }

    private void SetTacticsNameTextureAndUV(Texture texture, int tacticsKind)
    {
        Rect uv = GetTacticsNameSpriteUV(tacticsKind);
        tacticsName.GetComponent<Renderer>().material.mainTexture = texture;
        tacticsName.SetUVs(uv);
    }

    private void ChangeBackground(WarMapModel.WarTacticsType type)
    {
        // Only Immediately gets its own look; every other type falls through to the permanence
        // background and colour.
        switch (type)
        {
            case WarMapModel.WarTacticsType.Immediately:
                background.SetUVs(immediatelyBackgroundUV);
                foreach (var effect in effectSprites)
                {
                    effect.SetColor(immediatelyEffectColor);
                }
                break;
            default:
                background.SetUVs(permanenceBackgroundUV);
                foreach (var effect in effectSprites)
                {
                    effect.SetColor(permanenceEffectColor);
                }
                break;
        }
    }
}
