/*
 * Shows one card of a duel report: its name, HP text and gauge, and a thumbnail that loads
 * asynchronously behind a loading icon. SetData mirrors the layout for the own or opposing side,
 * stores the card, and requests the thumbnail. SetHp later reads MaxHp from that stored card, so
 * SetData must run first. Awake must have found the loading icon before SetData runs.
 */
using UnityEngine;

using EZGUI;
using Solleren.TSS.RPC;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.RPC.DynamicParameters;
using Solleren.TSS.Models.GameModelExtensions;
using McuDataUtility;

public class DuelCardColumn : MonoBehaviour {

    private const float thumbnailWidth = 44f;
    private const float thumbnailHeight = 42f;

    private const float thumbnailPositionX = 60.5f;
    private const float statusPositionX = 25f;

    [SerializeField]
    private SpriteText cardName;
    [SerializeField]
    private SpriteText cardHP;
    [SerializeField]
    private UIProgressBar cardHPGauge;
    [SerializeField]
    private SimpleSprite thumbnailIllust;
    [SerializeField]
    private GameObject cardThumbObject;
    [SerializeField]
    private GameObject cardStatusObject;
    [SerializeField]
    private Material cardBackground;

    [SerializeField]
    private FormationPositionDuelSpriteMap formationPosition;

    private static readonly Vector3 formationPositionRightPosition = new Vector3(93.5f, 0, 0);
    private static readonly Vector3 formationPositionLeftPosition = new Vector3(-93.5f, 0, 0);
    
	private int currentCardCharacterId = 0;
    private Material cardTumbMaterial;
    private PackedSprite loadingIcon;

    private IDuelReportCard _card;
    public IDuelReportCard DuelReportCard
    {
        get { return _card; }
    }

    void Awake()
    {
        loadingIcon = GetComponentInChildren<PackedSprite>();
    }

    public void SetData(IDuelReportCard card, bool isOwn)
    {
        // Both offsets start at z = -0.1 and only x is mirrored. The own side puts the thumbnail
        // at x = 60.5 and the status at x = -25; the opposing side gets the reverse.
        var reaThumbPos = new Vector3(0, 0, -0.1f);
        var reaStatusPos = new Vector3(0, 0, -0.1f);

        reaThumbPos.x = isOwn ? thumbnailPositionX : -thumbnailPositionX;
        reaStatusPos.x = isOwn ? -statusPositionX : statusPositionX;
        cardThumbObject.transform.localPosition = reaThumbPos;
        cardStatusObject.transform.localPosition = reaStatusPos;

        _card = card;
        var master = GameModel.Current.Master.GetCardMaster(card.CardNumber);

        cardName.Text = master.CharacterName;
        
        //未使用なので非表示
        formationPosition.gameObject.SetActive(false);
        
        // SetHp takes a ratio, not a count: StartHp 150 of MaxHp 200 passes 0.75.
        SetHp((float)card.StartHp / (float)(card.MaxHp));
        SetCardThumbnail(master.CharacterId);
    }


    public void ToggleDisplay(bool isDisplay)
    {
        foreach (var spriteRoot in cardStatusObject.GetComponentsInChildren<SpriteRoot>())
        {
            spriteRoot.Hide(!isDisplay);
        }

        foreach (var spriteText in cardStatusObject.GetComponentsInChildren<SpriteText>())
        {
            spriteText.Hide(!isDisplay);
        }

        foreach (var spriteRoot in cardThumbObject.GetComponentsInChildren<SpriteRoot>())
        {
            spriteRoot.Hide(!isDisplay);
        }

        // The formation marker is hidden on every toggle, so SetFormationPosition must be called
        // again afterwards to show it.
        formationPosition.gameObject.SetActive(false);
    }

    public void SetFormationPosition(Solleren.TSS.Models.DuelModel.FormationPositionType positionType, bool isOwn)
    {
        formationPosition.gameObject.SetActive(true);
        formationPosition.Type = positionType;
        formationPosition.IsRight = isOwn;
        formationPosition.transform.localPosition = isOwn ? formationPositionRightPosition : formationPositionLeftPosition;
    }

    /// <summary>
    /// hp is the remaining fraction of _card.MaxHp. For MaxHp 200 and hp 0.5, the text shows "HP"
    /// with Constants.ToRoundDown(100, 0) over 200 in white. At 0 or below, the text turns red and
    /// the thumbnail is tinted grey. The gauge is white only at 1.0 or more and grey otherwise.
    /// </summary>
    public void SetHp(float hp)
    {
        cardHPGauge.Value = hp;
        var color = string.Empty;
        if (hp <= 0)
        {
            color = "[#FF3C3C]";
            thumbnailIllust.SetColor(new Color(0.5f, 0.5f, 0.5f));
        }
        else
        {
            color = "[#FFFFFF]";
            thumbnailIllust.SetColor(new Color(1,1,1));
        }
        cardHP.Text = color + string.Format("HP {0}/{1}", Constants.ToRoundDown(_card.MaxHp * hp, 0), _card.MaxHp);
        cardHPGauge.SetColor(hp >= 1.0f ? new Color(1.0f, 1.0f, 1.0f) : new Color(0.5f, 0.5f, 0.5f) );
    }

	/// <summary>
	/// Showing the icon also plays its animation 0.
	/// </summary>
	void HideLoadingIcon(bool hide) {
		loadingIcon.Hide(hide);
		if (!hide) {
			loadingIcon.PlayAnim(0);
		}
	}

	void SetCardThumbnail(int cardCharacterId) {
		// The character matches the current thumbnail, so there is nothing to reload and only the
		// loading icon is hidden.
		if (currentCardCharacterId == cardCharacterId) {
			HideLoadingIcon(true);
			return;
		}
		currentCardCharacterId = cardCharacterId;
		HideLoadingIcon(false);
		// Until the texture arrives, the illustration shows the plain card background material.
		thumbnailIllust.GetComponent<Renderer>().material = cardBackground;

        // The clipping rectangle is 44 by 42 around the illustration's world position, matching
        // the thumbnail size constants. For x = 10 and y = 5, the corners are (-12, 26), (32, 26)
        // and (-12, -16).
        var x = thumbnailIllust.transform.position.x;
        var y = thumbnailIllust.transform.position.y;
        thumbnailIllust.ClippingRect = new Rect3D(
            new Vector3(-(22f - x), 21f + y),
            new Vector3(22f + x, 21f + y),
            new Vector3(-(22f - x), -21f + y));

		if ( cardTumbMaterial == null ) {
			cardTumbMaterial = Resources.Load("Card/Materials/CardThumbnail") as Material;
		}

		var thumbnailId = new CardThumbnailIndex(cardCharacterId);
		GameModel.Current.AssetLoader.GetCardThumbnail(thumbnailId.Number, (tex) => {
			// The callback can arrive after this component is destroyed or after SetData has
			// switched to another character. Both cases are ignored, so a late texture never
			// overwrites the newer card.
			if (this != null && currentCardCharacterId == thumbnailId.CharecterId) {
				thumbnailIllust.GetComponent<Renderer>().material = cardTumbMaterial;
				thumbnailIllust.GetComponent<Renderer>().material.mainTexture = tex;
				thumbnailIllust.SetUVs(new Rect(thumbnailId.U, thumbnailId.V, thumbnailId.Width, thumbnailId.Height));
				HideLoadingIcon(true);
			}
		});
	}
}
