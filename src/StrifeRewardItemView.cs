/*
 * Shows one reward row: a heading, the item description and count, and an icon fetched
 * asynchronously through the asset loader. SetData fills the texts. It then takes either a cell
 * from a numbered present-item texture sheet or a card thumbnail found through the card master,
 * and shows a loading spinner until the loader's callback applies the texture and UVs. isLoading
 * is shared between SetData, the callbacks and OnEnable, so a spinner skipped while the object was
 * inactive is restored when it is enabled again.
 */
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using EZGUI;
using System.Collections;
using UnityEngine;

public class StrifeRewardItemView : MonoBehaviour
{
  [SerializeField]
  private SpriteText rewardName;
  [SerializeField]
  private SpriteText itemName;
  [SerializeField]
  private SpriteText itemCount;
  [SerializeField]
  private SimpleSprite rewardIconSprite;
  [SerializeField]
  private PackedSprite loadingIcon;
  private RewardItem rewardItem = (RewardItem)null;
  private bool isLoading = false;

  private void OnEnable()
  {
    this.StartCoroutine(this.OnFixedEnable());
  }

  private IEnumerator OnFixedEnable()
  {
    // Waits until the end of the frame before touching the spinner, then makes it match isLoading,
    // because StartLoadIcon and StopLoadIcon do nothing while the object is inactive in the
    // hierarchy.
    yield return (object) new WaitForEndOfFrame();
    if ((UnityEngine.Object) this.loadingIcon != (UnityEngine.Object) null)
    {
      Utility.SetActive(this.loadingIcon.gameObject, this.isLoading);
      if (this.isLoading)
        this.StartLoadIcon();
      else
        this.StopLoadIcon();
    }
  }

  public void SetData(RewardItem rewardItem, string rewardName)
  {
    this.rewardItem = rewardItem;
    this.rewardName.Text = rewardName;
    // A null reward shows the no-reward term with an empty count and returns before any spinner or
    // icon load, leaving the icon sprite as it was.
    if (rewardItem == null)
    {
      this.itemName.Text = TermDefinition.Instance.WarNoReward;
      this.itemCount.Text = string.Empty;
      return;
    }
    else
    {
      this.itemName.Text = rewardItem.GetRewardTypesDescription();
      this.itemCount.Text = string.Format("{0} {1}", (object) TermDefinition.Instance.Cross, (object) rewardItem.Count);
    }
    this.isLoading = true;
    this.StartLoadIcon();
    if (this.rewardItem.ImageId != null)
    {
      // int.Parse throws on a non-numeric id. Each sheet holds thirty images, so id 47 gives sheet
      // 1 and cell 17.
      int result = int.Parse(rewardItem.ImageId);
      int imagesCount = result / 30;
      int imageRectIndex = result % 30;
      GameModel.Current.AssetLoader.GetPresentItemTexture(imagesCount, (System.Action<Texture>) (tex =>
      {
        // The callback can arrive after this view has been destroyed, and Unity's null comparison
        // then drops it.
        if (!((UnityEngine.Object) this != (UnityEngine.Object) null))
          return;
        this.StopLoadIcon();
        this.isLoading = false;
        Texture2D texture2D = tex as Texture2D;
        this.rewardIconSprite.SetMaterial(new Material(Shader.Find("Unlit/Transparent")));
        this.rewardIconSprite.SetTexture(texture2D);
        this.rewardIconSprite.SetUVs(this.GetImageRect(imageRectIndex));
      }));
    }
    else
    {
      int? cardNumber = this.rewardItem.CardNumber;
      if (!cardNumber.HasValue)
        return;
      CardCharacterMaster cardMaster = GameModel.Current.Master.GetCardMaster(this.rewardItem.CardNumber.Value);
      if (cardMaster == null)
        return;
      CardThumbnailIndex cardThumbnailIndex = new CardThumbnailIndex(cardMaster.CharacterId);
      GameModel.Current.AssetLoader.GetCardThumbnail(cardThumbnailIndex.Number, (System.Action<Texture>) (tex =>
      {
        if (!((UnityEngine.Object) this != (UnityEngine.Object) null))
          return;
        this.StopLoadIcon();
        this.isLoading = false;
        Texture2D texture2D = tex as Texture2D;
        // Card thumbnails force the sprite to 32 by 40, while the present-item branch keeps the
        // sprite's existing size.
        this.rewardIconSprite.width = 32f;
        this.rewardIconSprite.height = 40f;
        this.rewardIconSprite.SetMaterial(new Material(Shader.Find("Unlit/Transparent")));
        this.rewardIconSprite.SetTexture(texture2D);
        this.rewardIconSprite.SetUVs(new Rect(cardThumbnailIndex.U, cardThumbnailIndex.V, cardThumbnailIndex.Width, cardThumbnailIndex.Height));
      }));
    }
  }

  private void StartLoadIcon()
  {
    if (!((UnityEngine.Object) this.loadingIcon != (UnityEngine.Object) null) || !Utility.IsActiveInHierarchy(this.gameObject))
      return;
    Utility.SetActive(this.loadingIcon.gameObject, true);
    ((AutoSpriteBase) this.loadingIcon).PlayAnim(0);
  }

  private void StopLoadIcon()
  {
    if (!((UnityEngine.Object) this.loadingIcon != (UnityEngine.Object) null) || !Utility.IsActiveInHierarchy(this.gameObject))
      return;
    Utility.SetActive(this.loadingIcon.gameObject, false);
    ((AutoSpriteBase) this.loadingIcon).StopAnim();
  }

  /// <summary>
  /// Maps a cell index to UVs on a five-column grid. Cell 17 is column 2, row 3, which gives
  /// Rect(0.390625, 0.46875, 0.1953125, 0.15625).
  /// </summary>
  private Rect GetImageRect(int imageId)
  {
    int imagesCount = 5;
    int column = imageId % imagesCount;
    int row = imageId / imagesCount;
    float cellWidth = 0.1953125f;
    float cellHeight = 0.15625f;
    return new Rect(cellWidth * column, cellHeight * row, cellWidth, cellHeight);
  }
}
