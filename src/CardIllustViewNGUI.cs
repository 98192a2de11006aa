/*
 * Does the same job as the EZGUI illustration popup, built on NGUI widgets. Open records the card
 * and skill level, shows the placeholder material and requests the illustration texture. When the
 * texture arrives, a voice preload runs and then the texture is applied, the voice button is shown
 * if the card has voices, and the loading icon is hidden. Callers can register a LoadDelegate that
 * runs once when a load completes. The reserved illustration is released when a new card loads or
 * the component is destroyed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.Extensions;

public class CardIllustViewNGUI : MonoBehaviour
{
    /// <summary>
    /// Callback with no arguments, fired when the illustration for the current card has finished
    /// loading.
    /// </summary>
    public delegate void LoadDelegate();
    
    /// <summary>
    /// Cleared at the end of every load, whether it finished or was abandoned. Registered callbacks
    /// therefore apply only to the load in progress or the next one.
    /// </summary>
    private LoadDelegate loadDelegate = null;
    
    [SerializeField]
    private UITexture illustTexture;
    [SerializeField]
    private UILabel skillLevelText;
    [SerializeField]
    private NGUIButton cardNGUIButton;
    [SerializeField]
    private NGUIButton voiceButton;
    [SerializeField]
    private UILabel skillLevelNGUIText;
    [SerializeField]
    private UISprite loadingIconNUGI;

    /// <summary>
    /// Set to true when a load starts and back to false on every path that ends the load callback.
    /// </summary>
    private bool IsLoading = false;

    private int CardNumber { get; set; }

    private int SkillLevel { get; set; }

    private Material cardIllustMaterial;

    private bool hasVoice;

    private const int VOICE_CATEGORY_TYPE_PLAY_ILLLUST_VIEW = 1;
    /// <summary>
    /// -1 means nothing has been played yet; otherwise this is the last voice started, checked so
    /// playback does not overlap.
    /// </summary>
    private int playedVoiceId = -1;

    private void Awake()
    {
        cardNGUIButton.SetOnClickDelegate(OnCardTap);
        voiceButton.SetOnClickDelegate(OnVoiceButtonTap);
        // The voice button is inactive until the preload callback activates it according to
        // hasVoice.
        Utility.SetActiveSelf(voiceButton.gameObject, false);
    }

    private void OnCardTap (NGUIButton button)
    {
        // Forcibly stops any playing voice (1f is passed as the argument) before the popup is
        // deactivated.
        SoundManager.Instance.StopVoiceForcibly(1f);
        Utility.SetActive(gameObject, false);
    }

    private void OnDestroy()
    {
        UnloadCardIllust();
    }

    public void Open(int cardNumber, int level, Material mat)
    {
        CardNumber = cardNumber;
        SkillLevel = level;

        LoadCardIllust(mat);

        Utility.SetActive(gameObject, true);
        Utility.SetActiveSelf(voiceButton.gameObject, false);

        // A null or empty list leaves hasVoice false, so the button stays inactive after loading.
        List<VoiceMaster> voiceInfos = GameModel.Current.Master.GetVoiceInfoList(CardNumber, VOICE_CATEGORY_TYPE_PLAY_ILLLUST_VIEW);
        if (voiceInfos != null && 0 < voiceInfos.Count) {
            hasVoice = true;			
        }
        else {
            hasVoice = false;
        }
    }

    private void OnVoiceButtonTap (NGUIButton button){
        List<VoiceMaster> voiceInfos = GameModel.Current.Master.GetVoiceInfoList(CardNumber, VOICE_CATEGORY_TYPE_PLAY_ILLLUST_VIEW);
        if (voiceInfos == null || (voiceInfos != null && voiceInfos.Count <= 0)) {
            return;
        }
			
        int voiceListElemLen = voiceInfos.Count;
        // Random.Range with int arguments excludes its maximum, so the index always falls within
        // the list.
        int randomIndex = UnityEngine.Random.Range(0, voiceListElemLen);
        int randomVoiceID = voiceInfos[randomIndex].VoiceId;
			
        // A new line starts only when none was played before or the last one has stopped; taps
        // during playback do nothing.
        if (playedVoiceId < 0 || !SoundManager.Instance.IsPlayingVoice(playedVoiceId)) {
            SoundManager.Instance.PlayVoice(randomVoiceID, 0.15f, 0.8f);
            playedVoiceId = randomVoiceID;
        }
    }

    /// <summary>
    /// Card number whose illustration is reserved in the loader, or null when nothing is held.
    /// </summary>
    private int? _lastCardNumber;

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
        IsLoading = true;
        // The loading icon is optional; every access to it is null-checked.
        if(loadingIconNUGI != null)
        {
            Utility.SetActiveSelf(loadingIconNUGI.gameObject, true);
        }
        illustTexture.material = preMaterial;

        if (cardIllustMaterial == null)
        {
            cardIllustMaterial = Resources.Load("Card/Materials/CardIllust") as Material;
        }

        // Must run before _lastCardNumber is reassigned, because it releases the card stored
        // there.
        UnloadCardIllust();

        var cardNumber = CardNumber;
        _lastCardNumber = cardNumber;

        if (preMaterial.name == "CardDetailIllustMaterial")
        {
            SetSkillLevel(SkillLevel);
        }

        // When the voice preload is started, its callback hides the loading icon and clears
        // loadDelegate after firing it; otherwise the lines after the inner call do so.
        GameModel.Current.AssetLoader.GetCardIllust(cardNumber, "cardillust_", (tex) =>
            {
                // A destroyed component compares false here, and the reservation it took is
                // released.
                if (this)
                {
                    // Results for a card that is no longer current fall through and only hide the
                    // loading icon.
                    if (cardNumber == CardNumber)
                    {
                        // プレビルド処理スタート
                        SoundManager.Instance.PreloadVoiceCategory(CardNumber, VOICE_CATEGORY_TYPE_PLAY_ILLLUST_VIEW,
                            ()=>{
                                    SetCardIllust(new Rect(0, 0, 1f, 1f), tex);
                                    Utility.SetActiveSelf(voiceButton.gameObject, hasVoice);
                                    if(loadingIconNUGI != null)
                                    {
                                        Utility.SetActiveSelf(loadingIconNUGI.gameObject, false);
                                    }
                                // The callback fires before IsLoading and loadDelegate are reset,
                                // so it still sees the component in its loading state.
                                if(loadDelegate != null)
                                {
                                    loadDelegate();
                                }
                                IsLoading = false;
                                loadDelegate = null;
                                return;
                            }
                        );
                        // Returns before the common cleanup below, because the preload callback
                        // does that work itself.
                        return;
            
                    }
                }
                else
                {
                    UnloadCardIllust();
                }
                if(loadingIconNUGI != null)
                {
                    Utility.SetActiveSelf(loadingIconNUGI.gameObject, false);
                }
                IsLoading = false;
                // On this path the delegate is discarded without being called, so listeners are
                // not told about abandoned or stale loads.
                loadDelegate = null;
                return;
            }
        );

        // Writes the skill level after the request is made, so every material shows it and not
        // only the detail placeholder.
        SetSkillLevel(SkillLevel);
    }

    /// <summary>
    /// Replaces any registered callbacks with del.
    /// </summary>
    public void SetOnceLoadDelegate(LoadDelegate del)
    {
        loadDelegate = del;
    }

    /// <summary>
    /// Adds del to the multicast delegate, so every registered callback runs in order when the load
    /// completes.
    /// </summary>
    public void SetLoadDelegate(LoadDelegate del)
    {
        loadDelegate += del;
    }
    
    private void SetCardIllust(Rect rect, Texture tex)
    {
        illustTexture.material = cardIllustMaterial;
        illustTexture.material.mainTexture = tex;
    }

    private void SetSkillLevel(int level)
    {
        skillLevelText.text = level.ToString();
        // Both labels receive the same text.
        skillLevelNGUIText.text = level.ToString ();
    }
    
}
