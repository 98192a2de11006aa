/*
 * Base for card thumbnail views built from EZGUI sprites. It draws the illustration, frame,
 * element, rank, cost, troop and combat-power text, HP and morale bars, and status overlays, and
 * subclasses choose the values through protected setters. The illustration loads asynchronously:
 * LoadThumbnailIllust shows a placeholder atlas region and a loading spinner, then swaps in the
 * fetched texture with a shared thumbnail material. IsLoading, loadingCharacterId,
 * cardThumbTexture and cardThumbMaterial hold that state, so OnEnable can restore either the
 * placeholder or the loaded image after the object is re-enabled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using EZGUI;
using UnityEngine;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.Constant;

public abstract class CardThumbnailViewBase : GameEventDrivenBehavior
{
    /// <summary>
    /// Thresholds for CheckTroopCountOverflow and CheckCombatPowerOverflow. A value equal to a
    /// threshold already counts as overflow; for example, exactly 1,000,000 troops does.
    /// </summary>
    private const int troopCountOverflowThreshold = 1000000;
    private const double combatPowerOverflowThreshold = 10000000.0;
    /// <summary>
    /// These color tags are prepended to SpriteText strings. The red tag marks combat power at or
    /// past a limit, and the alert tag marks troops in training.
    /// </summary>
    private const string redCombatPowerColorTag = "[#E00000]";
    private const string normalColorTag = "[#24162A]";
    private const string alertColorTag = "[#FF3C3C]";

    [SerializeField] private SimpleSprite illustSprite;
    [SerializeField] private SimpleSprite frameSprite;
    [SerializeField] private SimpleSprite elementSprite;
    [SerializeField] private SimpleSprite combatPowerRankSprite;
    [SerializeField] private SimpleSprite setStatusSprite;
    [SerializeField] private SimpleSprite mainStatusSprite;
    [SerializeField] private SimpleSprite assistStatusSprite;

    [SerializeField] private SpriteText costTextSprite;
    [SerializeField] private SpriteText troopTextSprite;
    [SerializeField] private SpriteText combatPowerTextSprite;

    [SerializeField] private UIProgressBar hpBar;
    [SerializeField] private UIProgressBar moraleBar;
    [SerializeField] private SimpleSprite maxIcon;
    [SerializeField] private PackedSprite loadingIcon;

    [SerializeField]
    private MoveTypeLabel moveTypeLabel;
    protected MoveTypeLabel MoveTypeLabel
    {
        get { return moveTypeLabel; }
    }

    [SerializeField]
    protected SimpleSprite searchStatusSprite;

    [SerializeField]
    private UIButton thumbnailButton;
    protected UIButton ThumbnailButton
    {
        get { return thumbnailButton; }
    }

    [SerializeField]
    protected SimpleSprite protectStatusSprite;

    /// <summary>
    /// True from LoadThumbnailIllust until the texture callback applies a texture; it stays true if
    /// HasCardStill rejects the result.
    /// </summary>
    public bool IsLoading { get; private set; }
    private int loadingCharacterId;

    /// <summary>
    /// Last fetched texture, kept so OnFixedEnable can apply it again.
    /// </summary>
    private Texture cardThumbTexture;

    private Action startCallBack;

    public enum OverlayStatus
    {
        ENABLE = 0,
        NEUTRAL = ENABLE,	// 通常表示（ENABLE の別名）
        DISABLE,
        ENGAGED,
        SUPPORTING
    }

    /// <summary>
    /// Loaded once from Resources on the first LoadThumbnailIllust and reused for every later load;
    /// it stays null until a load has started.
    /// </summary>
    private Material cardThumbMaterial;

    protected virtual void Awake()
    {
        IsLoading = false;
    }

    /// <summary>
    /// The game model is set before the start callback runs. The callback only runs if it was
    /// registered through SetStartCallBack before Start.
    /// </summary>
    private void Start()
    {
        SetGame(GameModel.Current);
        if (startCallBack != null)
        {
            this.startCallBack();
        }
    }

    /// <summary>
    /// Defers the work to OnFixedEnable, which restores the loading or loaded look at the end of
    /// the frame.
    /// </summary>
    private void OnEnable()
    {
        StartCoroutine(OnFixedEnable());
    }

    public void DisposeAndStopAllCoroutines()
    {
        this.Dispose();
        this.StopAllCoroutines();
    }

    public void SetStartCallBack(Action func)
    {
        this.startCallBack = func;
    }

    /// <summary>
    /// Unity cannot start a coroutine on an inactive GameObject, so both icon methods do nothing
    /// while the object is inactive in the hierarchy. OnFixedEnable later syncs the icon from
    /// IsLoading.
    /// </summary>
    public void StartLoadIcon()
    {
        if (loadingIcon != null && Utility.IsActiveInHierarchy(gameObject))
        {
            Utility.SetActive(loadingIcon.gameObject, true);
            StartCoroutine(SetLoadAnim(true));
        }
    }

    public void StopLoadIcon()
    {
        if (loadingIcon != null && Utility.IsActiveInHierarchy(gameObject))
        {
            Utility.SetActive(loadingIcon.gameObject, false);
            StartCoroutine(SetLoadAnim(false));
        }
    }

    /// <summary>
    /// Hides and deactivates the sprite that does not apply and shows the one that does. A value
    /// without a case leaves both sprites as they were.
    /// </summary>
    public void SetAssistStatusIcon(CardCharacter.AssistStatus assistStatus)
    {
        switch (assistStatus)
        {
            case CardCharacter.AssistStatus.MAIN:
                mainStatusSprite.Hide(false);
                assistStatusSprite.Hide(true);

                Utility.SetActive(mainStatusSprite.gameObject, true);
                Utility.SetActive(assistStatusSprite.gameObject, false);
                break;
            case CardCharacter.AssistStatus.ASSIST:
                mainStatusSprite.Hide(true);
                assistStatusSprite.Hide(false);

                Utility.SetActive(mainStatusSprite.gameObject, false);
                Utility.SetActive(assistStatusSprite.gameObject, true);
                break;
            case CardCharacter.AssistStatus.NONE:
                mainStatusSprite.Hide(true);
                assistStatusSprite.Hide(true);

                Utility.SetActive(mainStatusSprite.gameObject, false);
                Utility.SetActive(assistStatusSprite.gameObject, false);
                break;
        }
    }

    /// <summary>
    /// ENABLE (and NEUTRAL, which shares its value) restores full color and hides the status
    /// sprite. DISABLE and ENGAGED tint the illustration and show the status sprite, with an atlas
    /// region chosen by isSupporting. SUPPORTING has no case and changes nothing.
    /// </summary>
    public void SetOverlayColor(OverlayStatus status, bool isSupporting)
    {
        switch (status)
        {
            case OverlayStatus.ENABLE:
                illustSprite.SetColor(new Color(1.0f, 1.0f, 1.0f));
                setStatusSprite.Hide(true);
                break;

            case OverlayStatus.DISABLE:
                illustSprite.SetColor(new Color(0.35f, 0.35f, 0.35f));
                if (isSupporting)
                {
                    setStatusSprite.SetUVs(new Rect(224.0f / 256.0f, 416.0f / 512.0f,
                        42.0f / 512.0f, 18.0f / 512.0f));
                }
                else
                {
                    setStatusSprite.SetUVs(new Rect(224.0f / 256.0f, 448.0f / 512.0f,
                        42.0f / 512.0f, 18.0f / 512.0f));
                }
                setStatusSprite.Hide(false);
                break;

            case OverlayStatus.ENGAGED:
                illustSprite.SetColor(new Color(0.7f, 0.5f, 0.0f));
                if (isSupporting)
                {
                    setStatusSprite.SetUVs(new Rect(192.0f / 256.0f, 416.0f / 512.0f,
                        42.0f / 512.0f, 18.0f / 512.0f));
                }
                else
                {
                    setStatusSprite.SetUVs(new Rect(192.0f / 256.0f, 448.0f / 512.0f,
                        42.0f / 512.0f, 18.0f / 512.0f));
                }
                setStatusSprite.Hide(false);
                break;
        }
    }

    public void EnableSetStatusSprite(bool flg)
    {
        this.setStatusSprite.Hide(!flg);
    }

    /// <summary>
    /// Called when a thumbnail texture arrives, and the base accepts every result. An override
    /// returning false leaves the placeholder shown and IsLoading true.
    /// </summary>
    protected virtual bool HasCardStill(int characterId)
    {
        return true;
    }

    /// <summary>
    /// Starts an asynchronous thumbnail load. The illustration first borrows the frame's atlas
    /// material to show a placeholder region. The callback then stops the spinner and, if
    /// HasCardStill agrees, switches to the thumbnail material and the texture sub-rectangle given
    /// by CardThumbnailIndex.
    /// </summary>
    protected void LoadThumbnailIllust(int characterId)
    {
        loadingCharacterId = characterId;

        IsLoading = true;
        StartLoadIcon();

        illustSprite.SetMaterial(frameSprite.GetComponent<Renderer>().material);
        illustSprite.SetUVs(new Rect(192f / 256f, 188f / 512f,
            64f / 256f, 157f / 512f));

        if (cardThumbMaterial == null)
        {
            cardThumbMaterial = Resources.Load("Card/Materials/CardThumbnail") as Material;
        }

        var id = new CardThumbnailIndex(characterId);
        GameModel.Current.AssetLoader.GetCardThumbnail(id.Number, tex =>
        {
            // Unity's overloaded equality makes this false once the component is destroyed, so a
            // late callback does not touch destroyed sprites.
            if (this != null)
            {
                this.StopLoadIcon();

                if (HasCardStill(characterId))
                {
                    IsLoading = false;

                    this.cardThumbTexture = tex;
                    SetThumbIllust(new Rect(id.U, id.V, id.Width, id.Height), cardThumbTexture);
                }
            }
        });
    }

    protected void SetFrame(Rarity rarity)
    {
        CardThumb.SetFrame(frameSprite, rarity);
    }

    protected void SetElement(Element element)
    {
        CardThumb.SetElement(elementSprite, element);
    }

    /// <summary>
    /// Pads to two digits: 5 shows as "05", while 123 stays "123".
    /// </summary>
    protected void SetCost(int cost)
    {
        costTextSprite.Text = cost.ToString("D2");
    }

    /// <summary>
    /// The text turns red once the base value reaches the limit, for example base 500 with limit
    /// 500. The number shown is the total, not the base.
    /// </summary>
    protected void SetCombatPowerText(float baseCombatPower, float totalCombatPower, float limitCombatPower)
    {
        string combatPowerTextColorTag = (baseCombatPower < limitCombatPower)
            ? normalColorTag
            : redCombatPowerColorTag;
        combatPowerTextSprite.Text = combatPowerTextColorTag + totalCombatPower.ToString();
    }

    protected void SetCombatPowerText(float combatPower, bool isMaxCombatPower)
    {
        var combatPowerTextColorTag = isMaxCombatPower
            ? redCombatPowerColorTag
            : normalColorTag;
        combatPowerTextSprite.Text = combatPowerTextColorTag + combatPower.ToString();
    }

    protected void SetCombatPowerText(string combatPowerText)
    {
        combatPowerTextSprite.Text = normalColorTag + combatPowerText;
    }

    protected void SetRankIcon(int rank)
    {
        CardThumb.SetRank(combatPowerRankSprite, rank);
    }

    /// <summary>
    /// Hiding clears the text with no color tag; otherwise troops in training use the alert color.
    /// </summary>
    protected void SetTroopText(bool hide, int troops, bool isTraining)
    {
        if (hide)
        {
            troopTextSprite.Text = string.Empty;
        }
        else
        {
            string troopTextColorTag = (isTraining)
                ? alertColorTag
                : normalColorTag;
            troopTextSprite.Text = troopTextColorTag + troops;
        }
    }

    protected void SetTroopText(string text)
    {
        troopTextSprite.Text = normalColorTag + text;
    }

    protected void SetHpBar(float hpValue, double requiredHp)
    {
        SetHpBar(hpValue, requiredHp, false);
    }

    /// <summary>
    /// hpValue is a fraction. The bar is white when full or when noColorChange is set, light gray
    /// when at least requiredHp, and darker gray below that. With requiredHp 0.5, a value of 0.6
    /// gives light gray and 0.4 gives dark gray.
    /// </summary>
    protected void SetHpBar(float hpValue, double requiredHp, bool noColorChange)
    {
        hpBar.Value = hpValue;
        if (noColorChange)
        {
            this.hpBar.SetColor(Color.white);
        }
        else if (hpValue >= 1.0f)
        {
            this.hpBar.SetColor(Color.white);
        }
        else if (hpValue >= requiredHp)
        {
            this.hpBar.SetColor(new Color(0.75f, 0.75f, 0.75f));
        }
        else
        {
            this.hpBar.SetColor(new Color(0.5f, 0.5f, 0.5f));
        }
    }

    /// <summary>
    /// Morale arrives as a percent: 80 sets the bar to 0.8 and gray, while 100 sets it to 1.0 and
    /// white. The color is chosen from the bar's value as read back after assignment.
    /// </summary>
    protected void SetMoraleBar(int moraleValue)
    {
        moraleBar.Value = moraleValue * 0.01f;
        var moraleColor = (moraleBar.Value >= 1.0f) ? new Color(1.0f, 1.0f, 1.0f) : new Color(0.5f, 0.5f, 0.5f);
        moraleBar.SetColor(moraleColor);
    }

    protected void HideMaxIcon(bool hide)
    {
        if (maxIcon != null)
        {
            maxIcon.GetComponent<SimpleSprite>().Hide(hide);
        }
    }

    /// <summary>
    /// Restores the loading state after the object is enabled; without a loadingIcon, nothing is
    /// restored.
    /// </summary>
    private IEnumerator OnFixedEnable()
    {
        // 親のSetActiveが終わるまで待つ(UIScrollView対策)
        yield return new WaitForEndOfFrame();

        if (loadingIcon != null)
        {
            Utility.SetActive(loadingIcon.gameObject, IsLoading);
            // While loading, the placeholder region is applied again and the spinner animation
            // played. Otherwise the loaded thumbnail is rebuilt from loadingCharacterId and
            // cardThumbTexture, and the spinner is stopped.
            if (IsLoading)
            {
                illustSprite.SetMaterial(frameSprite.GetComponent<Renderer>().material);
                illustSprite.SetUVs(new Rect(192f / 256f, 188f / 512f,
                    64f / 256f, 157f / 512f));

                loadingIcon.PlayAnim(0);
            }
            else
            {
                // When nothing has ever loaded, there is no thumbnail material to restore.
                if (cardThumbMaterial != null)
                {
                    var id = new CardThumbnailIndex(loadingCharacterId);
                    SetThumbIllust(new Rect(id.U, id.V, id.Width, id.Height), cardThumbTexture);
                }

                loadingIcon.StopAnim();
            }
        }
    }

    /// <summary>
    /// Switches the illustration renderer to the thumbnail material, sets its texture and points
    /// the UVs at the card's rectangle; cardThumbMaterial must already be loaded.
    /// </summary>
    private void SetThumbIllust(Rect rect, Texture tex)
    {
        this.illustSprite.GetComponent<Renderer>().material = cardThumbMaterial;
        this.illustSprite.GetComponent<Renderer>().material.mainTexture = tex;
        illustSprite.SetUVs(rect);
    }

    /// <summary>
    /// Waits until the end of the frame before starting or stopping the spinner animation, after
    /// its caller has already changed the icon's active state.
    /// </summary>
    private IEnumerator SetLoadAnim(bool play)
    {
        if (this.loadingIcon == null)
        {
            yield break;
        }

        yield return new WaitForEndOfFrame();

        if (play)
        {
            this.loadingIcon.PlayAnim(0);
        }
        else
        {
            this.loadingIcon.StopAnim();
        }
    }

    protected bool CheckTroopCountOverflow(int troopCount)
    {
        return troopCount >= troopCountOverflowThreshold;
    }

    protected bool CheckCombatPowerOverflow(double combatPower)
    {
        return combatPower >= combatPowerOverflowThreshold;
    }
}
