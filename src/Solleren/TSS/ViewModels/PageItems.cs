/*
 * Shows one page of a shared card list as a window that starts at index _top and holds at most
 * _cardsPerPage items. It keeps a reference to the list rather than a copy.
 */
using System.Collections.Generic;
using System.Linq;
using Enumerable = System.Linq.Enumerable;

namespace Solleren.TSS.ViewModels
{
    public class PageItems
    {
        internal PageItems(IList<CardViewModel> cards, int top, int cardsPerPage)
        {
            _cards = cards;
            _top = top;
            _cardsPerPage = cardsPerPage;
        }

        public CardViewModel this[int i]
        {
            // Indexes are relative to the page, so with _top 20, i = 3 reads _cards[23].
            get { return _cards[_top + i]; }
        }

        public int Count
        {
            get
            {
                // With 25 cards, top 20 and 10 per page, rem is 5 and Count is 5. With top 30, rem
                // is negative and Count is 0.
                int rem = _cards.Count - _top;

                if (rem < 0)
                    return 0;

                if (rem > _cardsPerPage)
                    return _cardsPerPage;

                return rem;
            }
        }

        public IEnumerable<CardViewModel> AsEnumerable()
        {
            return Enumerable.Take(Enumerable.Skip(_cards, _top), _cardsPerPage);
        }

        private int _top;
        private IList<CardViewModel> _cards;
        private int _cardsPerPage;
    }
}
