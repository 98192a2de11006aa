/*
 * Shows the encountered NPC's name in one label: Begin blanks it, and SetData writes the encounter
 * term and the character name looked up by card number.
 */
using UnityEngine;
using EZGUI;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class EnemyDataView : MonoBehaviour
{
	[SerializeField] private SpriteText cardName;

	public void Begin()
	{
		if (cardName != null)
		{
			cardName.Text = string.Empty;
		}
	}

	public void SetData(int cardNumber)
	{
		var model = GameModel.Current.Master;
		NPCCardCharacterMaster cardMaster = model.GetNPCCardMaster(cardNumber);

		// An unknown card number leaves the label's previous text in place.
		if (cardMaster != null)
		{
			cardName.Text = TermDefinition.Instance.EncounterMonster + " : " + cardMaster.CharacterName;
		}
	}
}
