/*
 * Builds a fixed grid of ten material-card rows under this object and fills the first rows from
 * either a list of card masters or a list of card ids resolved through the card model. Each
 * SetData call destroys the previous rows and instantiates fresh ones, so calls can repeat without
 * stacking objects, and rows beyond the data stay blank from their Reset.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;

public class CardColumnContainer : MonoBehaviour
{
		[SerializeField]
		private EZGUI.SpriteText cardsHeader;

		[SerializeField]
		private GameObject cardDetailPrefab;

		/// <summary>
		/// Rows created by the latest CreateCardPrefab, in fill order; null until the first
		/// SetData.
		/// </summary>
		List<GameObject> cardObjectList;

		/// <summary>
		/// 素材カードオブジェクトを削除する
		/// </summary>
		void DestroyCardPrefab ()
		{
				if (cardObjectList != null) {
						foreach (GameObject go in cardObjectList) {
								Destroy (go);
						}
				}
		}

		/// <summary>
		/// 素材カードオブジェクトを生成する
		/// </summary>
		void CreateCardPrefab ()
		{
				// Rows 0–4 sit at x -73 and rows 5–9 at x 73, and each stack steps y down by 16:
				// 31.5, 15.5, -0.5, -16.5, -32.5.
				float x = -73f;
				float y = 31.5f;

				DestroyCardPrefab ();
				cardObjectList = new List<GameObject> ();
				for (int i = 0; i < 10; i++) {
						if (i == 5) {
								//一行に素材カードは5枚まで
								x += 146f;
								y = 31.5f;
						}
						GameObject cardDetailObj = Instantiate (cardDetailPrefab) as GameObject;
						cardDetailObj.transform.parent = this.gameObject.transform;
						cardDetailObj.transform.localPosition = new Vector3 (x, y, -0.3f);
						cardObjectList.Add (cardDetailObj);
						cardDetailObj.GetComponent<CardColumnDetail> ().Reset ();
						y -= 16f;
				}
		}

		/// <summary>
		/// コラムのデータをセットする
		/// </summary>
		public void SetData (List<CardCharacterMaster> materialCard, string cardsHeaderText)
		{
				cardsHeader.Text = cardsHeaderText;

				CreateCardPrefab ();
				// Only ten rows exist, so the list must hold at most ten cards.
				for (int i = 0; i < materialCard.Count; i++) {
						CardColumnDetail cardcolumn = cardObjectList [i].GetComponent<CardColumnDetail> ();
						cardcolumn.SetData (materialCard [i].CharacterName, materialCard [i].RarityDisplay, materialCard [i].IsHighRarity);
				}
		}
		public void SetData (CardModelBase cardModel, IEnumerable<int> materialCardIds, string cardsHeaderText)
		{
				cardsHeader.Text = cardsHeaderText;

				CreateCardPrefab ();
				for (int i = 0; i < materialCardIds.Count(); i++) {
						CardColumnDetail cardcolumn = cardObjectList [i].GetComponent<CardColumnDetail> ();
						var n = materialCardIds.ElementAt (i);
						var masterPair = cardModel.Cards.GetCardAndMaster (n);
						cardcolumn.SetData (masterPair.Master.CharacterName, masterPair.Master.RarityDisplay, masterPair.Master.IsHighRarity);
				}
		}
}
