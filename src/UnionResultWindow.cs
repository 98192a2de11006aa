using System.Collections.Generic;
using System.Linq;
using EZGUI;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;

/// <summary>
/// ユニオンシーン_結果ウィンドウ
/// Shows what a union did: the card's combat power before and after, the materials used and the
/// result message. The close button dismisses the window's panel.
/// </summary>
public class UnionResultWindow : MonoBehaviour
{
	[SerializeField]
	private SpriteText titleText = null;

	[SerializeField]
	private SpriteText helpText = null;

	[SerializeField]
	private SpriteText cardNameText = null;

	[SerializeField]
	private SpriteText combatPowerText = null;

	[SerializeField]
	private SpriteText materialsText = null;

	[SerializeField]
	private SpriteText resultText = null;

	[SerializeField]
	private UIButton closeButton = null;

	/// <summary>
	/// 結果表示
	/// </summary>
	/// <param name="beforeCard">ユニオン前のカード</param>
	/// <param name="helpMessage">案内文</param>
	/// <param name="materialCards">素材カード</param>
	/// <param name="afterCard">ユニオン後のカード</param>
	/// <param name="resultMessage">結果文</param>
	public void ShowDialog(CardCharacter beforeCard, string helpMessage, List<CardCharacterMaster> materialCards, CardCharacter afterCard, string resultMessage)
	{
		this.titleText.Text = TermDefinition.Instance.Union;
		this.helpText.Text = helpMessage;

		var master = GameModel.Current.Master.GetCardMaster(afterCard.CardNumber);
		this.cardNameText.Text = master != null ? master.CharacterName : string.Empty;
		int before = beforeCard != null ? beforeCard.BaseCombatPower : afterCard.BaseCombatPower;
		this.combatPowerText.Text = string.Format("{0}{1} → {2}", TermDefinition.Instance.CombatPower, before, afterCard.BaseCombatPower);

		// One material name a line.
		this.materialsText.Text = materialCards == null
			? string.Empty
			: string.Join("\n", materialCards.Where(m => m != null).Select(m => m.CharacterName).ToArray());
		this.resultText.Text = resultMessage;

		this.closeButton.Text = TermDefinition.Instance.Close;
		this.closeButton.SetInputDelegate(this.OnCloseButton);
	}

	private void OnCloseButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			var panel = GetComponent<UIBistateInteractivePanel>();
			if (panel != null)
			{
				panel.Dismiss();
			}
			else
			{
				Utility.SetActiveSelf(base.gameObject, false);
			}
		}
	}
}
