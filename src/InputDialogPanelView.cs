using System;
using UnityEngine;

/// <summary>
/// NGUI dialog with one text input, used to edit the profile name, the profile comment and the
/// alliance comment; OK hands the text to the caller, which closes the dialog when it is done.
/// </summary>
public class InputDialogPanelView : NGUIBase
{
	/// <summary>
	/// What the dialog edits; it chooses the guide text and the input's limits.
	/// </summary>
	public enum Style
	{
		ProfileName,
		ProfileComment,
		AllianceComment,
	}

	/// <summary>
	/// Same limit as the user search field, which searches these names.
	/// </summary>
	private const int maxProfileNameCharLimit = 12;

	[SerializeField]
	private UILabel descriptionLabel;
	[SerializeField]
	private UIInput input;
	[SerializeField]
	private NGUIButton okButton;
	[SerializeField]
	private NGUIButton cancelButton;

	private Action<string> onAccept;

	public void Open(Style style, string text, Action<string> onAccept)
	{
		this.onAccept = onAccept;
		switch (style)
		{
			case Style.ProfileName:
				descriptionLabel.text = TermDefinition.Instance.ProfileInputDialogTextForChangeName;
				input.characterLimit = maxProfileNameCharLimit;
				input.onReturnKey = UIInput.OnReturnKey.Submit;
				break;
			case Style.ProfileComment:
				descriptionLabel.text = TermDefinition.Instance.ProfileInputDialogTextForComment;
				input.characterLimit = 0;
				input.onReturnKey = UIInput.OnReturnKey.NewLine;
				break;
			case Style.AllianceComment:
				descriptionLabel.text = TermDefinition.Instance.RecommendedAllianceComment;
				input.characterLimit = 0;
				input.onReturnKey = UIInput.OnReturnKey.NewLine;
				break;
		}
		input.value = text ?? string.Empty;
		okButton.Text = TermDefinition.Instance.Accept;
		okButton.SetOnClickDelegate(OnOkButton);
		cancelButton.Text = TermDefinition.Instance.Decline;
		cancelButton.SetOnClickDelegate(OnCancelButton);
		// EZ GUI colliders are turned off while the NGUI dialog is in front.
		NGUIRoot.Instance.RefreshEZGUIColliders(true);
		Utility.SetActiveSelf(gameObject, true);
	}

	public void Close()
	{
		Utility.SetActiveSelf(gameObject, false);
		NGUIRoot.Instance.RefreshEZGUIColliders(false);
	}

	private void OnOkButton(NGUIButton button)
	{
		if (onAccept != null)
		{
			onAccept(input.value);
		}
	}

	private void OnCancelButton(NGUIButton button)
	{
		Close();
	}
}
