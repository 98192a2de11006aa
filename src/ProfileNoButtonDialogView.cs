/*
 * Shows a one-button profile dialog. ShowDialog instantiates the prefab, sets its text and close
 * callback, and refreshes colliders. Clicking close destroys the dialog and then runs the stored
 * callback through TryInvoke.
 */
using System;
using Solleren.Extensions;
using UnityEngine;

public class ProfileNoButtonDialogView : NGUIBase
{
	[SerializeField]
	private NGUIButton closeButton;

	[SerializeField]
	private UILabel dialogText;

	private Action onCloseAction;

	private void Start()
	{
		// The click handler is wired in Start rather than in Initialize, so it is attached only
		// once Unity has run Start on the new instance.
		closeButton.SetOnClickDelegate(OnClickClose);
	}

	public static ProfileNoButtonDialogView ShowDialog(string text, Action onCloseAction)
	{
		ProfileNoButtonDialogView profileNoButtonDialogView = NGUIRoot.InstantiateGetComponent<ProfileNoButtonDialogView>("NGUI/Profile/ProfileNoButtonDialog");
		profileNoButtonDialogView.Initialize(text, onCloseAction);
		NGUIRoot.Instance.RefreshEZGUIColliders(true);
		return profileNoButtonDialogView;
	}

	public void Initialize(string text, Action onCloseAction)
	{
		this.onCloseAction = onCloseAction;
		dialogText.text = text;
	}

	private void OnClickClose(NGUIButton button)
	{
		// Unity defers Destroy to the end of the frame, so the callback on the next line still
		// runs while this object exists.
		UnityEngine.Object.Destroy(base.gameObject);
		onCloseAction.TryInvoke();
	}
}
