/*
 * Drives an NGUI card detail popup. Initialize sets the fixed captions, wires the buttons and
 * closes the panel. SetParams looks up the card's master data and fills the stats, skills, assist
 * ability and ability, and Open then shows the panel. SetParams must run before Open, because Open
 * reads the cardNumber and skillLevel that SetParams stores; village cards skip the filling and
 * are shown in a separate VillageCardDetailPanelController. The skill list and ability detail
 * views are built from prefabs on first use, reuse the data cached by SetParams, and are closed
 * again by Open and Close.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;
using Solleren.TSS.Constant;

public class CardDetailInfoForNGUI : NGUIBase
{
	/// <summary>
	/// Pairs a caption label, set once in Initialize, with a value label that each SetParams call
	/// rewrites.
	/// </summary>
	[System.Serializable]
	class InnerStatus
	{
		public UILabel label;
		public UILabel value;
	}

	[System.Serializable]
	class InnerParameter : InnerStatus
	{
		/// <summary>
		/// Marker beside a stat, shown only when SetParams is asked for maximal status and hidden
		/// otherwise.
		/// </summary>
		public UISprite max;
	}

	[System.Serializable]
	class InnerSkill : InnerStatus
	{
		/// <summary>
		/// Second line under a skill row; AdjustSkillPositionColor shows it and moves the two
		/// labels apart when the skill has an enchant, and hides it otherwise.
		/// </summary>
		public UILabel enchant;
	}

	[SerializeField] private CardDetailIllustForNGUI cardDetailIllust;
	[SerializeField] private UILabel cardSkillLevel;
	[SerializeField] private UILabel title;
	[SerializeField] private NGUIButton closeButton;
	[SerializeField] private InnerStatus parameter;
	[SerializeField] private InnerParameter totalCombatPower;
	[SerializeField] private InnerParameter hp;
	[SerializeField] private InnerParameter mp;
	[SerializeField] private InnerParameter attack;
	[SerializeField] private InnerParameter speed;
	[SerializeField] private InnerParameter move;
	[SerializeField] private InnerParameter destroy;
	[SerializeField] private InnerParameter limitBreak;
	[SerializeField] private InnerStatus skill;
	[SerializeField] private List<InnerSkill> skillList;
	[SerializeField] private InnerStatus assistAbility;	// 支援アビリティ
	[SerializeField] private InnerStatus ability;
	[SerializeField] private NGUIButton skillListButton;
	[SerializeField] private GameObject cardSkillListViewPrefab;
	[SerializeField] private NGUIButton assistAbilityDetailButton;	// 支援アビリティ
	[SerializeField] private NGUIButton abilityDetailButton;
	[SerializeField] private GameObject cardAbilityDetailViewPrefab;
	[SerializeField] private GameObject modalScreen;		// バックグラウンドブロック
	/// <summary>
	/// Both child views stay null until their button is first pressed, then are kept and reused for
	/// later cards.
	/// </summary>
	private CardSkillListViewForNGUI cardSkillListView;
	private CardAbilityDetailViewForNGUI cardAbilityDetailView;
	/// <summary>
	/// When false, Close leaves in place the forced full-screen mode that Open turned on.
	/// </summary>
	private bool isResetFullScreen = true;
	/// <summary>
	/// SetParams reads this to decide whether tapping the illustration opens the enlarged view, and
	/// Open hands it on to the village panel.
	/// </summary>
	private bool tapCardIllustEnable;
	private CardAssistAbilityMaster assistAbilityMaster;	// 支援アビリティのマスターデータ
	/// <summary>
	/// When a caller passes this id, it overrides the card's own assist ability in both the label
	/// and the detail button; Close clears it.
	/// </summary>
	private int? assistAbilityId;		// 支援アビリティより取得する支援アビリティID
	private int? assistAbilityLevel;	// 支援アビリティより取得する支援アビリティのレベル
	/// <summary>
	/// Set only when the card's own assist ability is displayed, so the detail button can tell that
	/// case apart from a caller-supplied id.
	/// </summary>
	private AssistAbility masterAssistAbility;	// マスターデータより取得する支援アビリティ
	private CardAbilityMaster abilityMaster;	// カードに設定されたアビリティのマスターデータ
	private int cardNumber;
	private List<Skill> skills;	// 未指定ならnull
	private int skillLevel;
	[SerializeField] private GameObject cardIllustPrefab;
	private CardIllustViewNGUI cardIllustView;
	/// <summary>
	/// Built on the first illustration tap and reused afterwards.
	/// </summary>
	private GameObject cardClone;
	private Material cardDetailIllustMaterial;
	private static readonly Vector3 fullScreenIllustPos = new Vector3(0f, 0f, -10f);
	private VillageCardDetailPanelController villageCardDetailPanelController;
	private Action onClose;
	private int? _lastCardNumber;
	
	/// <summary>
	/// イラストのタップ無しで初期化する
	/// </summary>
	public void Initialize()
	{
		// Calls the two-argument overload, so isResetFullScreen keeps its default of true.
		Initialize(false);
	}
	
	public void Initialize(bool tapCardIllustEnable, bool isResetFullScreen = true)
	{
		this.tapCardIllustEnable = tapCardIllustEnable;
		this.isResetFullScreen = isResetFullScreen;
		
		// Close hides the panel, closes the child views, resets the per-card state and fires any
		// pending onClose before the captions are relabelled.
		Close();
		
		title.text = TermDefinition.Instance.Detail;
		closeButton.Text = TermDefinition.Instance.Close;
		parameter.label.text = TermDefinition.Instance.Parameter;
		totalCombatPower.label.text = TermDefinition.Instance.TotalCombatPower;
		hp.label.text = TermDefinition.Instance.HP;
		mp.label.text = TermDefinition.Instance.MP;
		attack.label.text = TermDefinition.Instance.AttackPoint;
		speed.label.text = TermDefinition.Instance.SpeedPoint;
		move.label.text = TermDefinition.Instance.MovePoint;
		destroy.label.text = TermDefinition.Instance.DestroyPower;
		limitBreak.label.text = TermDefinition.Instance.LimitBreak;
		skill.label.text = TermDefinition.Instance.Skill;
		// Rows are numbered from 1, so the third row gets the Skill term followed by "3".
		for (int i = 0; i < skillList.Count; i++) skillList[i].label.text = TermDefinition.Instance.Skill + (i + 1).ToString();
		assistAbility.label.text = TermDefinition.Instance.AssistAbility;  //支援アビリティ
		ability.label.text = TermDefinition.Instance.Ability;
		skillListButton.Text = TermDefinition.Instance.ShowDetails;
		assistAbilityDetailButton.Text = TermDefinition.Instance.ShowDetails;
		abilityDetailButton.Text = TermDefinition.Instance.ShowDetails;
		
		closeButton.SetOnClickDelegate(OnCloseButton);
		skillListButton.SetOnClickDelegate(OnSkillListButton);
		assistAbilityDetailButton.SetOnClickDelegate(OnAssistAbilityDetailButton);
		abilityDetailButton.SetOnClickDelegate(OnAbilityDetailButton);
		
		cardDetailIllust.UnloadCardIllustAsset = true;
		
		// The modal background starts hidden; its active state later decides full-screen mode in
		// Open and Close and is passed to the child views.
		ShowModalScreen(false);
	}
	
	public void SetParams(int cardNumber)
	{
		SetParams(cardNumber, false);
	}
	
	public void SetParams(int cardNumber, bool isMaximalStatus)
	{
		SetParams(cardNumber, isMaximalStatus, null, null);
	}
	
	public void SetParams(int cardNumber, bool isMaximalStatus, int? skillLevel, List<Skill> skills)
	{
		SetParams(cardNumber, isMaximalStatus, skillLevel, skills, null);
	}
	
	public void SetParams(int cardNumber, bool isMaximalStatus, int? skillLevel, List<Skill> skills, int? customAbilityId)
	{
		SetParams(cardNumber, isMaximalStatus, skillLevel, skills, customAbilityId, null, null);
	}
	
	/// <summary>
	/// Every shorter overload ends here, with null for each omitted value. The ids and skills are
	/// stored first so the detail buttons and Open can use them later.
	/// </summary>
	public void SetParams(int cardNumber, bool isMaximalStatus, int? skillLevel, List<Skill> skills, int? customAbilityId, int? assistAbilityId, int? assistAbilityLevel)
	{
		this.assistAbilityId = assistAbilityId;
		this.assistAbilityLevel = assistAbilityLevel;
		this.cardNumber = cardNumber;
		this.skills = skills;
		
		CardCharacterMaster card = GameModel.Current.Master.GetCardMaster(cardNumber);
		
		// The caller's level wins, then the card master's level, then 1; for example, null passed
		// with a card master level of null gives 1.
		this.skillLevel = skillLevel ?? (card.SkillLevel ?? 1);

		if (card.IsVillageCard)
		{
			// Village cards return before any label is touched; Open sends them to the village
			// panel instead.
			return;
		}
		
		// The level label stays hidden until the illustration finishes loading, when LoadDelegate
		// shows it again.
		Utility.SetActiveSelf(cardSkillLevel.gameObject, false);
		cardSkillLevel.text = this.skillLevel.ToString();
		cardDetailIllust.SetOnceLoadDelegate(LoadDelegate);
		cardDetailIllust.SetDataWithSetOnceLoadDelegate(card, CardDetailIllustForNGUI.IllustType.Detail);
		
		if (tapCardIllustEnable)
		{
			// The click handler is set again on every SetParams; it builds the enlarged
			// illustration on the first tap and reuses it afterwards.
			cardDetailIllust.GetComponent<NGUIButton>().SetOnClickDelegate((button) =>
			{
				if (cardClone == null)
				{
					CreateCardIllust();
				}
				
				OpenIllustView();
			});
		}
		
		/*-- ステータス --*/
		if (isMaximalStatus)
		{
			// Maximal status takes the Limit values and shows the max markers; otherwise the Base
			// values are shown with the markers hidden.
			totalCombatPower.value.text = card.GetLimitCombatPower().ToString();
			hp.value.text = card.LimitMaxHp.ToString();
			mp.value.text = card.LimitMaxMp.ToString();
			attack.value.text = card.LimitAttack.ToString();
			speed.value.text = card.LimitSpeed.ToString();
			move.value.text = card.LimitMove.ToString();
			destroy.value.text = card.LimitDestroy.ToString();
			
			Utility.SetActiveSelf(totalCombatPower.max.gameObject, true);
			Utility.SetActiveSelf(hp.max.gameObject, true);
			Utility.SetActiveSelf(mp.max.gameObject, true);
			Utility.SetActiveSelf(attack.max.gameObject, true);
			Utility.SetActiveSelf(speed.max.gameObject, true);
			Utility.SetActiveSelf(move.max.gameObject, true);
			Utility.SetActiveSelf(destroy.max.gameObject, true);
		}
		else
		{
			totalCombatPower.value.text = card.GetBaseCombatPower().ToString();
			hp.value.text = card.BaseMaxHp.ToString();
			mp.value.text = card.BaseMaxMp.ToString();
			attack.value.text = card.BaseAttack.ToString();
			speed.value.text = card.BaseSpeed.ToString();
			move.value.text = card.BaseMove.ToString();
			destroy.value.text = card.BaseDestroy.ToString();
			
			Utility.SetActiveSelf(totalCombatPower.max.gameObject, false);
			Utility.SetActiveSelf(hp.max.gameObject, false);
			Utility.SetActiveSelf(mp.max.gameObject, false);
			Utility.SetActiveSelf(attack.max.gameObject, false);
			Utility.SetActiveSelf(speed.max.gameObject, false);
			Utility.SetActiveSelf(move.max.gameObject, false);
			Utility.SetActiveSelf(destroy.max.gameObject, false);
		}
		
		/*-- 限界突破 --*/
		if (card.LimitBreakEnabled == true)
		{
			// Cards that can limit break show the fixed text "0/1"; all others show a hyphen.
			limitBreak.value.text = "0/1";
		}
		else
		{
			limitBreak.value.text = TermDefinition.Instance.Hyphen;
		}
		
		/*-- スキル --*/
		for (int i = 0; i < skillList.Count; i++)
		{
			// Every row is reset to Nothing with no enchant first, so rows from the previous card
			// do not carry over.
			skillList[i].value.text = TermDefinition.Instance.Nothing;
			skillList[i].enchant.text = String.Empty;
			AdjustSkillPositionColor(false, skillList[i]);
		}
		
		// Rows are filled pairwise up to the shorter count; with 3 rows and 2 skills, the third
		// row keeps Nothing.
		if (skills != null && skills.Count > 0)
		{
			for (int i = 0; i < skillList.Count; i++)
			{
				if (i >= skills.Count) break;
				
				if (skills[i] == null)
				{
					// A null entry in slot 0 falls back to the card's own skill at
					// this.skillLevel, while a null entry in any later slot keeps Nothing.
					if (i == 0)
					{
						SkillMaster skillMaster = GameModel.Current.Master.GetSkillMaster(card.SkillId);
						skillList[i].value.text = String.Format(TermDefinition.Instance.SkillText, skillMaster.SkillName, this.skillLevel);
						AdjustSkillPositionColor(false, skillList[i]);
					}
				}
				else
				{
					SkillMaster skillMaster = GameModel.Current.Master.GetSkillMaster(skills[i].SkillId);
					skillList[i].value.text = String.Format(TermDefinition.Instance.SkillText, skillMaster.SkillName, skills[i].SkillLevel);
					
					if (skills[i].HasEnchanted() == true)
					{
						// An enchant id of 0 is shown as Random instead of a named enchant with a
						// level.
						if (skills[i].EnchantId.Value == 0)
						{
							skillList[i].enchant.text = TermDefinition.Instance.Enchant + TermDefinition.Instance.Colon + TermDefinition.Instance.Random;
						}
						else
						{
							SkillEnchantMaster skillEnchantMaster = skills[i].GetSkillEnchantMaster();
							skillList[i].enchant.text = TermDefinition.Instance.Enchant + TermDefinition.Instance.Colon + skillEnchantMaster.NameWithLevel(skills[i].EnchantLevel);
						}
					}
					
					// Layout and colour depend on EnchantId being set, not on HasEnchanted.
					AdjustSkillPositionColor(skills[i].EnchantId != null, skillList[i]);
				}
			}
		}
		else if (skillList.Count > 0)
		{
			// Without a skills list, only the first row shows the card's own skill at
			// this.skillLevel.
			SkillMaster skillMaster = GameModel.Current.Master.GetSkillMaster(card.SkillId);
			skillList[0].value.text = String.Format(TermDefinition.Instance.SkillText, skillMaster.SkillName, this.skillLevel);
			AdjustSkillPositionColor(false, skillList[0]);
		}
		
		/*-- 支援アビリティ --*/
		AssistSettingMaster assistSettingMaster = GameModel.Current.Master.SmallMasters.Data.AssistSettingMaster; // 支援アビリティ
		// The caller's assist id comes first, then the case where the card has no assist ability,
		// then the card's own assist ability.
		if (this.assistAbilityId != null)
		{
			this.masterAssistAbility = null;
			this.assistAbilityMaster = GameModel.Current.Master.GetAssistAbilityMaster(this.assistAbilityId.Value);
			this.assistAbility.value.text = this.assistAbilityMaster.GetAssistAbilityNameWithLevel(this.assistAbilityLevel.Value);
			assistAbilityDetailButton.gameObject.GetComponent<UIButton>().isEnabled = (true);
		}
		else
		if (card.AssistAbility == null)
		{
			// For example, with a random range of 3 to 5, a non-material rarity 4 card shows
			// Random, and a rarity 2 card shows Nothing; the detail button is disabled in both
			// cases.
			this.masterAssistAbility = null;
			this.assistAbilityMaster = null; // 支援アビリティ
			if (assistSettingMaster.MinRandomAbilityRarity <= card.Rarity && card.Rarity <= assistSettingMaster.MaxRandomAbilityRarity && !card.IsMaterial)
			{
				this.assistAbility.value.text = TermDefinition.Instance.Random; // 支援アビリティ
			}
			else
			{
				this.assistAbility.value.text = TermDefinition.Instance.Nothing; // 支援アビリティ
			}
			assistAbilityDetailButton.gameObject.GetComponent<UIButton>().isEnabled = (false); // 支援アビリティ
		}
		else
		{
			this.masterAssistAbility = card.AssistAbility;
			this.assistAbilityMaster = GameModel.Current.Master.GetAssistAbilityMaster(card.AssistAbility.AssistAbilityId);
			this.assistAbility.value.text = this.assistAbilityMaster.GetAssistAbilityNameWithLevel(card.AssistAbility.AssistAbilityLevel); // 支援アビリティ
			assistAbilityDetailButton.gameObject.GetComponent<UIButton>().isEnabled = (true); // 支援アビリティ
		}

		/*-- アビリティ --*/
		if (customAbilityId != null && customAbilityId != 0)
		{
			// A custom ability id that is neither null nor 0 wins over the card's AbilityId; with
			// neither, the label shows Random and the detail button is disabled.
			this.abilityMaster = GameModel.Current.Master.GetAbilityMaster(customAbilityId.Value);
			this.ability.value.text = this.abilityMaster.AbilityName;
			abilityDetailButton.gameObject.GetComponent<UIButton>().isEnabled = (true);
		}
		else if (card.AbilityId != null)
		{
			this.abilityMaster = GameModel.Current.Master.GetAbilityMaster(card.AbilityId.Value);
			this.ability.value.text = this.abilityMaster.AbilityName;
			abilityDetailButton.gameObject.GetComponent<UIButton>().isEnabled = (true);
		}
		else
		{
			this.abilityMaster = null;
			this.ability.value.text = TermDefinition.Instance.Random;
			abilityDetailButton.gameObject.GetComponent<UIButton>().isEnabled = (false);
		}
	}
	
	/// <summary>
	/// Places a copy of the illustration under this panel at z -10, rotated 90 degrees about the
	/// forward axis and scaled 2x, with this panel's layer copied recursively so it renders
	/// together with the popup.
	/// </summary>
	private void CreateCardIllust()
	{
		cardClone = Instantiate(cardIllustPrefab) as GameObject;
		cardClone.transform.parent = transform;
		cardClone.transform.localPosition = fullScreenIllustPos;
		cardClone.transform.rotation = Quaternion.AngleAxis(90f, Vector3.forward);
		
		Utility.ChangeLayersRecursively(cardClone.transform, gameObject.layer);
		cardIllustView = cardClone.GetComponent<CardIllustViewNGUI>();
		cardIllustView.transform.localScale = new Vector3(2f, 2f, 2f);
	}
	
	private void OpenIllustView()
	{
		// Passes the small illustration's material so the enlarged view can show the same image.
		cardIllustView.Open(cardNumber, skillLevel, cardDetailIllust.GetComponent<Renderer>().material);
	}

	/// <summary>
	/// _lastCardNumberに対応したカードのモーダル戦時表示用のイラストスプライトのアンロード
	/// </summary>
	private void UnloadCardDetailIllustSprite()
	{
		// Unloads the reserved "carddetail_" asset for the remembered card, then clears the number
		// so that a repeat call does nothing.
		if (_lastCardNumber != null)
		{
			global::Solleren.TSS.Models.AssetManagerExtensions.UnloadCardIllustReserved(GameModel.Current.AssetLoader, _lastCardNumber.Value, "carddetail_");
			_lastCardNumber = null;
		}
	}
	
	public void Open(Action onClose = null, bool isLineup = false)
	{
		this.onClose = onClose;
		// Re-reads the card master from the cardNumber stored by SetParams; after Close that
		// number is 0.
		CardCharacterMaster card = GameModel.Current.Master.GetCardMaster(cardNumber);
		if (card.IsVillageCard)
		{
			// Created on the first village card opened and kept for later ones.
			if (villageCardDetailPanelController == null)
			{
				villageCardDetailPanelController = VillageCardDetailPanelController.Instantiate(false, this.transform.GetSiblingIndex()+1); // +1 して自分よりは後ろにいるようにする
			}
			villageCardDetailPanelController.TapCardIllustEnable = this.tapCardIllustEnable;
			if(isLineup)
			{
				var panel = villageCardDetailPanelController.GetComponentInChildren<UIPanel>();
				if(panel != null)
				{
					// In lineup mode the village panel is given depth 200 and the constant-depth
					// tag.
					panel.depth = 200;
					panel.gameObject.tag = Constants.NGUIConstantDepthTag;
				}
			}
			villageCardDetailPanelController.Open(cardNumber,skillLevel);
		}
		else
		{
			Utility.SetActiveSelf(gameObject, true);
			// Child views left open from an earlier showing are closed so that only the detail
			// panel is visible.
			if (cardSkillListView != null)
			{
				cardSkillListView.Close();
			}
			
			if (cardAbilityDetailView != null)
			{
				cardAbilityDetailView.Close();
			}
			
			/*-- モーダルのアルファを1にしている場合はフルスクリーンにする --*/
			if (modalScreen.activeSelf)
			{
				GetComponent<NGUIRootHandler>().SetForceFullScreen(true);
			}
		}
	}
	
	public void Close()
	{
		// Hiding comes first; the child views are closed next and the per-card state is reset
		// after that.
		Utility.SetActiveSelf(gameObject, false);
		
		if (cardSkillListView != null)
		{
			cardSkillListView.Close();
		}
		
		if (cardAbilityDetailView != null)
		{
			cardAbilityDetailView.Close();
		}
		
		// Restores the defaults, so Open without a new SetParams would look up card 0.
		this.assistAbilityId = null;
		this.assistAbilityLevel = null;
		cardNumber = 0;
		skills = null;
		skillLevel = 1;
		
		/*--- フルスクリーンの解除 ---*/
		if (modalScreen.activeSelf && isResetFullScreen)
		{
			// Full screen is released only when the modal background is shown and Initialize
			// allowed the reset.
			GetComponent<NGUIRootHandler>().SetForceFullScreen(false);
		}

		if(GameModel.Current.IsChatOpen)
		{
			// While chat is open, marking the Messages panel dirty makes NGUI rebuild it.
			// Returning early here when it is missing also skips the onClose callback below.
			var go = GameObject.Find("Messages");
			if(go == null)
			{
				return;
			}
			var panel = go.GetComponent<UIPanel>();
			if(panel == null)
			{
				return;
			}
			
			panel.SetDirty();
		}
		
		/*--- callback ---*/
		var callback = onClose;
		// The field is cleared before the call, so a callback that calls Open with a new handler
		// keeps it, and a nested Close does not fire it twice.
		onClose = null;
		if (callback != null)
			callback();
	}
	
	public void ShowModalScreen(bool enable)
	{
		Utility.SetActiveSelf(modalScreen, enable);
	}
	
	void OnCloseButton(NGUIButton button)
	{
		Close();
	}
	
	void OnSkillListButton(NGUIButton button)
	{
		if (cardSkillListView == null)
		{
			// Created once from the prefab; it is opened with the modal state first and then given
			// the card, level and skills.
			cardSkillListView = NGUIRoot.InstantiateGetComponent<CardSkillListViewForNGUI>(cardSkillListViewPrefab);
		}
		
		cardSkillListView.Open(modalScreen.activeSelf);
		cardSkillListView.SetParams(cardNumber, skillLevel, skills);
	}
	
	// 支援アビリティ
	public void OnAssistAbilityDetailButton(NGUIButton button)
	{
		// A level from the caller is preferred over the card's master data; when neither is
		// present, nothing opens.
		CreateCardAbilityDetailView();
		if (assistAbilityMaster != null)
		{
			if (assistAbilityId != null && assistAbilityLevel != null)
			{
				cardAbilityDetailView.SetDetail(assistAbilityMaster, assistAbilityLevel.Value);
				cardAbilityDetailView.Open(CardAbilityDetailViewForNGUI.DetailType.Assist, modalScreen.activeSelf);
			}
			else if (masterAssistAbility != null)
			{
				cardAbilityDetailView.SetDetail(assistAbilityMaster, masterAssistAbility);
				cardAbilityDetailView.Open(CardAbilityDetailViewForNGUI.DetailType.Assist, modalScreen.activeSelf);
			}
		}
	}
	// 支援アビリティ ここまで
	
	public void OnAbilityDetailButton(NGUIButton button)
	{
		// The view is created even when the card has no ability, but it is only filled and opened
		// when abilityMaster is set.
		CreateCardAbilityDetailView();
		if (abilityMaster != null)
		{
			cardAbilityDetailView.SetDetail(abilityMaster);
			cardAbilityDetailView.Open(CardAbilityDetailViewForNGUI.DetailType.Ability, modalScreen.activeSelf);
		}
	}
	
	public void LoadDelegate()
	{
		// Called by the illustration once it has loaded, which reveals the level label hidden in
		// SetParams.
		Utility.SetActiveSelf(cardSkillLevel.gameObject, true);
	}
	
	private void CreateCardAbilityDetailView()
	{
		if (cardAbilityDetailView == null)
		{
			cardAbilityDetailView = NGUIRoot.InstantiateGetComponent<CardAbilityDetailViewForNGUI>(cardAbilityDetailViewPrefab);
			// Placed directly after this panel among its siblings and initialized with this
			// panel's local position.
			cardAbilityDetailView.transform.SetSiblingIndex(gameObject.transform.GetSiblingIndex() + 1);
			
			cardAbilityDetailView.Initialize(gameObject.transform.localPosition);
		}
	}
	
	/// <summary>
	/// With an enchant, the skill label moves up by half its height and the enchant label down by
	/// half its own; for heights 40 and 30, that gives y = 20 and y = -15.
	/// </summary>
	private void AdjustSkillPositionColor(bool enchantEnable, InnerSkill target)
	{
		if (enchantEnable)
		{
			var skillLabelLocalPosition = target.value.transform.localPosition;
			skillLabelLocalPosition.y = target.value.height / 2f;
			target.value.transform.localPosition = skillLabelLocalPosition;
			Utility.SetActiveSelf(target.value.gameObject, true);
			
			var enchantLabelLocalPosition = target.enchant.transform.localPosition;
			enchantLabelLocalPosition.y = -target.enchant.height / 2f;
			target.enchant.transform.localPosition = enchantLabelLocalPosition;
			Utility.SetActiveSelf(target.enchant.gameObject, true);
			
			// The colour tags are prepended to the current text, so the caller must set the text
			// before calling this; a later text assignment drops the tag.
			target.value.text = "[FF3C3C]" + target.value.text;
			target.enchant.text = "[FF3C3C]" + target.enchant.text;
		}
		else
		{
			var skillLabelLocalPosition = target.value.transform.localPosition;
			skillLabelLocalPosition.y = 0f;
			target.value.transform.localPosition = skillLabelLocalPosition;
			Utility.SetActiveSelf(target.value.gameObject, true);
			
			Utility.SetActiveSelf(target.enchant.gameObject, false);
			
			// Plain rows are centred at y = 0, lose the enchant line and get the other colour tag.
			target.value.text = "[000000]" + target.value.text;
		}
	}
}
