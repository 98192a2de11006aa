/*
 * Fills a before-and-after comparison of resource production, each side with a caption and three
 * counts. Gold and mana get an "/h" suffix and crystal gets "/d", so a beforeMoney of 120 shows as
 * "120/h".
 */
using UnityEngine;
using EZGUI;
using Solleren.TSS.Constant;

public class LevelupConfirmView : MonoBehaviour
{
	[SerializeField] private SpriteText _header;
	[SerializeField] private SpriteText _beforeText;
	[SerializeField] private ResourceCountView _beforeMoney;
	[SerializeField] private ResourceCountView _beforeMana;
	[SerializeField] private ResourceCountView _beforeCrystal;

	[SerializeField] private SpriteText _afterText;
	[SerializeField] private ResourceCountView _afterMoney;
	[SerializeField] private ResourceCountView _afterMana;
	[SerializeField] private ResourceCountView _afterCrystal;

	public void Initialize(int beforeMoney, int beforeMana, int beforeCrystal, int afterMoney, int afterMana, int afterCrystal)
	{
		// The header starts with a line break and a color tag ahead of the term text, the same tag
		// the other map panels use on their text.
		_header.Text = "\n[#24162A]" + TermDefinition.Instance.ProductionResourceNum;

		_beforeText.Text = TermDefinition.Instance.CurrentProduction;
		_beforeMoney.SetData(ResourceCountView.ImageType.Gold, beforeMoney + "/h");
		_beforeMana.SetData(ResourceCountView.ImageType.Mana, beforeMana + "/h");
		_beforeCrystal.SetData(ResourceCountView.ImageType.Crystal, beforeCrystal + "/d");
		
		_afterText.Text = TermDefinition.Instance.NextProduction;
		_afterMoney.SetData(ResourceCountView.ImageType.Gold, afterMoney + "/h");
		_afterMana.SetData(ResourceCountView.ImageType.Mana, afterMana + "/h");
		_afterCrystal.SetData(ResourceCountView.ImageType.Crystal, afterCrystal + "/d");
	}
}
