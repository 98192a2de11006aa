/*
 * Fills and runs a card detail panel from master data for one card number. Initialize sets the
 * labels and button handlers. SetParams looks up the card, skill, assist ability and ability
 * masters, writes base or limit stats, names and the illustration, and stores the card number,
 * skill level and assist values that the detail buttons read later. The skill candidate list and
 * the ability detail panel are instantiated from prefabs on the first tap of their buttons and
 * reused afterwards.
 */
using System;
using UnityEngine;
using EZGUI;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;
using Solleren.TSS.Etc;
using UnityPrototype;

public class CardDetailInfo : MonoBehaviour {
    [SerializeField]
    float LargeCharacterSize = 16;
    [SerializeField]
    SpriteText title;
    [SerializeField]
    UIButton closeButton;
    [SerializeField]
    UIButton detailButton;
    [SerializeField]
    UIButton assistDetailButton;
    [SerializeField]
    GameObject abilityDetailPanelPrefab;
    [SerializeField]
    CardDetailIllust cardImage;
    [SerializeField]
    CardFullScreenIllust cardFullScreenImage;
	[SerializeField]
    float smallCharacterSize = 14;
	[SerializeField]
	RarityIconSpriteView rarityIcon;
	[SerializeField]
	SpriteText cardName;
	[SerializeField]
	TextPairView hp;
	[SerializeField]
	TextPairView mp;
	[SerializeField]
	TextPairView attack;
	[SerializeField]
	TextPairView speed;
	[SerializeField]
	TextPairView move;
	[SerializeField]
	TextPairView destroy;
	[SerializeField]
	TextPairView skill;
	[SerializeField]
	TextPairView ability;
	[SerializeField]
	TextPairView assistAbility;

	[SerializeField]
	GameObject modalScreen;
	[SerializeField]
	CommonPanelBackground panelBackground;

    [SerializeField]
    GameObject cardSkillAddDetailCandidateListViewPrefab;
    CardSkillAddDetailCandidateListView cardSkillAddDetailCandidateListView;

    CardAbilityDetailView cardAbilityDetailView;
	
    /// <summary>
    /// These values are saved by SetParams for the later button handlers; the skill level stays 1
    /// until SetParams computes it.
    /// </summary>
    int cardNumber;
    int cardSkillLevel = 1;
    int? assistAbilityId;
    int? assistAbilityLevel;
    bool tapCardIllustEnable;
	Vector3 localPos=new Vector3(0, 0, -10);

    //カード詳細画面の初期化処理。
    //tapCardIllustEnable:イラスト表示をタップして画像拡大可能にするならtrue
    public void Initialize(bool tapCardIllustEnable) {
        this.tapCardIllustEnable = tapCardIllustEnable;

        //タイトルと閉じるボタンの初期化。
        if (this.panelBackground != null) {
            panelBackground.Title = TermDefinition.Instance.Detail;
			panelBackground.CloseButton.SetInputDelegate(OnCloseButton);
        }
        else {  //"詳細"
            this.title.Text = TermDefinition.Instance.Detail;
        }
        // The separate close button is wired in both cases, so with a panel background two buttons
        // lead to OnCloseButton.
        this.closeButton.Text = TermDefinition.Instance.Close;	//"とじる"
        this.closeButton.SetInputDelegate(OnCloseButton);

        this.detailButton.Text = TermDefinition.Instance.Detail;
        this.detailButton.SetInputDelegate(OnDetailButton);

        //補助効果詳細ボタンの初期化。
        if (this.assistDetailButton != null) {
            this.assistDetailButton.Text = TermDefinition.Instance.Detail;
            this.assistDetailButton.SetInputDelegate(OnAssistDetailButton);
        }

        this.hp.LeftText = TermDefinition.Instance.HP;
		this.mp.LeftText = TermDefinition.Instance.MP;
		this.attack.LeftText = TermDefinition.Instance.AttackPoint;
		this.destroy.LeftText = TermDefinition.Instance.DestroyPower;
		this.move.LeftText = TermDefinition.Instance.MovePoint;
		this.speed.LeftText = TermDefinition.Instance.SpeedPoint;
		this.skill.LeftText = TermDefinition.Instance.Skill;
		this.assistAbility.LeftText = TermDefinition.Instance.AssistAbility;
        this.ability.LeftText = TermDefinition.Instance.Ability;

        cardImage.UnloadCardIllustAsset = true;

        ShowModalScreen(false);
    }

    //カード詳細画面を開く。
    public void Open() {
        Utility.SetActive(gameObject, true);
        //カードスキル説明パネル開いてる場合、閉じる
        if (cardSkillAddDetailCandidateListView != null) {
            cardSkillAddDetailCandidateListView.Close();
        }
    }

    //カード詳細画面を閉じる。
    public void Close() {
        Utility.SetActive(gameObject, false);
    }

    public void SetParams(int cardNumber, bool isMaximalStatus, int? skillLevel, int? customAbilityId) {
        // Passing null for both assist values makes the full overload fall back to the assist
        // ability in the card's master data.
        SetParams(cardNumber, isMaximalStatus, skillLevel, customAbilityId, null, null);
    }

    //カード詳細画面の各値を設定し、更新する。
    public void SetParams(int cardNumber, bool isMaximalStatus, int? skillLevel, int? customAbilityId, int? assistAbilityId, int? assistAbilityLevel) {
        this.cardNumber = cardNumber;
        this.assistAbilityId = assistAbilityId;
        this.assistAbilityLevel = assistAbilityLevel;
        //カードのマスタデータ。
        CardCharacterMaster masterData = GameModel.Current.Master.GetCardMaster(cardNumber);
        this.rarityIcon.Rarity = masterData.Rarity;
        this.cardName.Text = masterData.CharacterName;
        int hpStatus, mpStatus, attackStatus, speedStatus, destroyStatus;
        double moveStatus;
        // isMaximalStatus picks the limit values over the base values. The limits are still passed
        // below, so in that case every stat is tagged as being at its limit.
        if (isMaximalStatus) {
            hpStatus = masterData.LimitMaxHp;
            mpStatus = masterData.LimitMaxMp;
            attackStatus = masterData.LimitAttack;
            speedStatus = masterData.LimitSpeed;
            destroyStatus = masterData.LimitDestroy;
            moveStatus = masterData.LimitMove;
        }
        else {
            hpStatus = masterData.BaseMaxHp;
            mpStatus = masterData.BaseMaxMp;
            attackStatus = masterData.BaseAttack;
            speedStatus = masterData.BaseSpeed;
            destroyStatus = masterData.BaseDestroy;
            moveStatus = masterData.BaseMove;
        }
        // For example, a base HP of 100 with a limit of 150 gives "[#24162A]100", while the
        // maximal view gives "[#FF3C3C]150".
        this.hp.RightText = GetColoredStatusText(hpStatus, masterData.LimitMaxHp);
        this.mp.RightText = GetColoredStatusText(mpStatus, masterData.LimitMaxMp);
        this.attack.RightText = GetColoredStatusText(attackStatus, masterData.LimitAttack);
        this.speed.RightText = GetColoredStatusText(speedStatus, masterData.LimitSpeed);
        this.destroy.RightText = GetColoredStatusText(destroyStatus, masterData.LimitDestroy);
        this.move.RightText = GetColoredStatusText(moveStatus, masterData.LimitMove);
        //スキル情報。
        SkillMaster skillMaster = GameModel.Current.Master.GetSkillMaster(masterData.SkillId);

        var length = skillMaster.SkillName.Length;
		// Skill names longer than eight characters use smallCharacterSize (14 by default) instead
		// of LargeCharacterSize (16 by default).
		var characterSizeRightText = length > 8 ? smallCharacterSize : LargeCharacterSize;

        // An explicit skillLevel wins, then the master's SkillLevel, then 1; the result is also
        // used for the illustration and by the skill detail button.
        cardSkillLevel = skillLevel ?? (masterData.SkillLevel ?? 1);
		this.skill.RightText = String.Format(TermDefinition.Instance.SkillText, skillMaster.SkillName, cardSkillLevel);

		this.skill.SetCharacterSizeRightText(characterSizeRightText);

        //補助能力情報。
		string assistAbilityName;
        // An explicit assist id takes priority and needs assistAbilityLevel to be non-null,
        // because the level is cast to int. Otherwise the card master decides between Random,
        // Nothing and its fixed assist ability.
        if (assistAbilityId != null) {
            var assist = GameModel.Current.Master.GetAssistAbilityMaster((int)assistAbilityId);
            assistAbilityName = assist.GetAssistAbilityNameWithLevel((int)assistAbilityLevel);
        }
        else if (masterData.AssistAbility == null) {
            if (masterData.HasRandomAssistAbility()) {
                 assistAbilityName = TermDefinition.Instance.Random;
            }
            else {
                assistAbilityName = TermDefinition.Instance.Nothing;
            }
        }
        else {
            //"補助能力情報"
            var masterAssistAbility = GameModel.Current.Master.GetAssistAbilityMaster(masterData.AssistAbility.AssistAbilityId);
            assistAbilityName = masterAssistAbility.GetAssistAbilityNameWithLevel(masterData.AssistAbility.AssistAbilityLevel);
        }
		this.assistAbility.RightText = assistAbilityName;

        //アビリティ情報。
        //合成で上昇した能力と通常のカードで開く能力とで表示する情報が異なるので場合分けを行う
        if (customAbilityId != null && customAbilityId != 0) {
            var masterAbility = GameModel.Current.Master.GetAbilityMaster((int)customAbilityId);
            this.ability.RightText = masterAbility.AbilityName;
        }
        else if (masterData.AbilityId != null) {
            //"アビリティ情報"
            var masterAbility = GameModel.Current.Master.GetAbilityMaster((int)masterData.AbilityId);
            this.ability.RightText = masterAbility.AbilityName;
        }
        else {
            this.ability.RightText = TermDefinition.Instance.Random;
        }
        cardImage.SetData(cardNumber, cardSkillLevel, CardDetailIllust.IllustType.Detail);

        // The tap handler and the full-screen illustration are only prepared when Initialize
        // enabled tapping.
        if(tapCardIllustEnable) {
            cardImage.SetTapDelegate(()=> {
                cardFullScreenImage.ShowFullScreenIllust(cardImage.IllustMaterial);
            });

            cardFullScreenImage.SetParams(cardNumber, cardSkillLevel);
        }

        //レアリティアイコン。
		var rarityIconSprite = Utility.GetComponent<SimpleSprite>(rarityIcon.gameObject);
		// The icon is placed left of the name's center by half the name's width plus half the
		// icon's width; for a name 100 wide and an icon 20 wide, it sits 60 units left, so it
		// touches the name's left edge.
		var rarityIconPosX = this.cardName.GetWidth(this.cardName.Text) * 0.5f + rarityIconSprite.width * 0.5f;
		rarityIcon.transform.position = VecUtility.SetX(rarityIcon.transform.position, cardName.transform.position.x - rarityIconPosX);
    }

	//ステータスに色のタグをつける。int版。
	string GetColoredStatusText(int status, int limitStatus) {
		// An int stat gets the first tag only when it exactly equals the limit; the double version
		// compares with NearlyEquals instead.
		var colorTag = status == limitStatus ? "[#FF3C3C]" : "[#24162A]";
		return colorTag + status.ToString();
	}
	
	//ステータスに色のタグをつける。double版。
	string GetColoredStatusText(double status, double limitStatus) {
		var colorTag = Utility.NearlyEquals(status, limitStatus) ? "[#FF3C3C]" : "[#24162A]";
		return colorTag + status.ToString();
	}

    //閉じるボタンが押されたら閉じる。
    public void OnCloseButton(ref POINTER_INFO ptr) {
        // Only taps close the panel; other pointer events also reach this handler and are ignored.
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
            Close();
        }
    }

    //スキル詳細ボタンが押されたら、
    //スキル候補レベル画面を開き、スキルを設定する。
    public void OnDetailButton(ref POINTER_INFO ptr) {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
            //カードスキル候補レベル開く
            if (cardSkillAddDetailCandidateListView == null) {
                // The list is created only on the first tap and reused on later taps.
                cardSkillAddDetailCandidateListView = Utility.InstantiateGetComponent<CardSkillAddDetailCandidateListView>(gameObject, cardSkillAddDetailCandidateListViewPrefab);
				// This converts the world origin into the parent's local space, so the list is
				// centered on the world origin; z is then replaced with localPos.z, which is -10.
				var pos = cardSkillAddDetailCandidateListView.transform.parent.InverseTransformPoint(Vector3.zero);
				pos.z = localPos.z;
				//補助能力詳細ボタンと被って階層が変わるので、zを本体と統一する
				cardSkillAddDetailCandidateListView.transform.localPosition=pos;
            }
            cardSkillAddDetailCandidateListView.Open();
            cardSkillAddDetailCandidateListView.SetParams(cardNumber, cardSkillLevel, null);
        }
    }

    //補助能力詳細ボタンが押されたら、
    //アビリティ詳細画面を開き、補助能力の詳細を設定する。
    private void OnAssistDetailButton(ref POINTER_INFO ptr) {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
            if (cardAbilityDetailView == null) {
                cardAbilityDetailView = Utility.InstantiateGetComponent<CardAbilityDetailView>(gameObject, abilityDetailPanelPrefab);
				cardAbilityDetailView.transform.localPosition = localPos;
            }

            // BringIn shows the panel on every tap. The stored assist values are used only when
            // both id and level were given; otherwise the card's master data supplies the assist
            // ability.
            cardAbilityDetailView.GetComponent<UIPanel>().BringIn();
            if (assistAbilityId != null && assistAbilityLevel != null) {
                cardAbilityDetailView.SetDetail((int)assistAbilityId, (int)assistAbilityLevel, CardAbilityDetailView.AbilityDetailViewState.Assist);
            }
            else {
                var masterData = GameModel.Current.Master.GetCardMaster(cardNumber);
                cardAbilityDetailView.SetDetail(masterData, CardAbilityDetailView.AbilityDetailViewState.Assist);
            }
        }
    }

    public void ShowModalScreen(bool enable) {
        Utility.SetActive(modalScreen, enable);
    }
}
