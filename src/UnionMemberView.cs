/*
 * Adds an alliance post to a chat member list item, showing it as both a label and an icon. A null
 * post clears the label, and an unmatched post leaves the icon as it was and logs a message.
 */
using UnityEngine;
using Solleren.TSS.RPC;

public class UnionMemberView : ChatMemberListItemView
{
    [SerializeField]
    private UILabel alliancePostLabel;

    [SerializeField]
    private UISprite alliancePostIcon;

    public void SetAlliancePostLabel ( AlliancePost? alliancePost )
    {
        // Same as HasValue; a null post empties the label.
        if ( alliancePost.HasValue != false )
        {
            this.alliancePostLabel.text = Utility.GetAlliancePostLabelText ( alliancePost.Value );
        }
        else
        {
            this.alliancePostLabel.text = string.Empty;

        }
    }
    public void SetAlliancePostIcon ( AlliancePost? userPost )
    {
        if ( userPost.HasValue != false )
        {
            switch ( userPost.Value )
            {
            // Only None changes the icon's active state; the other cases change just the sprite
            // name.
            case AlliancePost.None:
                Utility.SetActiveSelf ( this.alliancePostIcon.gameObject, false );
                return;
            case AlliancePost.Leader:
                this.alliancePostIcon.spriteName = "OwnerIcon";
                return;
            case AlliancePost.SubLeader:
                this.alliancePostIcon.spriteName = "SubOwnerIcon";
                return;
            case AlliancePost.Strategist:
                this.alliancePostIcon.spriteName = "OfficerIcon";
                return;
            case AlliancePost.Diplomat:
                this.alliancePostIcon.spriteName = "DiplomatIcon";
                return;
            }
        }
        // Reached for a null post or any post not listed above, and the icon is left unchanged.
        Debug.Log ( "SetAlliancePostIcon not Found" );
    }
}
