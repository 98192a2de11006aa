/*
 * Looks up a card's master data by its number and shows the character name with a color tag
 * prefixed. It also shows the rarity icon, whose UVs are picked by indexing a table with the
 * rarity's index.
 */
using Solleren.Extensions;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using UnityEngine;

public class DisplayCardNamePrefab : MonoBehaviour
{
    [SerializeField]
    private EZGUI.SimpleSprite rarityRank = null;

    [SerializeField]
    private EZGUI.SpriteText cardName = null;

    public void SetData(int cardNumber)
    {
        var cardMaster = GameModel.Current.Master.GetCardMaster(cardNumber);
        this.cardName.Text = "[#24162A]" + cardMaster.CharacterName;
        this.rarityRank.SetUVs(Constants.RarityIconUVs[cardMaster.Rarity.Index()]);
    }
}
