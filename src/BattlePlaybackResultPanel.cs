/*
 * Shows a win or lose banner over the replay and reports back when the player closes it. Show
 * picks the sprite region and effect for the result and stores the onHide callback. Tapping the
 * close button calls Hide, which deactivates the panel and runs that callback once.
 */
using UnityEngine;

using EZGUI;

public class BattlePlaybackResultPanel : MonoBehaviour
{
    /// <summary>
    /// The win and lose images share one texture. Both rects are the same size, and the lose rect
    /// starts half the texture width to the right.
    /// </summary>
    private static readonly Rect winSpriteUVs = new Rect(0f, 0.62109375f, 0.5f, 0.19921875f);

    private static readonly Rect loseSpriteUVs = new Rect(0.5f, 0.62109375f, 0.5f, 0.19921875f);

    [SerializeField]
    private SimpleSprite resultSprite = default(SimpleSprite);

    [SerializeField]
    private UIButton closeButton = default(UIButton);

    [SerializeField]
    private ParticleSystem winParticleEffect = default(ParticleSystem);

    private System.Action onHide;

    private void Awake()
    {
        closeButton.Text = TermDefinition.Instance.Close;
        closeButton.SetInputDelegate(OnCloseButtonPress);
    }

    public void Show(bool result, System.Action onHide)
    {
        // A second Show while the panel is visible is ignored, so the first onHide callback is
        // kept.
        if (gameObject.activeSelf) { return; }

        Utility.SetActive(gameObject, true);
        this.onHide = onHide;
        SetResultSprite(result);
        StartResultEffect(result);
    }

    public void Hide()
    {
        Utility.SetActive(gameObject, false);
        if (onHide != null)
        {
            onHide();
            // Cleared after running so a later Hide, without a new Show, does not call it again.
            onHide = null;
        }
    }

    private void StartResultEffect(bool result)
    {
        if (result)
        {
            resultSprite.GetComponent<Animation>().Play("DuelWin");
            winParticleEffect.Clear();
            winParticleEffect.Play();
        }
        else
        {
            resultSprite.GetComponent<Animation>().Play("DuelLose");
            // On a loss the particles are cleared and stopped so none from an earlier win linger.
            winParticleEffect.Clear();
            winParticleEffect.Stop();
        }
    }

    private void SetResultSprite(bool result)
    {
        var uv = result ? winSpriteUVs : loseSpriteUVs;
        resultSprite.SetUVs(uv);
    }

    private void OnCloseButtonPress(ref POINTER_INFO ptr)
    {
        // Only a tap closes the panel; other pointer events are ignored.
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            Hide();
        }
    }
}
