/*
 * Shows one card's full illustration in an EZGUI popup. Open records the card and skill level,
 * puts the given placeholder material on the sprite and asks the asset loader for the real
 * texture. Once the texture arrives and the card's voice category is preloaded, the texture, skill
 * level and voice button are swapped in and the loading icon is hidden. The reserved illustration
 * is tracked so that it is released when another card is opened or the view is destroyed. Tapping
 * the card closes the popup, and tapping the voice button plays a random line for the card.
 */
using System;
using System.Collections.Generic;
using EZGUI;
using UnityEngine;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.Extensions;

public class CardIllustView : MonoBehaviour
{
    [SerializeField]
    private SimpleSprite illustSprite;
    [SerializeField]
    private PackedSprite loadingIcon;
    [SerializeField]
    private SpriteText skillLevelTextSprite;
    [SerializeField]
    private UIButton cardButton;
    [SerializeField]
    private UIButton voiceButton;

    private int CardNumber { get; set; }

    private int SkillLevel { get; set; }

    private Material cardIllustMaterial;

    private bool hasVoice;

    /// <summary>
    /// The same category id is used for the voice master lookup and for the voice preload, so both
    /// refer to the same set of lines.
    /// </summary>
    private const int VOICE_CATEGORY_TYPE_PLAY_ILLLUST_VIEW = 1;
    /// <summary>
    /// -1 means no voice has been started yet; otherwise this holds the id of the last voice
    /// started, so a tap cannot overlap it.
    /// </summary>
    private int playedVoiceId = -1;

    private void Awake()
    {
        cardButton.SetInputDelegate(OnCardTap);
        voiceButton.SetInputDelegate(OnVoiceButtonTap);
        // The voice button stays hidden until the load callback reveals it, and only when hasVoice
        // is set.
        voiceButton.Hide(true);
    }

    private void OnDestroy()
    {
        // Drops the loader reservation for whatever illustration this view still holds.
        UnloadCardIllust();
    }

    /// <summary>
    /// mat must be non-null, because LoadCardIllust reads its name and puts it on the sprite.
    /// </summary>
    public void Open(int cardNumber, int level, Material mat)
    {
        CardNumber = cardNumber;
        SkillLevel = level;

        LoadCardIllust(mat);

        Utility.SetActive(gameObject, true);
        // Hides the voice button again in case an earlier Open revealed it for another card.
        voiceButton.Hide(true);

        // hasVoice is read later by the load callback; a null or empty list leaves the voice
        // button hidden.
        List<VoiceMaster> voiceInfos = GameModel.Current.Master.GetVoiceInfoList(CardNumber, VOICE_CATEGORY_TYPE_PLAY_ILLLUST_VIEW);
        if (voiceInfos != null && 0 < voiceInfos.Count) {
            hasVoice = true;			
        }
        else {
            hasVoice = false;
        }
    }

    private void OnCardTap(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            SoundManager.Instance.StopVoiceForcibly(1f);
            Utility.SetActive(gameObject, false);
        }
    }

    private void OnVoiceButtonTap(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            List<VoiceMaster> voiceInfos = GameModel.Current.Master.GetVoiceInfoList(CardNumber, VOICE_CATEGORY_TYPE_PLAY_ILLLUST_VIEW);
            if (voiceInfos == null || (voiceInfos != null && voiceInfos.Count <= 0))
            {
                return;
            }
			
            int voiceListElemLen = voiceInfos.Count;
            // The int overload of Random.Range excludes its maximum, so with Count 3 the index is
            // 0, 1 or 2.
            int randomIndex = UnityEngine.Random.Range(0, voiceListElemLen);
            int randomVoiceID = voiceInfos[randomIndex].VoiceId;
			
            // Taps made while the previous voice is still playing are ignored, even though a
            // random id was already drawn.
            if (playedVoiceId < 0 || !SoundManager.Instance.IsPlayingVoice(playedVoiceId))
            {
                SoundManager.Instance.PlayVoice(randomVoiceID, 0.15f, 0.8f);
                playedVoiceId = randomVoiceID;
            }
        }
    }

    /// <summary>
    /// Card number whose illustration is currently reserved in the asset loader, or null when
    /// nothing is held.
    /// </summary>
    private int? _lastCardNumber;

    /// <summary>
    /// Clearing the field after unloading means a second call does nothing, so OnDestroy and
    /// LoadCardIllust can both call this safely.
    /// </summary>
    private void UnloadCardIllust()
    {
        if (_lastCardNumber.HasValue)
        {
            GameModel.Current.AssetLoader.UnloadCardIllustReserved(_lastCardNumber.Value, "cardillust_");
            _lastCardNumber = null;
        }
    }

    private void LoadCardIllust(Material preMaterial)
    {
        // The placeholder covers the full UV rect until the real texture arrives.
        illustSprite.GetComponent<Renderer>().material = preMaterial;
        illustSprite.SetUVs(new Rect(0, 0, 1f, 1f));
        
        // The skill level is shown at once only on the detail placeholder; in every other case it
        // is written when loading finishes.
        if (preMaterial.name == "CardDetailIllustMaterial")
        {
            SetSkillLevel(SkillLevel);
        }
        if (cardIllustMaterial == null)
        {
            cardIllustMaterial = Resources.Load("Card/Materials/CardIllust") as Material;
        }
        loadingIcon.Hide(false);
        loadingIcon.PlayAnim(0);

        // The previous reservation must be released before _lastCardNumber is overwritten, because
        // UnloadCardIllust reads that field.
        UnloadCardIllust();

        // The card number is copied so the callback can tell whether Open was called again for
        // another card in the meantime.
        var cardNumber = CardNumber;
        _lastCardNumber = cardNumber;

        GameModel.Current.AssetLoader.GetCardIllust(cardNumber, "cardillust_", (tex) =>
            {
                // A destroyed MonoBehaviour compares false here; in that case the reservation is
                // released instead of being applied.
                if (this)
                {
                    // A result for a card that is no longer current is dropped. The illustration
                    // appears only after the voice category preload finishes, so the voice button
                    // never shows before its lines are ready.
                    if (cardNumber == CardNumber)
                    {
                        // プレビルド処理スタート
                        SoundManager.Instance.PreloadVoiceCategory(CardNumber, VOICE_CATEGORY_TYPE_PLAY_ILLLUST_VIEW,
                            ()=>{
                                SetCardIllust(new Rect(0, 0, 1f, 1f), tex);
                                SetSkillLevel(SkillLevel);
                                voiceButton.Hide(!hasVoice);
                                loadingIcon.Hide(true);
                            }
                        );
                    }
                }
                else
                {
                    UnloadCardIllust();
                }
            }
        );
    }

    /// <summary>
    /// Replaces the placeholder with the shared illustration material, sets its texture and shows
    /// the full UV rect.
    /// </summary>
    private void SetCardIllust(Rect rect, Texture tex)
    {
        illustSprite.GetComponent<Renderer>().material = cardIllustMaterial;
        illustSprite.GetComponent<Renderer>().material.mainTexture = tex;
        illustSprite.SetUVs(rect);
    }

    private void SetSkillLevel(int level)
    {
        skillLevelTextSprite.Text = level.ToString();
    }
}
