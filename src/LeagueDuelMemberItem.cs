/*
 * Row view for one league duel team member. UpdateTeamMember fills in the name, rank and combat
 * power and starts an asynchronous thumbnail load for each card. FinishedMatch disables input and
 * shows a mask over the row. SetParams registers the row for order change with dragging off.
 */
using UnityEngine;
using System.Collections.Generic;
using EZGUI;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;

public class LeagueDuelMemberItem : OrderChangeItemView
{
    [SerializeField]
    protected SpriteText memberName;

    [SerializeField]
    protected SpriteText memberDuelRank;

    [SerializeField]
    protected SpriteText memberCombatPower;

    [SerializeField]
    private GameObject leaderIcon;

    [SerializeField]
    protected List< SimpleSprite > cards;

    [SerializeField]
    private UISlicedSprite finishedMatchMask;

    /// <summary>
    /// Loaded on the first thumbnail request and then shared by every card in this row.
    /// </summary>
    protected Material cardThumbMaterial;

    public SpriteText MemberName
    {
        get
        {
            return this.memberName;
        }
    }

    public SpriteText MemberDuelRank
    {
        get
        {
            return this.memberDuelRank;
        }
    }

    public List< SimpleSprite > MemberCards
    {
        get
        {
            return this.cards;
        }
    }

    /// <summary>
    /// Only hides the finished mask; labels and card images keep whatever they showed before.
    /// </summary>
    public void Initialize()
    {
        if( this.finishedMatchMask != null )
        {
            Utility.SetActive( this.finishedMatchMask.gameObject, false );
        }
    }

	public void SetParams( int index )
	{
		SetOrderChangeParams( index, null, null, null );
		EnabledDrag = false;
	}

    public void FinishedMatch()
    {
        // 終了したらドラッグやタップを無視する
        BoxCollider col = this.gameObject.GetComponent< BoxCollider >();
        // The collider is optional here; without one, only the mask is shown.
        if( col != null )
            col.enabled = false;

        if( this.finishedMatchMask != null )
        {
            Utility.SetActive( this.finishedMatchMask.gameObject, true );
        }
    }

    public void UpdateTeamMember( TeamMember memberData )
    {
        this.memberName.Text = memberData.Name;
        // A null DuelRanking puts "-" into the DuelRankOrder format; a rank of 3 puts "3" there
        // instead.
        this.memberDuelRank.Text = string.Format( 
            TermDefinition.Instance.DuelRankOrder, 
            memberData.DuelRanking.HasValue ? memberData.DuelRanking.Value.ToString() : "-" );
        this.memberCombatPower.Text = memberData.CombatPower.ToString();

        // Cards are matched by their position in CardNumbers, so the serialized cards list needs
        // at least as many entries; any extra sprites are left untouched.
        for (int i = 0; i < memberData.CardNumbers.Count; ++i) {
		    SimpleSprite card = this.cards[i];
		    int number = memberData.CardNumbers[i];
		    SetCardThumbnail(card, number);
		}
    }

	private void SetCardThumbnail (SimpleSprite card, int number)
	{
		if (this.cardThumbMaterial == null)
		{
			this.cardThumbMaterial = Resources.Load("Card/Materials/CardThumbnail") as Material;
		}
		CardCharacterMaster cardMaster = GameModel.Current.Master.GetCardMaster(number);
		CardThumbnailIndex thumbIndex = new CardThumbnailIndex(cardMaster.CharacterId);
		
		PackedSprite loadingIcon = card.GetComponentInChildren<PackedSprite>();
		// The loading icon shows until the texture callback runs, and it stays visible if the
		// callback's check fails.
		loadingIcon.Hide(false);
		GameModel.Current.AssetLoader.GetCardThumbnail(thumbIndex.Number,
		                                               (tex) =>
		                                               {
		                                               	// Unity's overloaded equality makes a destroyed
		                                               	// component compare equal to null, so a callback
		                                               	// that arrives after this row was destroyed does
		                                               	// nothing.
		                                               	if (this != null && cardMaster.CharacterId == thumbIndex.CharecterId) {
			                                               	card.GetComponent<Renderer>().material = this.cardThumbMaterial;
			                                               	card.GetComponent<Renderer>().material.mainTexture = tex;
		                                               		card.SetUVs(new Rect(thumbIndex.U, thumbIndex.V, thumbIndex.Width, thumbIndex.Height));
		                                               		loadingIcon.Hide(true);
		                                               	}
		                                               });
	}

    public void SetLeaderIcon(bool isLeader)
    {
        Utility.SetActiveSelf(this.leaderIcon, isLeader);
    }
}
