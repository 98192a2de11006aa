/*
 * Shows one label/value row whose text, colour and value alignment depend on a display mode. The
 * public overloads all funnel into SetDataInternal. Reset clears the texts and right-aligns the
 * value, and it runs on every enable, so data must be set after the row is active.
 */
using UnityEngine;

public class CardColumnDetail : MonoBehaviour
{
		[SerializeField]
		private EZGUI.SpriteText cardName;

		[SerializeField]
		private EZGUI.SpriteText cardValue;

		[SerializeField]
		private EZGUI.SpriteText units;

		/// <summary>
		/// 素材カードの細部データをセットする
		/// </summary>
		public void SetData (string name, string cardRarity, bool isHighRarity)
		{
				// Defaults to rarity mode, which centres the value.
				SetDataInternal (name, cardRarity, isHighRarity, SetState.Rarity);
		}

		public void SetData (string name, string cardRarity, bool isHighRarity, SetState state)
		{
				SetDataInternal (name, cardRarity, isHighRarity, state);
		}

		public void SetData (string name, bool isColoredText, SetState state)
		{
				// The value gets no text, only the colour tag.
				SetDataInternal (name, string.Empty, isColoredText, state);
		}

		void SetDataInternal (string name, string value, bool isColoredText, SetState state)
		{
				// The same tag prefixes the name, value and units, so the whole row shares one
				// colour.
				string color = isColoredText ? "[#FF3C3C]" : "[#FFFFFF]";
				this.cardName.Text = color + name;
				this.cardValue.Text = color + value;

				switch (state) {
				case SetState.Rarity:
						this.cardValue.Anchor = EZGUI.SpriteText.Anchor_Pos.Middle_Center;
						break;
				// Troops leaves the anchor as Reset left it, right-aligned; units is optional and
				// is skipped when unassigned.
				case SetState.Troops:
						if (units) {
								units.Text = color + TermDefinition.Instance.CardTroopCount;
						}
						break;
				case SetState.Skill:
						this.cardValue.Anchor = EZGUI.SpriteText.Anchor_Pos.Middle_Center;
						if (units) {
								units.Text = color + TermDefinition.Instance.Tu;
						}
						break;
				case SetState.Count:
						this.cardValue.Anchor = EZGUI.SpriteText.Anchor_Pos.Middle_Right;
						var sliceSprite = this.GetComponentInChildren<EZGUI.UISlicedSprite> ();
						Vector3 pos = cardValue.transform.localPosition;
						// Pins the value's position 5 units inside the right edge of the child
						// sliced sprite; e.g. width 140 gives x 65.
						pos.x = (sliceSprite.width / 2) - 5.0f;
						cardValue.transform.localPosition = pos;
						break;
				case SetState.DestructiveSkill:
				case SetState.ArouseEnchantedSkill:
						this.cardValue.Anchor = EZGUI.SpriteText.Anchor_Pos.Middle_Center;
						break;
				}
		}

		void OnEnable ()
		{
				Reset ();
		}

		public void Reset ()
		{
				cardValue.Anchor = EZGUI.SpriteText.Anchor_Pos.Middle_Right;
				cardName.Text = string.Empty;
				cardValue.Text = string.Empty;
				if (units) {
						units.Text = string.Empty;
				}
		}

		public enum SetState
		{
				Rarity,
				Troops,
				Skill,
				Count,
				DestructiveSkill,
				ArouseEnchantedSkill,
		}
}
