/*
 * Shows a tutorial popup for one area dungeon button. SetData picks the mode: the route button
 * gets five image slides paged with prev and next buttons, and every other button gets a single
 * text block whose frame is resized to fit it. Slides are shown and hidden by TweenAlpha fades on
 * panelsForRouteTutorial, with sliderCounter holding the index of the visible slide. The close
 * buttons ask for confirmation before destroying the panel's GameObject.
 */
using System.Linq;
using System;
using Solleren.Util;
using UnityEngine;
using Solleren.TSS.Models;
public class AreaDungeonTutorialPanelView : MonoBehaviour
{
	    [SerializeField]
	    private UILabel tutorialText;
	    [SerializeField]
	    private NGUIButton prevButton;
	    [SerializeField]
	    private NGUIButton[] closeButton;
	    [SerializeField]
	    private NGUIButton nextButton;
	    [SerializeField]
	    private UIWidget[] panelsForRouteTutorial;
	    /// <summary>
	    /// Read by position: 0 is the frame background sprite, 1 is the frame sprite and 2 is the
	    /// arrow that AdjustPanelHeight moves.
	    /// </summary>
	    [SerializeField]
	    private GameObject[] adjustableGameObjects;
	    [SerializeField]
	    private UIWidget tutorialPanel;
	    [SerializeField]
	    private UILabel[] tutorialTextWithImage;
	    /// <summary>
	    /// Index of the visible route slide. It starts at 0 and is kept between 0 and
	    /// panelsForRouteTutorial.Length - 1 only by disabling the prev and next buttons at the
	    /// ends.
	    /// </summary>
	    private int sliderCounter;
	    /// <summary>
	    /// It is private, not serialized and never assigned here, so it stays 0 and every fade is
	    /// given a zero duration.
	    /// </summary>
	    private float tweenerDuration;
	    private float tweenerValueMin;
	    private float tweenerValueMax = 1.0f;

	    private ContentType contextType;

	    private enum ContentType
	    {
	        text = 0,
	        textWithImage
	    }

	public void SetData(string buttonType)
	    {
	        // Fades every slide out first, so that only the slide faded in below ends up visible.
	        HiddenAllImagePanelsVisibility();
	        if (buttonType == "route")
	        {
	            contextType = ContentType.textWithImage;
	        }
	        else
	        {
	            contextType = ContentType.text;
	        }

	        if (contextType == ContentType.textWithImage)
	        {
        // Requires at least five labels in tutorialTextWithImage. Pages 3a and 3b fill the third
        // and fourth labels.
        tutorialTextWithImage[0].text = TermDefinition.Instance.InstantQuestTextForOnRouteButtonPage1;
        tutorialTextWithImage[1].text = TermDefinition.Instance.InstantQuestTextForOnRouteButtonPage2;
        tutorialTextWithImage[2].text = TermDefinition.Instance.InstantQuestTextForOnRouteButtonPage3a;
        tutorialTextWithImage[3].text = TermDefinition.Instance.InstantQuestTextForOnRouteButtonPage3b;
        tutorialTextWithImage[4].text = TermDefinition.Instance.InstantQuestTextForOnRouteButtonPage4;
	            // sliderCounter is 0 on a fresh panel, so the first slide is the one faded in.
	            GoToNextSlide(sliderCounter);
	        }

	        // ReSharper disable once ConvertIfToSwitch
	        if (contextType == ContentType.text)
	        {
	            // Any buttonType not listed in GetTutorialText leaves this text null.
	            tutorialText.text = GetTutorialText(buttonType);

	            AdjustPanelHeight(tutorialText.height);
	        }

	        // Closing Action
	        foreach (var button in closeButton)
	        {
	            button.SetOnClickDelegate(OnCloseButton);
	        }

	        prevButton.SetOnClickDelegate(OnPrevButton);
	        nextButton.SetOnClickDelegate(OnNextButton);

	        // Paging starts at slide 0, so prev starts off. Next is on only in image mode, where
	        // there are slides to page to.
	        prevButton.Button.isEnabled = false;

	        nextButton.Button.isEnabled = contextType == ContentType.textWithImage;
	    }

	    private string GetTutorialText(string buttonType)
	    {
	        switch (buttonType)
	        {
	            case "floor":
	                return TermDefinition.Instance.InstantQuestTextForOnFloorButton;
	            case "boost":
	                return TermDefinition.Instance.InstantQuestTextForOnBoostButton;
	            case "reward":
	                return TermDefinition.Instance.InstantQuestTextForOnRewardButton;
	            case "deck":
	                return TermDefinition.Instance.InstantQuestTextForOnDeckButton;
	            case "zoom":
	                return TermDefinition.Instance.InstantQuestTextForOnZoomButton;
	            case "search":
	                return TermDefinition.Instance.InstantQuestTextForOnSearchButton;
	            case "back":
	                return TermDefinition.Instance.InstantQuestTextForOnBackButton;
	            default:
	                return null;
	        }
	    }

	    /// <summary>
	    /// Sizes the frame around the text and centres it in a root 640 high. For textHeight 100,
	    /// arrow y = 162 - 100 = 62, frame = 255, background = 300, adjustedHeight = (640 - 300) *
	    /// 0.5 = 170, and panel y = 32 - 170 = -138.
	    /// </summary>
	    private void AdjustPanelHeight(int textHeight)
	    {
	        int PanelFrameOffset = 155;
	        int PanelFrameImageBgOffset = 45;
	        float panelRootHeight = 640f;

	        //adjust the position of the arrow.
	        Vector3 arrowPosition = adjustableGameObjects[2].transform.localPosition;
	        adjustableGameObjects[2].transform.localPosition = new Vector3(0.0f, 162f - textHeight, 0.0f);

	        UISprite panelFrameImgBg = adjustableGameObjects[0].GetComponent<UISprite>();
	        UISprite panelFrame = adjustableGameObjects[1].GetComponent<UISprite>();
	        panelFrame.height = textHeight + PanelFrameOffset;
	        panelFrameImgBg.height = panelFrame.height + PanelFrameImageBgOffset;

	        var adjustedHeight = (panelRootHeight - panelFrameImgBg.height) * 0.5f;
	        Vector3 movebackPosition = new Vector3(0.0f, 32f, 0.0f);

	        movebackPosition.y = movebackPosition.y - adjustedHeight;

	        tutorialPanel.gameObject.transform.localPosition = movebackPosition;
	    }

	    private void OnCloseButton(NGUIButton button)
	    {
	        // Accept destroys the panel and closes the dialog. Decline only closes the dialog and
	        // leaves the tutorial open.
	        GameModel.Current.ShowDialog(
	            TermDefinition.Instance.CloseTutorialPanelConfirmationDialogText,
	            new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Accept, (string x) =>
	            {
	                CloseTutorialPanel();
	                GameModel.Current.CloseDialog();
	            }),
	            new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Decline, (string x) =>
	            {
	                GameModel.Current.CloseDialog();
	            }),
	            CommonDialogWindow.DialogSize.Middle
	        );
	    }

	    private void OnPrevButton(NGUIButton button)
	    {
	        // Fades out the current slide before the index changes, then fades in the new slide at
	        // the end.
	        BackToPrevSlide(sliderCounter);

	        --sliderCounter;

	        // At slide 0 prev is disabled, and that is what stops the index from going negative.
	        // Moving back from the last slide re-enables next.
	        if (sliderCounter == 0)
	        {
	            button.Button.isEnabled = false;
	        }
	        else
	        {
	            button.Button.isEnabled = true;
	            nextButton.Button.isEnabled = true;
	        }

	        GoToNextSlide(sliderCounter);
	    }

	    private void OnNextButton(NGUIButton button)
	    {
	        BackToPrevSlide(sliderCounter);

	        ++sliderCounter;

	        // With five slides, reaching index 4 disables next. Any other index re-enables prev,
	        // which was off at slide 0.
	        if (sliderCounter == panelsForRouteTutorial.Length - 1)
	        {
	            button.Button.isEnabled = false;
	        }
	        else
	        {
	            button.Button.isEnabled = true;
	            prevButton.Button.isEnabled = true;
	        }

	        GoToNextSlide(sliderCounter);
	    }

	    private void HiddenAllImagePanelsVisibility()
	    {
	        // reset all tutorial slides visibility
	        foreach (var panel in panelsForRouteTutorial)
	        {
	            var tw = panel.GetComponent<TweenAlpha>();
	            tw.duration = tweenerDuration;
	            tw.from = tweenerValueMax;
	            tw.to = tweenerValueMin;
	            tw.ResetToBeginning();
	            tw.PlayForward();
	        }
	    }

	    /// <summary>
	    /// Fades the slide at index from tweenerValueMin to tweenerValueMax. BackToPrevSlide runs
	    /// the same tween the other way.
	    /// </summary>
	    private void GoToNextSlide(int index, float durationTime = 0.2f)
	    {
	        var twFrom = panelsForRouteTutorial[index].GetComponent<TweenAlpha>();
	        twFrom.duration = tweenerDuration;
	        twFrom.from = tweenerValueMin;
	        twFrom.to = tweenerValueMax;
	        twFrom.ResetToBeginning();
	        twFrom.PlayForward();
	    }

	    private void BackToPrevSlide(int index)
	    {
	        var twFrom = panelsForRouteTutorial[index].GetComponent<TweenAlpha>();
	        twFrom.duration = tweenerDuration;
	        twFrom.from = tweenerValueMax;
	        twFrom.to = tweenerValueMin;
	        twFrom.ResetToBeginning();
	        twFrom.PlayForward();
	    }

	    private void CloseTutorialPanel()
	    {
	        Destroy(gameObject);
	    }
}
