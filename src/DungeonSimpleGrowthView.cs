/*
 * Shows one character's dungeon growth as a line of text with before and after values, plus the
 * character's thumbnail. RefreshView sets the text, then LoadThumbnailIllust shows a placeholder
 * material and a loading animation while the texture is fetched asynchronously. The fetch callback
 * swaps in the thumbnail material, sets UVs and clipping, and hides the spinner.
 */
using Solleren.TSS.Manager;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;

/// <summary>
/// ダンジョン出撃（簡略版）における成長時のビュー
/// 成長面表示のダイアログウィンドウにつかうべき
/// </summary>
public	class	DungeonSimpleGrowthView : MonoBehaviour
{
  [SerializeField]
  private		EZGUI.SpriteText		growthInfo;

  [SerializeField]
  private		EZGUI.SimpleSprite	cardIllust;

  [SerializeField]
  private		Material				  blockMaterial;

  [SerializeField]
  private    GameObject            loadingIconPrefab;

  private   Material              cardTumbMaterial;

  private   GameObject            loadingIcon;

  public void RefreshView(DungeonCharacterGrowInfo info, int cardCharacterId, bool showSkillGrowth)
  {
    // 成長時の増分表示
    if (showSkillGrowth && info.BeforeSkillExp != null && info.AfterSkillExp != null)
    {
      growthInfo.Text = string.Format(TermDefinition.Instance.SkillExpGrowthInDungeon, info.BeforeSkillExp.Value, info.AfterSkillExp.Value);
    }
    else
    {
      growthInfo.Text = string.Format(TermDefinition.Instance.CombatPowerGrowthInDungeon, info.BeforeCombatPower, info.AfterCombatPower);
    }

	  // サムネイル画像セット
	  LoadThumbnailIllust(cardCharacterId);
  }

  /// <summary>
  /// サムネ画像のセット
  /// </summary>
  private void LoadThumbnailIllust(int cardCharacterId)
  {
    // The spinner and the thumbnail material are each created once and reused on later refreshes.
    if(loadingIcon == null)
    {
      loadingIcon = GameObject.Instantiate(loadingIconPrefab) as GameObject;
      loadingIcon.transform.parent = cardIllust.transform;
      loadingIcon.transform.localPosition = new Vector3(0, 0, -1);
    }

    cardIllust.GetComponent<Renderer>().material = blockMaterial;
    EZGUI.PackedSprite sp = loadingIcon.GetComponent<EZGUI.PackedSprite>();
    sp.Hide(false);
    sp.PlayAnim(0);

    if(cardTumbMaterial == null)
    {
      cardTumbMaterial = Resources.Load("Card/Materials/CardThumbnail") as Material;
    }

    var thumbnailIndex = new CardThumbnailIndex(cardCharacterId);

    GameModel.Current.AssetLoader.GetCardThumbnail(thumbnailIndex.Number, tex =>
    {
      // Unity's equality treats this as null once the view is destroyed, so a texture that arrives
      // late is dropped.
      if (this != null)
      {
        this.SetThumbIllust(new Rect(thumbnailIndex.U, thumbnailIndex.V, thumbnailIndex.Width, thumbnailIndex.Height), tex);
        sp.Hide(true);
      }
    });
  }

  private	void	SetThumbIllust(Rect rect,Texture tex)
  {
    float	x,y;

	// This position centres the clip box set below, which is 32.2 wide and 39.5 tall. At x 0 and y
	// 0 its corners are (-16.1, 19.75), (16.1, 19.75) and (-16.1, -19.75).
	x = cardIllust.transform.position.x;
	y = cardIllust.transform.position.y;

	cardIllust.GetComponent<Renderer>().material = cardTumbMaterial;
	cardIllust.GetComponent<Renderer>().material.mainTexture = tex;

	cardIllust.SetUVs(rect);

	// イラストの描画範囲をクリッピング設定する
	cardIllust.ClippingRect = new EZGUI.Rect3D(
		new Vector3(-(16.1f - x), 19.75f + y),	// Left Top
		new Vector3(16.1f + x , 19.75f + y),	// Right Top
		new Vector3(-(16.1f - x), -19.75f + y));	// Left Bottom
  }
}
