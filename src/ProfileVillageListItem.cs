/*
 * One row of the alliance village list. SetData shows the village name with its coordinates, keeps
 * the info for the move button and enlarges the row collider. SetNoVillage instead shows the
 * no-village term and hides the button.
 */
using Solleren.TSS.RPC;
using UnityEngine;

public class ProfileVillageListItem : NGUIBase
{
	[SerializeField]
	private UILabel villageNameLabel;

	[SerializeField]
	private NGUIButton moveButton;

	[SerializeField]
	private BoxCollider listCollider;

	private ProfileVillageInfo villageInfo;

	private IProfileViewEvent eventInterface;

	public void SetNoVillage()
	{
		villageNameLabel.text = TermDefinition.Instance.HaveNoVillage;
		Utility.SetActiveRecursively(moveButton.gameObject, false);
	}

	public void SetData(float padding, ProfileVillageInfo info, IProfileViewEvent eventInterface)
	{
		villageInfo = info;
		this.eventInterface = eventInterface;
		villageNameLabel.text = Utility.GetCoordinateString(info.VillageName, info.VillageX, info.VillageY);
		moveButton.SetOnClickDelegate(OnMoveButtonClick);
		Vector3 size = listCollider.size;
		// Padding is added above and below, so a table padding of 4 grows the collider height by
		// 8.
		size.y += padding * 2f;
		listCollider.size = size;
	}

	private void OnMoveButtonClick(NGUIButton button)
	{
		eventInterface.OnMoveAllianceVillageInfo(villageInfo.VillageId, villageInfo.VillageX, villageInfo.VillageY);
	}
}
