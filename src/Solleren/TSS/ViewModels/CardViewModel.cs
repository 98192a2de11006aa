/*
 * Holds one card model and the deck type it was built for, along with settable flags that decide
 * what a card view shows. CardModel and DeckType are fixed at construction, while the other
 * properties can change later.
 */
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

namespace Solleren.TSS.ViewModels
{
    public class CardViewModel
    {
        public CardViewModel(CardModelBase cardModel, DeckView.DeckType deckType)
        {
            CardModel = cardModel;
            // All four display flags start true. IsDeckSet stays false and Card stays null until a
            // caller assigns them.
            IsIncludeBonusStatus = true;
            IsShowTroopCount = true;
            ReflectsHPStatus = true;
            ReflectsMoraleStatus = true;
            DeckType = deckType;
        }

        public CardCharacter Card
        {
            get;
            set;
        }

        public bool IsDeckSet
        {
            get;
            set;
        }

        public bool IsIncludeBonusStatus
        {
            get;
            set;
        }

        public bool IsShowTroopCount
        {
            get;
            set;
        }

        public bool ReflectsHPStatus
        {
            get;
            set;
        }

        public bool ReflectsMoraleStatus
        {
            get;
            set;
        }

        public CardModelBase CardModel
        {
            get;
            private set;
        }

        public DeckView.DeckType DeckType
        {
            get;
            private set;
        }
   }
}
