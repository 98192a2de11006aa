/*
 * Shows a card thumbnail cut from a shared texture atlas, keyed by character id. SetImage hides
 * the sprite and, when an id is given, requests the atlas texture. It also computes the UV rect
 * for that id through CardThumbnailIndex. The texture is applied only if the sprite is active in
 * the hierarchy. If it is not, buildFinish stays false and OnEnable retries at the end of the next
 * frame.
 */
using System.Collections;
using System.Collections.Generic;
using Solleren.TSS.Talk.Constant;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;
using Solleren.Extensions;
using EZGUI;

public class CardImageIconView : MonoBehaviour
{
    public int? CharacterID { get; private set; }

    [SerializeField]
    private SimpleSprite illustSprite;
    [SerializeField]
    private LoadIconView loadIcon;
    [SerializeField]
    private Vector2 clipSize = Vector2.zero;

    private Material cardTumbMaterial;
    private Texture cardTumbTexture;
    private Rect cardUvRect;
    /// <summary>
    /// False while a fetched texture still has to be applied to the sprite.
    /// </summary>
    private bool buildFinish = false;

    private void OnEnable()
    {
        // Retries only when a texture has arrived but could not be applied yet. The coroutine is
        // stopped first so that repeated enables do not stack copies of it.
        if(cardTumbTexture != null && ! buildFinish)
        {        
            StopCoroutine("BuildImage");
            StartCoroutine("BuildImage");
        }
    }

    public void SetImage(int? characterId)
    {
        CharacterID = characterId;

        Utility.SetActive(illustSprite.gameObject, false);

        if (CharacterID.HasValue)
        {
            LoadCardIllust();
        }
        else
        {
            // A null id clears the loading indicator and leaves the sprite hidden.
            loadIcon.SetLoadStatus(false);
        }
    }

    private void LoadCardIllust()
    {
        if (CharacterID == null)
        {
            return;
        }

        // Clearing the texture stops OnEnable from applying a stale image while the new request is
        // pending.
        cardTumbTexture = null;
        loadIcon.SetLoadStatus(true);

        if (cardTumbMaterial == null)
        {
            cardTumbMaterial = Resources.Load("Card/Materials/CardThumbnail") as Material;
        }
		
        // The id is copied so that a late response for a previous SetImage call is ignored.
        var requestedId = CharacterID.Value;
        // Provides the atlas texture number and the UV position and size of this character within
        // that texture.
        var id = new CardThumbnailIndex(requestedId);
        
        GameModel.Current.AssetLoader.GetCardThumbnail(id.Number, (tex) =>
            {
                // Applies the result only if the component still exists and still shows the
                // requested character.
                if (this && CharacterID == requestedId)
                {
                    Utility.SetActive(illustSprite.gameObject, true);
                    loadIcon.SetLoadStatus(false);
                    cardTumbTexture = tex;
                    cardUvRect = new Rect(id.U, id.V, id.Width, id.Height);
                    SetThumbIllust();
                }
            }
        );
    }

    private void SetThumbIllust()
    {
        // 表示されていないとclippingRectが効かないようです。
        if(Utility.IsActiveInHierarchy(illustSprite.gameObject))
        {
            ClipThumbIllust(clipSize.x, clipSize.y);
            illustSprite.GetComponent<Renderer>().material = cardTumbMaterial;
            illustSprite.GetComponent<Renderer>().material.mainTexture = cardTumbTexture;
            illustSprite.SetUVs(cardUvRect);

            // Marks the image as built so OnEnable does not rebuild it.
            buildFinish = true;
        }
        else
        {
            buildFinish = false;
        }
    }

    private void ClipThumbIllust(float width, float height)
    {
        float orgPosX = illustSprite.transform.position.x;
        float orgPosY = illustSprite.transform.position.y;
        // Builds a clip rect of width by height centred on the sprite's world position. For
        // example, at position (10,20) with size (100,60), the corners are (-40,50), (60,50) and
        // (-40,-10).
        Rect3D r = new Rect3D(new Vector3(-(width / 2 - (float)orgPosX), height /2 +  (float)orgPosY), new Vector3(width /2 + (float)orgPosX,  height /2 +  (float)orgPosY), new Vector3(-(width / 2 - (float)orgPosX), -(height /2) + (float)orgPosY));
        illustSprite.ClippingRect = r;
        
    }

    private IEnumerator BuildImage()
    {
        // Waiting for the end of the frame gives the newly enabled hierarchy time to become active
        // before the clip is applied.
        yield return new WaitForEndOfFrame();
        SetThumbIllust();
    }

    public void HideImageIcon()
    {
        // Only the sprite is hidden; the stored texture and id are kept.
        Utility.SetActive(illustSprite.gameObject, false);  
    }

}
