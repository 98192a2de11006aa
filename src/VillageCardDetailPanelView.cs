/*
 * Renders the village card detail panel and turns its buttons into controller calls. Initialize
 * sets label terms and, in deck mode, subscribes the protect, sell, union and picture-box buttons
 * through UniRx, tying each subscription to this component with AddTo. RefreshView fills the skill
 * text, illustration and lock state and parses the effect-end and cooldown strings. In deck mode
 * it then starts a one-second timer; otherwise it computes the status once. Protected is the local
 * lock toggle, which the controller compares with the card's saved flag on close or sell.
 */
using System;
using UniRx;
using UnityEngine;
using Solleren.TSS.Models;
using Solleren.TSS.Constant;

/// <summary>
/// 村カードの詳細表示パネル
/// </summary>
public class VillageCardDetailPanelView : NGUIBase
{
	/// <summary>
	/// Reset from isLocked on every RefreshView and flipped by the protect button; it is persisted
	/// only when the controller sends it on close or sell.
	/// </summary>
	public bool Protected
	{
		get;
		private set;
	}

	[SerializeField]
	UISprite lockIcon;

	[SerializeField]
	NGUIButton protectButton;

	[SerializeField]
	NGUIButton sellButton;

	[SerializeField]
	NGUIButton unionButton;

	[SerializeField]
	NGUIButton pictureBoxButton;

	[SerializeField]
	NGUIButton closeButton;

	[SerializeField]
	UILabel skillDetailTitleLabel;

	[SerializeField]
	UILabel skillDetailNameTitleLabel;

	[SerializeField]
	UILabel skillDetailNameValueLabel;

	[SerializeField]
	UILabel skillDetailEffectTitleLabel;

	[SerializeField]
	UILabel skillDetailEffectValueLabel;

	[SerializeField]
	UILabel skillDetailExpTitleLabel;

	[SerializeField]
	UILabel skillDetailExpValueLabel;

	[SerializeField]
	UILabel cardDetailTitleLabel;

	[SerializeField]
	UILabel cardDetailValueLabel0;

	[SerializeField]
	UILabel cardDetailValueLabel1;

	[SerializeField]
	CardDetailIllustForNGUI cardIllust;

	[SerializeField]
	GameObject cardIllustPrefab;

	CardIllustViewNGUI cardIllustView;

	GameObject cardClone;

	int cardNumber;
	int skillLevel;

	/// <summary>
	/// Null when the incoming string is empty or fails to parse; UpdateTimeSpan chooses its branch
	/// from these two values.
	/// </summary>
	DateTime? effectEndDate;
	DateTime? coolDownDate;

	/// <summary>
	/// RefreshView disposes this before starting a new subscription, so only one timer updates the
	/// labels at a time.
	/// </summary>
	IDisposable timer;

	bool controlEnabled;

	VillageCardDetailPanelController controller;

	/// <summary>
	/// Initializes this instance.
	/// </summary>
	public void Initialize(VillageCardDetailPanelController controller)
	{
		this.controller = controller;

		skillDetailTitleLabel.text = TermDefinition.Instance.VillageSkillDetail;
		skillDetailNameTitleLabel.text = TermDefinition.Instance.Name;
		skillDetailEffectTitleLabel.text = TermDefinition.Instance.WarDetailDescription;
		skillDetailExpTitleLabel.text = TermDefinition.Instance.Exp;

		cardDetailTitleLabel.text = TermDefinition.Instance.VillageCardDetailTitle;

		if (controller.DeckMode)
		{
			closeButton.Text = TermDefinition.Instance.Back;

			// 売却、ご加護、ユニオン画面、図鑑へのボタンは不要なので非表示にしておく
			if (!controller.ControlEnabled)
			{
				if (sellButton)  sellButton.gameObject.SetActive(false);
				if (protectButton)  protectButton.gameObject.SetActive(false);
				if (unionButton) unionButton.gameObject.SetActive(false);
				if (pictureBoxButton) pictureBoxButton.gameObject.SetActive(false);
			}

			if (protectButton)
			{
				protectButton.Text = TermDefinition.Instance.LockedCard;

				protectButton.OnClickAsObservable()
					.Subscribe(_ =>
				{
					// XOR with true flips the toggle. Only the visual state changes here; the
					// server is updated by the controller on close or sell.
					Protected ^= true;
					SetProtectButtonState(Protected);
				})
					.AddTo(this);
			}

			if (sellButton)
			{
				sellButton.Text = TermDefinition.Instance.Sell;

				sellButton.OnClickAsObservable()
					.Subscribe(_ =>
				{
					controller.Sell();
				})
					.AddTo(this);
			}

			if (unionButton)
			{
				unionButton.Text = TermDefinition.Instance.ToUnion;

				// In the Union scene the union button is hidden and the picture-box button moves
				// to its position.
				if (GameModel.Current.IsCurrentSceneUnion())
				{
					unionButton.gameObject.SetActive(false);
					if (pictureBoxButton) pictureBoxButton.transform.localPosition = unionButton.transform.localPosition;
				}
				else
				{
					unionButton.OnClickAsObservable()
						.Subscribe(_ =>
					{
						controller.ToUnion();
					})
						.AddTo(this);
				}
			}

			if (pictureBoxButton)
			{
				pictureBoxButton.Text = TermDefinition.Instance.PictureBoxButton;

				pictureBoxButton.OnClickAsObservable()
					.Subscribe(_ =>
				{
					controller.ToPictureBox();
				})
					.AddTo(this);
			}
		}
		else
		{
			closeButton.Text = TermDefinition.Instance.Close;
		}

		closeButton.OnClickAsObservable()
			.Subscribe(_ =>
		{
			controller.Close();
		})
			.AddTo(this);

		// Taps are ignored unless the controller enables them. The large illustration is created
		// on the first tap and reused afterwards.
		cardIllust.GetComponent<NGUIButton>().SetOnClickDelegate(button =>
		{
			if (!controller.TapCardIllustEnable)
			{
				return;
			}

			if (cardClone == null)
			{
				CreateCardIllust();
			}

			OpenIllustView();
		});
	}

	/// <summary>
	/// Refreshes the view.
	/// </summary>
	/// <param name="cardNumber">Card number.</param>
	/// <param name="skillLevel">Skill level.</param>
	/// <param name="skillName">Skill name.</param>
	/// <param name="skillDetail">Skill detail.</param>
	/// <param name="skillExp">Skill exp.</param>
	public void RefreshView(
		int cardNumber,
		int skillLevel,
		string skillName,
		string skillDetail,
		string skillExp,
		bool isLocked,
		string effectEndDate,
		string coolDownDate)
	{
		// Labels are cleared and any previous timer disposed first, so status from the previous
		// card does not linger.
		cardDetailValueLabel0.text = string.Empty;
		cardDetailValueLabel1.text = string.Empty;

		if (timer != null)
		{
			timer.Dispose();
			timer = null;
		}

		this.cardNumber = cardNumber;
		this.skillLevel = skillLevel;
		Protected = isLocked;

		skillDetailNameValueLabel.text = skillName + " Lv" + skillLevel;
		skillDetailEffectValueLabel.text = skillDetail;
		skillDetailExpValueLabel.text = skillExp;

		cardIllust.SetData(cardNumber, skillLevel, CardDetailIllustForNGUI.IllustType.Detail, false);

		SetProtectButtonState(isLocked);

		this.effectEndDate = null;
		var currentTime = DateTime.Now;
		// An empty or unparseable string leaves the date null, which UpdateTimeSpan treats as
		// absent; currentTime serves only as the parse output.
		if (!string.IsNullOrEmpty(effectEndDate) &&
			DateTime.TryParse(effectEndDate, out currentTime))
		{
			this.effectEndDate = currentTime;
		}

		this.coolDownDate = null;
		currentTime = DateTime.Now;
		if (!string.IsNullOrEmpty(coolDownDate) &&
			DateTime.TryParse(coolDownDate, out currentTime))
		{
			this.coolDownDate = currentTime;
		}

		if (controller.DeckMode)
		{
			// Fires immediately, then every second. TakeUntilDisable completes it when this object
			// is disabled, and the completion handler clears the field and both labels.
			timer = Observable.Timer(TimeSpan.Zero, TimeSpan.FromSeconds(1))
				.TakeUntilDisable(this)
				.Subscribe(_ =>
			{
				UpdateTimeSpan();
			},
			() =>
			{
				timer = null;

				cardDetailValueLabel0.text = string.Empty;
				cardDetailValueLabel1.text = string.Empty;
			});
		}
		else
		{
			UpdateTimeSpan();
		}
	}

	void CreateCardIllust()
	{
		cardClone = Instantiate(cardIllustPrefab) as GameObject;
		cardClone.transform.parent = transform;
		cardClone.transform.localPosition = new Vector3(0, 0, -10);
		// The clone is rotated 90 degrees about Z, placed at z -10 under this panel and scaled 2x,
		// with its layers set to the panel's layer.
		cardClone.transform.rotation = Quaternion.AngleAxis(90, Vector3.forward);
		Utility.ChangeLayersRecursively(cardClone.transform, gameObject.layer);
		cardIllustView = cardClone.GetComponent<CardIllustViewNGUI>();
		cardIllustView.transform.localScale = new Vector3(2, 2, 2);
	}

	void OpenIllustView()
	{
		cardIllustView.Open(cardNumber, skillLevel, cardIllust.GetComponent<Renderer>().material);
	}

	void SetProtectButtonState(bool isProtected)
	{
		// Without a lock icon the method returns early, so neither the protect nor the sell button
		// text is updated.
		if (!lockIcon) return;

		if (isProtected)
		{
			lockIcon.spriteName = "LockIcon";
			lockIcon.color = Color.white;
			protectButton.Text = "[ffffff]" + TermDefinition.Instance.LockedCard;
		}
		else
		{
			lockIcon.spriteName = "UnlockIcon";
			lockIcon.color = new Color(203 / 255f, 176 / 255f, 212 / 255f);
			protectButton.Text = "[cbb0d4]" + TermDefinition.Instance.UnlockedCard;
		}

		// Selling is disabled while protected, so a locked card cannot reach Sell through this
		// button.
		if (!isProtected)
		{
			sellButton.Button.isEnabled = true;
			sellButton.Text = "[ffffff]" + TermDefinition.Instance.Sell;
		}
		else
		{
			sellButton.Button.isEnabled = false;
			sellButton.Text = "[c6c6c6]" + TermDefinition.Instance.Sell;
		}
	}

	void UpdateTimeSpan()
	{
		// For example, an effect end 90 seconds from now with any cooldown date shows Active plus
		// the end term and the span. With neither date set, deck mode shows Idle and lineup mode
		// shows blank.
		if (this.effectEndDate == null &&
			this.coolDownDate == null)
		{
			if (controller.DeckMode)
			{
				cardDetailValueLabel0.text = TermDefinition.Instance.VillageCardStatusIdle;
			}
			else
			{
				cardDetailValueLabel0.text = string.Empty;
			}

			cardDetailValueLabel1.text = string.Empty;
		}
		else if (effectEndDate != null && (coolDownDate == null || effectEndDate.Value > GameModel.Current.Now))
		{
			var span = effectEndDate.Value - GameModel.Current.Now;
			if (span <= TimeSpan.Zero)
			{
				cardDetailValueLabel0.text = TermDefinition.Instance.VillageCardStatusCoolTime;
				cardDetailValueLabel1.text = string.Empty;
			}
			else
			{
				cardDetailValueLabel0.text = TermDefinition.Instance.VillageCardStatusActive;
				cardDetailValueLabel1.text = TermDefinition.Instance.VillageCardStatusEnd
					+ " " + Constants.GetTimeSpanString(span);
			}
		}
		else
		{
			// coolDownDate is non-null here: the first branch takes the case where both dates are
			// null, and the second takes every case with an effect date but no cooldown.
			var span = coolDownDate.Value - GameModel.Current.Now;
			if (span <= TimeSpan.Zero)
			{
				cardDetailValueLabel0.text = TermDefinition.Instance.VillageCardStatusIdle;
				cardDetailValueLabel1.text = string.Empty;
			}
			else
			{
				cardDetailValueLabel0.text = TermDefinition.Instance.VillageCardStatusCoolTime;
				cardDetailValueLabel1.text = TermDefinition.Instance.VillageCardStatusReuse
					+ " " + Constants.GetTimeSpanString(span);
			}
		}
	}
}
