/*
 * Shows a card name and its troop count followed by the troop-count unit term; Reset blanks both
 * labels.
 */
using UnityEngine;

public class CardTroopsColumn : MonoBehaviour
{
		[SerializeField]
		private EZGUI.SpriteText cardName;

		[SerializeField]
		private EZGUI.SpriteText troops;

		void Start ()
		{
		}

		public void SetData (string name, int troopsNum)
		{
				Debug.Log ("Carddddd" + name);
				this.cardName.Text = name;
				this.troops.Text = troopsNum.ToString () + TermDefinition.Instance.CardTroopCount;
		}

		public void Reset ()
		{
				cardName.Text = string.Empty;
				troops.Text = string.Empty;
		}
}
