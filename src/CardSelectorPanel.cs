/*
 * Lays out card objects in a row inside an EZGUI panel and marks each slot as available or not by
 * moving one of five marker objects in depth. Create must run first, because it resets the slot
 * counter and item list and fetches the UIPanel that every other method uses. AddItem places each
 * card at the next slot. ChangeItem swaps one card and lays the row out again. RemoveAll clears
 * the cards but keeps the panel's other children.
 */
using UnityEngine;
using System.Collections.Generic;
using EZGUI;

public class CardSelectorPanel : MonoBehaviour
{
    public static int MaxItem = 5;

    [SerializeField]
    private float posisionX;   

    [SerializeField]
    private float itemSpacingX;

    [SerializeField]
    private GameObject unavailable1; 

    [SerializeField]
    private GameObject unavailable2; 

    [SerializeField]
    private GameObject unavailable3;

    [SerializeField]
    private GameObject unavailable4;

    [SerializeField]
    private GameObject unavailable5;

    /// <summary>
    /// Next free slot index for AddItem; Create and RemoveAll reset it to zero.
    /// </summary>
    private int childCount;
    private UIPanel panel;
    private List<CardSelectorItem> itemList;

    public float ItemSpacingX
    {
        get
        {
            return itemSpacingX;
        }
    }

    public UIPanel GetPanel()
    {
        return panel;
    }

    private class CardSelectorItem
    {        
        public GameObject Card { get; set; } 
        public bool IsAvailable { get; set; }

        public CardSelectorItem(GameObject card, bool isAvailable)
        {
            Card = card;
            IsAvailable = isAvailable;
        }
    }

    public void Create(int index)
    {
        childCount = 0;
        itemList = new List<CardSelectorItem>();

        panel = GetComponent<UIPanel>();
        panel.index = index;       
    }

   private void AddItemToPanel(int index, GameObject card)
   {
        card.transform.parent = transform;
        Vector3 pos = card.transform.localPosition; 
        // Slots are evenly spaced from posisionX, e.g. posisionX 10, spacing 2, index 3 gives x =
        // 16; z = -0.1 offsets the card slightly in depth.
        pos.x = posisionX + index * itemSpacingX;
        pos.y = 0;
        pos.z = -0.1f;
        card.transform.localPosition = pos;
      
        panel.AddChild(card);
   }

   private void updateAvailable(int index, bool isAvailable)
   {
        int unavailableZ = -5;
        int availableZ = 5;

        GameObject unavailable = null;
        // Only indexes 0 to 4 have a marker; any other index leaves it null and nothing moves.
        switch (index)
        {
            case 0: unavailable = unavailable1; break;
            case 1: unavailable = unavailable2; break;
            case 2: unavailable = unavailable3; break;
            case 3: unavailable = unavailable4; break;
            case 4: unavailable = unavailable5; break;
        }    

        if (unavailable != null)
        {
            Vector3 localPos = unavailable.transform.localPosition;
            // Keeps the marker's x and y and sets z to 5 when available or -5 when not.
            int z = isAvailable ? availableZ : unavailableZ;           
            unavailable.transform.localPosition = new Vector3(localPos.x, localPos.y, z);
        }
   }
   
    public void AddItem(GameObject card, bool isAvailable)
    {
        AddItemToPanel(childCount, card);      
        itemList.Add( new CardSelectorItem(card, isAvailable));
         // Uses childCount before the increment, so card, list entry and marker share one slot
         // index.
         updateAvailable(childCount, isAvailable);
        childCount++;
    }

    public void ChangeItem(int index, GameObject card)
    {
        // Every card is taken out of the panel first, so the row can be rebuilt from the list.
        for (int i=0; i < itemList.Count; i++)
        {
            GameObject lastChild = itemList[i].Card;
            if (lastChild != null)
            {
                panel.RemoveChild(lastChild);
            }
            else
            {
                Debug.Log("## ChangeItem Failed: itemList[i].Card.gameObject is null");
            }
        }
        if (itemList[index].Card == null)
        {
            Debug.Log("## ChangeItem Failed (itemList[index]: null)");
            // Returning here leaves all cards removed from the panel without re-adding them.
            return;
        }
        // The replaced card is destroyed unless it is tagged "Card".
        if( itemList[index].Card.tag != "Card" )
           Destroy(itemList[index].Card);
        itemList[index].Card = card;
        
        // j counts only non-null cards, so entries [A, null, C] place A at slot 0 and C at slot 1.
        int j=0;
        foreach (CardSelectorItem item in itemList)
        {
            if (item.Card == null)
            {
                continue;
            }
           
            AddItemToPanel(j, item.Card);           
            j++;
        }
        
    }

    public void RemoveAll()
    {
        List<Transform> unRemove = new List<Transform>();

        int i;
        Transform cur;
        for (i = 0; i < panel.transform.childCount; i++)
        {
            cur = panel.transform.GetChild(i);
            if (cur.GetComponent<CardThumbnailView>())
                panel.RemoveChild(cur.gameObject);
            else
                unRemove.Add(cur);
        }
        // Detaching every child and then reparenting the saved ones leaves only the non-thumbnail
        // children.
        panel.transform.DetachChildren();
        // itemList is cleared, so any later ChangeItem sees only the entries added after this.
        itemList.Clear();
        childCount = 0;
        foreach (Transform t in unRemove)
        {
            t.transform.parent = panel.transform;
        }
    }

    public void ButtonEnable(bool isEnable)
    {
        // Hides or shows the first UIButton found under each direct child of the panel.
        AutoSpriteControlBase _button;
        Transform t;
        for (int j = 0; j < panel.transform.childCount; j++)
        {
            t = panel.transform.GetChild(j);
            _button = t.GetComponentInChildren<UIButton>();
            if (_button != null)
            {
                _button.Hide(!isEnable);
            }
        }
    }

}
