/*
 * Dialog for sending a join request. Open fills in the player's name, home castle name and the
 * population summed over all villages, pre-fills an editable greeting of up to 40 characters, and
 * stores a callback. The execute button passes the current text to that callback, and cancel
 * closes the dialog. Each text change resizes the input background and its collider.
 */
using UnityEngine;
using System;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class RecommendedAllianceJoinRequestDialogPanelView : NGUIBase
{
    [SerializeField] NGUIButton cancelButton = null;
    [SerializeField] NGUIButton excuteButton = null;

    [SerializeField] UILabel messageLabel = null;
    [SerializeField] UILabel nameLabel = null;
    [SerializeField] UILabel castleLabel = null;
    [SerializeField] UILabel populationLabel = null;
    [SerializeField] UILabel commentLabel = null;

    [SerializeField] UIInputOpensAtRelease input;
    [SerializeField] UISprite inputBg;

    // 決定時コールバック
    private Action<string> excuteButtonDelegate;

    void Start()
    {
        cancelButton.SetOnClickDelegate(OnCancelButton);
        cancelButton.Text = TermDefinition.Instance.Decline;

        excuteButton.SetOnClickDelegate(OnExcuteButton);
        excuteButton.Text = TermDefinition.Instance.Accept;
    }

    public void Open(string message, Action<string> excuteButtonDelegate)
    {
        NGUIRoot.Instance.RefreshEZGUIColliders();
        Utility.SetActiveSelf(gameObject, true);

        // Population is summed over every village in the list. For example, villages of 120 and 80
        // show "Population:200".
        int totalVillagePopulation = 0;
        foreach (Village village in GameModel.Current.WorldMap.Village.Villages.GetList<Village>())
        {
            totalVillagePopulation += village.Population;
        }
        populationLabel.text = TermDefinition.Instance.Population + ":" + totalVillagePopulation;
        nameLabel.text = TermDefinition.Instance.Name + ":" + GameModel.Current.User.SimpleUser.UserName;
        messageLabel.text = message;

        // The home base village is looked up by HomeBaseVillageId, and its name becomes the castle
        // line.
        var homeBaseVillage = GameModel.Current.WorldMap.Village.Villages.GetById(GameModel.Current.WorldMap.Village.HomeBaseVillageId);
        castleLabel.text = TermDefinition.Instance.Castle + ":" + homeBaseVillage.VillageName;

        commentLabel.text = TermDefinition.Instance.Greeting;

        input.value = TermDefinition.Instance.DefaultGreetingMessage;
        input.characterLimit = 40;
        input.onReturnKey = UIInput.OnReturnKey.Submit;
        this.excuteButtonDelegate = excuteButtonDelegate;
        // EventDelegate.Set replaces any existing onChange handlers, so opening the dialog again
        // doesn't register the handler twice.
        EventDelegate.Set(input.onChange, onChangeDelegate);
    }

    public void Close()
    {
        Utility.SetActive(gameObject, false);
        NGUIRoot.Instance.RefreshEZGUIColliders(false);
    }

    public void onChangeDelegate()
    {
       UpdateInputLabelBGSize();
    }

    private void OnCancelButton(NGUIButton button)
    {
        Close();
    }

    private void OnExcuteButton(NGUIButton button)
    {
        // The dialog doesn't close itself here; the callback receives the raw input text.
        excuteButtonDelegate(input.value);
    }

    // InputLabelBGサイズ更新
    private void UpdateInputLabelBGSize()
    {
        // The background height is the label height plus one font size. For example, a 48-pixel
        // label at fontSize 24 gives 72. The collider takes that height, and its center sits at 40
        // minus half the label height, e.g. 40 - 24 = 16.
        int lineHeight = input.label.fontSize;
        inputBg.height = input.label.height + lineHeight;

        BoxCollider boxCollider = input.GetComponent<BoxCollider>();
        boxCollider.size = new Vector3(boxCollider.size.x, inputBg.height, boxCollider.size.z);
        boxCollider.center = new Vector3(boxCollider.center.x, 40f - input.label.height / 2f, boxCollider.center.z);
    }
}
