/*
 * Shows one recommended game world. Start fills the fixed captions and hooks both buttons.
 * SetRecommendedWorld fills the world's own labels and keeps the world. A register tap hands that
 * kept world to the game model and then switches to the user registration scene, while closing
 * only deactivates the panel's object tree.
 */
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using EZGUI;
using UnityEngine;

public class RecommendedWorldView : MonoBehaviour
{
    [SerializeField]
    private UIButton registerButton;

    [SerializeField]
    private UIButton closeButton;

    [SerializeField]
    private SpriteText worldNameLabel;

    [SerializeField]
    private SpriteText worldName;

    [SerializeField]
    private SpriteText worldDateLabel;

    [SerializeField]
    private SpriteText worldDate;

    [SerializeField]
    private SpriteText worldDescription;

    /// <summary>
    /// Set only by SetRecommendedWorld; a register tap before that call passes null to SetWorld.
    /// </summary>
    private GameWorld recommendedGameWorld;

    private void Start()
    {
        this.worldNameLabel.Text = TermDefinition.Instance.WorldName;
        this.worldDateLabel.Text = TermDefinition.Instance.WorldPeriod;
        closeButton.Text = TermDefinition.Instance.CloseRecommendedWorld;
        closeButton.SetInputDelegate(this.OnCloseButton);
        registerButton.SetInputDelegate(this.OnRegisterButton);
    }

    public void SetRecommendedWorld(GameWorld world)
    {
        this.recommendedGameWorld = world;
        this.worldName.Text = world.WorldName;
        this.worldDate.Text = world.WorldPeriod;
        this.worldDescription.Text = world.WorldComment;
    }

    private void OnRegisterButton(ref POINTER_INFO ptr)
    {
        // Only taps act; any other pointer event on either button is ignored.
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            GameModel.Current.SetWorld(recommendedGameWorld);
            GameModel.Current.SceneChanger.Change("UserRegistration");
        }
    }

    private void OnCloseButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // The object is deactivated rather than destroyed, so a later SetRecommendedWorld can
            // reuse it.
            Utility.SetActiveRecursively(this.gameObject, false);
        }
    }
}
