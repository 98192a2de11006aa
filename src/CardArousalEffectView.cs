/*
 * Plays a card awakening sequence. Both card illustrations load first. A chain of steps then runs
 * on this object's Animation: CardShowing, Crack and Ray, then either Awakening or
 * AwakeningOneByOne, with the unawakened illustration swapped for the awakened one partway
 * through. The OnEnd… handlers each advance one stage, and all of them return early once
 * isAnimating is false, so a skip ends the chain. StartAnimation sets isAnimating and
 * materialCardType, which every stage reads. The legend-only material type adds a star particle, a
 * gold background tint and per-character text fading. The close button skips while animating and
 * closes afterwards, calling the stored onClose.
 */
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using EZGUI;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CardArousalEffectView : MonoBehaviour
{
	private const int cardDetailIllustsCount = 2;

	[SerializeField]
	private UIButton closeButton;

	[SerializeField]
	private CardDetailIllust unawakenedCardDetailIllust;

	[SerializeField]
	private CardDetailIllust awakenedCardDetailIllust;

	[SerializeField]
	private GameObject crackedCardsWrapper;

	[SerializeField]
	private ParticleSystem rayParticleSystem;

	[SerializeField]
	private GameObject lightingCard;

	[SerializeField]
	private GameObject lightingBackground;

	[SerializeField]
	private GameObject awakeningText;

	[SerializeField]
	private List<GameObject> awakeningTextsForLegend;

	[SerializeField]
	private GameObject backgroundEffectSprite;

	[SerializeField]
	private ParticleSystem starParticle;

	/// <summary>
	/// Reset gives these crackSpriteDefaultColor, whose alpha is 0, so they start invisible.
	/// </summary>
	[SerializeField]
	private List<GameObject> crackSprites = new List<GameObject>();

	/// <summary>
	/// Tinted to crackedTintColor when the CardShowing stage ends.
	/// </summary>
	[SerializeField]
	private List<GameObject> crackedSprites = new List<GameObject>();

	/// <summary>
	/// True from StartAnimation until OnEndAnimation. It blocks a second start, makes the stage
	/// handlers ignore late calls, and decides whether a tap skips or closes.
	/// </summary>
	private bool isAnimating;

	private Action onClose;

	/// <summary>
	/// Chooses between the normal and the legend-only branches in the later stages.
	/// </summary>
	private CardCharacterMaster.CardTypeEnum materialCardType;

	/// <summary>
	/// The four fade-out settings feed the iTween value tween that FadeInCharactersUpdateHandler
	/// starts after the legend texts reach full alpha.
	/// </summary>
	[SerializeField]
	private iTween.EaseType fadeOutAnimationEaseType = iTween.EaseType.easeOutSine;

	[SerializeField]
	private float fadeOutAnimationDelayTime = 1f;

	[SerializeField]
	private float fadeOutAnimationTime = 1f;

	[SerializeField]
	private float fadeOutAnimationStartAlpha = 1f;

	/// <summary>
	/// Alpha added per second of frame time during the legend text fade-in.
	/// </summary>
	[SerializeField]
	private float pitch = 2f;

	/// <summary>
	/// Starting colour for the legend text fade-in. Its alpha of 0.5 means the texts begin half
	/// visible.
	/// </summary>
	[SerializeField]
	private Color fadeInAnimationEffectColor = new Color(0.5f, 0.5f, 0.5f, 0.5f);

	/// <summary>
	/// Filled once in Start with the SimpleSprite of each legend text. The fade-out handler writes
	/// to these.
	/// </summary>
	private List<SimpleSprite> awakeningSpriteTextsForLegend = new List<SimpleSprite>();

	private readonly Color crackedTintColor = Color.white;

	private readonly Color crackSpriteDefaultColor = new Color(0.5f, 0.5f, 0.5f, 0f);

	private readonly Color backgroundRotationEffectDefaultColor = new Color(1f, 1f, 1f, 0.78f);

	/// <summary>
	/// Gold tint applied to the rotating background for the legend-only material type.
	/// </summary>
	private readonly Color backgroundRotationEffectColorForLegend = new Color(0.968f, 0.682f, 0f, 1f);

	/// <summary>
	/// A single material copy that Start assigns to every legend text.
	/// </summary>
	private Material materialForFading;

	/// <summary>
	/// Only its alpha changes per fade-out update. The grey RGB stays fixed.
	/// </summary>
	private Color fadeOutAnimationEffectColor = new Color(0.5f, 0.5f, 0.5f, 0.5f);

	/// <summary>
	/// Ignored while a sequence is running. Reset restores the hidden starting state, and the
	/// lambda runs only after both illustrations have loaded.
	/// </summary>
	public void StartAnimation(int unawakenedCardNumber, int awakenedCardNumber, CardCharacterMaster.CardTypeEnum materialCardType, Action onCloseDel)
	{
		if (this.isAnimating)
		{
			return;
		}
		this.isAnimating = true;
		this.onClose = onCloseDel;
		this.materialCardType = materialCardType;
		this.Reset(materialCardType);
		this.LoadCardIllusts(unawakenedCardNumber, awakenedCardNumber, delegate
		{
			// Reset hid the button. Showing it only now keeps a skip from arriving before the
			// illustrations exist.
			this.closeButton.Hide(false);
			Utility.SetActiveRecursively(this.unawakenedCardDetailIllust.gameObject, true);
			Utility.SetActiveRecursively(this.crackedCardsWrapper, false);
			Utility.SetActiveRecursively(this.awakeningText, false);
			using (List<GameObject>.Enumerator enumerator = this.awakeningTextsForLegend.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					GameObject current = enumerator.Current;
					Utility.SetActiveRecursively(current, false);
				}
			}
			// First stage of the chain.
			base.GetComponent<Animation>().Play("CardShowing");
		});
	}

	/// <summary>
	/// Fades in the legend texts together, then schedules their fade-out. Each sprite starts at
	/// fadeInAnimationEffectColor. Active sprites gain frameSeconds * pitch alpha per frame. For
	/// example, with pitch 2 at 60 fps, each frame adds about 0.033, so 0.5 reaches 1 in roughly 15
	/// frames.
	/// </summary>
	private IEnumerator FadeInCharactersUpdateHandler()
	{
		bool fadeIn = true;
		List<SimpleSprite> spriteList = new List<SimpleSprite>();
		using (List<GameObject>.Enumerator enumerator = this.awakeningTextsForLegend.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				GameObject text = enumerator.Current;
				SimpleSprite sprite = text.GetComponent<SimpleSprite>();
				sprite.SetColor(this.fadeInAnimationEffectColor);
				spriteList.Add(sprite);
			}
		}
		while (fadeIn)
		{
			// Dividing by timeScale undoes the time scale, so the fade rate depends only on pitch.
			float frameSeconds = Time.deltaTime / Time.timeScale;
			using (List<SimpleSprite>.Enumerator enumerator2 = spriteList.GetEnumerator())
			{
				while (enumerator2.MoveNext())
				{
					SimpleSprite sprite = enumerator2.Current;
					if (sprite.gameObject.activeSelf && 1f > sprite.Color.a)
					{
						Color color = sprite.Color;
						color.a += frameSeconds * this.pitch;
						sprite.SetColor(color);
					}
				}
			}
			// The loop continues while any sprite in the list, active or not, is below full alpha.
			fadeIn = false;
			using (List<SimpleSprite>.Enumerator enumerator3 = spriteList.GetEnumerator())
			{
				while (enumerator3.MoveNext())
				{
					SimpleSprite sprite = enumerator3.Current;
					if (sprite.Color.a < 1f)
					{
						fadeIn = true;
					}
				}
			}
			yield return null;
		}
		// WaitForSeconds counts scaled time, unlike the fade-in above.
		yield return new WaitForSeconds(this.fadeOutAnimationDelayTime);
		// iTween calls fadeOutCharactersUpdateHandler by name on this GameObject with a value
		// moving from fadeOutAnimationStartAlpha to 0.
		iTween.ValueTo(base.gameObject, iTween.Hash(new object[]
		{
			"from",
			this.fadeOutAnimationStartAlpha,
			"to",
			0f,
			"time",
			this.fadeOutAnimationTime,
			"easetype",
			this.fadeOutAnimationEaseType,
			"onupdate",
			"fadeOutCharactersUpdateHandler"
		}));
		yield break;
	}

	/// <summary>
	/// Applies the tweened alpha to every cached legend sprite.
	/// </summary>
	private void fadeOutCharactersUpdateHandler(float alpha)
	{
		this.fadeOutAnimationEffectColor.a = alpha;
		using (List<SimpleSprite>.Enumerator enumerator = this.awakeningSpriteTextsForLegend.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				SimpleSprite text = enumerator.Current;
				text.SetColor(this.fadeOutAnimationEffectColor);
			}
		}
	}

	/// <summary>
	/// The cracked card overlay stays hidden until the ray stage turns it on.
	/// </summary>
	public void Open()
	{
		Utility.SetActiveRecursively(base.gameObject, true);
		Utility.SetActiveRecursively(this.crackedCardsWrapper, false);
	}

	/// <summary>
	/// Deactivates before invoking the callback. onClose is kept, so each call to Close invokes it
	/// again.
	/// </summary>
	public void Close()
	{
		Utility.SetActiveRecursively(base.gameObject, false);
		if (this.onClose != null)
		{
			this.onClose();
		}
	}

	/// <summary>
	/// Needs at least one entry in awakeningTextsForLegend, because its first renderer supplies the
	/// material to copy.
	/// </summary>
	private void Start()
	{
		this.closeButton.SetInputDelegate(new EZInputDelegate(this.OnTapSkipButton));
		// Copying first means the shader swap does not alter the original shared material.
		this.materialForFading = new Material(this.awakeningTextsForLegend[0].GetComponent<Renderer>().sharedMaterial);
		Shader shader = Shader.Find("Custom/SpriteWithMaskAndVertexColor");
		this.materialForFading.shader = shader;
		using (List<GameObject>.Enumerator enumerator = this.awakeningTextsForLegend.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				GameObject obj = enumerator.Current;
				// Every legend text now renders with the same material instance.
				obj.GetComponent<Renderer>().sharedMaterial = this.materialForFading;
				SimpleSprite component = obj.GetComponent<SimpleSprite>();
				component.SetColor(new Color(0.5f, 0.5f, 0.5f, 1f));
				this.awakeningSpriteTextsForLegend.Add(component);
			}
		}
	}

	/// <summary>
	/// Jumps straight to the final state: awakened illustration shown, texts and lighting hidden,
	/// button switched to Next by OnEndAnimation.
	/// </summary>
	private void SkipAnimation()
	{
		this.StopAnimation();
		Utility.SetActiveRecursively(this.unawakenedCardDetailIllust.gameObject, false);
		Utility.SetActiveRecursively(this.awakenedCardDetailIllust.gameObject, true);
		Utility.SetActiveRecursively(this.awakeningText.gameObject, false);
		using (List<GameObject>.Enumerator enumerator = this.awakeningTextsForLegend.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				GameObject current = enumerator.Current;
				Utility.SetActiveRecursively(current, false);
			}
		}
		Utility.SetActiveRecursively(this.lightingBackground, false);
		this.OnEndAnimation();
	}

	/// <summary>
	/// Clear removes ray particles already emitted, not just further emission.
	/// </summary>
	private void StopAnimation()
	{
		base.GetComponent<Animation>().Stop();
		this.unawakenedCardDetailIllust.GetComponent<Animation>().Stop();
		this.rayParticleSystem.Stop();
		this.rayParticleSystem.Clear();
	}

	/// <summary>
	/// Hides both illustrations and all texts, labels the button Skip and hides it. It also zeroes
	/// the lighting tints and crack colours, so a repeated run starts from the same look.
	/// </summary>
	private void Reset(CardCharacterMaster.CardTypeEnum materialCardType)
	{
		this.StopAnimation();
		this.closeButton.Text = TermDefinition.Instance.Skip;
		this.closeButton.Hide(true);
		Utility.SetActiveRecursively(this.unawakenedCardDetailIllust.gameObject, false);
		Utility.SetActiveRecursively(this.awakenedCardDetailIllust.gameObject, false);
		Utility.SetActiveRecursively(this.awakeningText.gameObject, false);
		using (List<GameObject>.Enumerator enumerator = this.awakeningTextsForLegend.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				GameObject current = enumerator.Current;
				Utility.SetActiveRecursively(current, false);
			}
		}
		// Renderer.material gives each object its own material copy. An alpha of 0 keeps the
		// lighting invisible until the ray stage.
		this.lightingCard.GetComponent<Renderer>().material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, 0f));
		this.lightingBackground.GetComponent<Renderer>().material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, 0f));
		this.SetRotationEffectColor(materialCardType);
		this.ResetCrackSpriteColor();
	}

	/// <summary>
	/// Loads both illustrations and calls onLoad once both have reported. The captured counter goes
	/// 0→1 on the first load, and only the second load (count 2) triggers onLoad, whichever
	/// finishes first.
	/// </summary>
	private void LoadCardIllusts(int unawakenedCardNumber, int awakenedCardNumber, Action onLoad)
	{
		int loadedCount = 0;
		CardDetailIllust.LoadDelegate value = delegate
		{
			loadedCount++;
			if (loadedCount == 2)
			{
				onLoad();
			}
		};
		// Both illustrations get the same delegate. Each illustration clears its delegate list
		// after loading, so the counter is not triggered by later loads.
		this.awakenedCardDetailIllust.SetLoadDelegate(value);
		this.unawakenedCardDetailIllust.SetLoadDelegate(value);
		CardCharacterMaster cardMaster = GameModel.Current.Master.GetCardMaster(awakenedCardNumber);
		// Falls back to level 1 when the master record has no skill level.
		int level = (!cardMaster.SkillLevel.HasValue) ? 1 : cardMaster.SkillLevel.Value;
		this.awakenedCardDetailIllust.SetData(awakenedCardNumber, level, CardDetailIllust.IllustType.Detail);
		CardCharacterMaster cardMaster2 = GameModel.Current.Master.GetCardMaster(unawakenedCardNumber);
		int level2 = (!cardMaster2.SkillLevel.HasValue) ? 1 : cardMaster2.SkillLevel.Value;
		this.unawakenedCardDetailIllust.SetData(unawakenedCardNumber, level2, CardDetailIllust.IllustType.Detail);
	}

	private void ResetCrackSpriteColor()
	{
		using (List<GameObject>.Enumerator enumerator = this.crackSprites.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				GameObject gameObject = enumerator.Current;
				gameObject.GetComponent<Renderer>().material.SetColor("_TintColor", this.crackSpriteDefaultColor);
			}
		}
	}

	/// <summary>
	/// Card types other than the two arousal materials leave the sprite colour as it was.
	/// </summary>
	private void SetRotationEffectColor(CardCharacterMaster.CardTypeEnum materialCardType)
	{
		SimpleSprite component = this.backgroundEffectSprite.GetComponent<SimpleSprite>();
		switch (materialCardType)
		{
		case CardCharacterMaster.CardTypeEnum.ArousalUnionMaterial:
			component.Color = this.backgroundRotationEffectDefaultColor;
			break;
		case CardCharacterMaster.CardTypeEnum.ArousalUnionMaterialLegendOnly:
			component.Color = this.backgroundRotationEffectColorForLegend;
			break;
		}
	}

	/// <summary>
	/// Whitens the cracked sprites, then starts the Crack stage.
	/// </summary>
	private void OnEndCardShowingAnimation()
	{
		if (!this.isAnimating)
		{
			return;
		}
		using (List<GameObject>.Enumerator enumerator = this.crackedSprites.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				GameObject gameObject = enumerator.Current;
				gameObject.GetComponent<Renderer>().material.SetColor("_TintColor", this.crackedTintColor);
			}
		}
		base.GetComponent<Animation>().Play("Crack");
	}

	/// <summary>
	/// Turns on the lighting and rays, plays the Ray stage and shakes the unawakened card.
	/// </summary>
	private void OnEndCrackAnimation()
	{
		if (!this.isAnimating)
		{
			return;
		}
		Utility.SetActiveRecursively(this.lightingCard, true);
		Utility.SetActiveRecursively(this.lightingBackground, true);
		this.rayParticleSystem.Play();
		base.GetComponent<Animation>().Play("Ray");
		this.unawakenedCardDetailIllust.GetComponent<Animation>().Play("CardVibration");
	}

	/// <summary>
	/// The swap point: the awakened illustration replaces the unawakened one, and the cracked card
	/// overlay plays its own animation.
	/// </summary>
	private void OnEndRayAnimationShowing()
	{
		if (!this.isAnimating)
		{
			return;
		}
		Utility.SetActiveRecursively(this.unawakenedCardDetailIllust.gameObject, false);
		Utility.SetActiveRecursively(this.awakenedCardDetailIllust.gameObject, true);
		Utility.SetActiveRecursively(this.crackedCardsWrapper, true);
		this.crackedCardsWrapper.GetComponent<Animation>().Play();
		if (this.materialCardType == CardCharacterMaster.CardTypeEnum.ArousalUnionMaterialLegendOnly)
		{
			// Only the legend-only type shows stars. Any tap on the button hides them again.
			Utility.SetActiveRecursively(this.starParticle.gameObject, true);
		}
	}

	private void OnEndRayAnimationHiding()
	{
		if (!this.isAnimating)
		{
			return;
		}
		// The normal type shows the single awakening text. The legend-only type hides its texts
		// and lets AwakeningOneByOne and the fade coroutine reveal them. Other types do nothing
		// here.
		CardCharacterMaster.CardTypeEnum cardTypeEnum = this.materialCardType;
		if (cardTypeEnum != CardCharacterMaster.CardTypeEnum.ArousalUnionMaterial)
		{
			if (cardTypeEnum == CardCharacterMaster.CardTypeEnum.ArousalUnionMaterialLegendOnly)
			{
				using (List<GameObject>.Enumerator enumerator = this.awakeningTextsForLegend.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						GameObject current = enumerator.Current;
						Utility.SetActiveRecursively(current, false);
					}
				}
				base.GetComponent<Animation>().Play("AwakeningOneByOne");
				base.StartCoroutine("FadeInCharactersUpdateHandler");
			}
		}
		else
		{
			Utility.SetActiveRecursively(this.awakeningText, true);
			base.GetComponent<Animation>().Play("Awakening");
		}
	}

	/// <summary>
	/// Ends the sequence. The button now reads Next, and the next tap closes instead of skipping.
	/// </summary>
	private void OnEndAnimation()
	{
		if (!this.isAnimating)
		{
			return;
		}
		this.closeButton.Text = TermDefinition.Instance.Next;
		this.isAnimating = false;
	}

	/// <summary>
	/// Only taps are handled. The star particle is hidden on every tap, whether skipping or
	/// closing.
	/// </summary>
	private void OnTapSkipButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			Utility.SetActiveRecursively(this.starParticle.gameObject, false);
			if (this.isAnimating)
			{
				this.SkipAnimation();
			}
			else
			{
				this.Close();
			}
		}
	}
}
