/*
 * One login bonus day slot. Awake caches the sprite and the child count text. SetData picks the
 * atlas cell for the item's image type and writes its count, and the two state methods grey out or
 * enlarge the slot. SetData needs Awake to have run first.
 */
using UnityEngine;
using EZGUI;

public class LoginItemView : MonoBehaviour {
	private SimpleSprite sprite;
	private SpriteText countTxt;

	void Awake()
	{
		sprite = GetComponent<SimpleSprite>();
		countTxt = GetComponentInChildren<SpriteText>();
	}

	public void SetData(Solleren.TSS.RPC.LoginBonusItem bonus)
	{
		SetTexture(bonus.ImageId);
		countTxt.Text = bonus.ItemCount.ToString();
	}

	/// <summary>
	/// Scales the current size by 1.5, so repeat calls compound: a width of 100 becomes 150, then
	/// 225.
	/// </summary>
	public void DoubleSize()
	{
		sprite.SetSize(sprite.width * 1.5f, sprite.height * 1.5f);
	}

	public void AlreadyObtained()
	{
		sprite.SetColor(Color.grey);
	}

	/// <summary>
	/// An item without an image id takes the Unknown cell.
	/// </summary>
	void SetTexture(int? id)
	{
		SetTexture(id ?? (int)Solleren.TSS.RPC.LoginBonusItem.ImageType.Unknown);
	}

	/// <summary>
	/// Atlas cells lie on a 256-pixel grid, with x at 0, 256, 512 or 768 and y at 256 or 512. An id
	/// matching none of the cases leaves the sprite's current cell unchanged.
	/// </summary>
	void SetTexture(int id)
	{
		switch((Solleren.TSS.RPC.LoginBonusItem.ImageType)id)
		{
		case Solleren.TSS.RPC.LoginBonusItem.ImageType.Unknown:
			sprite.SetLowerLeftPixel(0 , 256);
			break;

		case Solleren.TSS.RPC.LoginBonusItem.ImageType.Gold:
			sprite.SetLowerLeftPixel(256, 256);
			break;

		case Solleren.TSS.RPC.LoginBonusItem.ImageType.Mana:
			sprite.SetLowerLeftPixel(512, 256);
			break;

		case Solleren.TSS.RPC.LoginBonusItem.ImageType.Crystal:
			sprite.SetLowerLeftPixel(768, 256);
			break;

		case Solleren.TSS.RPC.LoginBonusItem.ImageType.GachaTicket:
			sprite.SetLowerLeftPixel(0 , 512);
			break;

		case Solleren.TSS.RPC.LoginBonusItem.ImageType.FP:
			sprite.SetLowerLeftPixel(256 , 512);
			break;

		case Solleren.TSS.RPC.LoginBonusItem.ImageType.PP:
			sprite.SetLowerLeftPixel(512 , 512);
			break;

		case Solleren.TSS.RPC.LoginBonusItem.ImageType.Medal:
			sprite.SetLowerLeftPixel(768 , 512);
			break;

		}
	}
}
