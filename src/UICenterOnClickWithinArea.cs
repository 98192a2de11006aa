/*
 * Scrolls the enclosing clipped panel so a clicked object moves toward the view's centre, clamped
 * so the content stays inside the scroll area. OnClick passes the object's world position to
 * MovePosition. MovePosition turns it into a negated panel-local offset, clamps it with
 * GetRevisedLocalPosWithinArea and springs the panel there.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Center Scroll View on Click within Area")]
public class UICenterOnClickWithinArea : MonoBehaviour
{
	public void OnClick()
	{
		if (enabled)
		{
			MovePosition(transform.position);
		}
	}

	public void MovePosition(Vector3 pos)
	{
		UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);
		// No parent panel means nothing to scroll.
		if (panel == null) return;
		
		// Unclipped panels have no viewport, so they are left alone.
		if (panel.clipping != UIDrawCall.Clipping.None)
		{
			// Calculate the offset of the object's center from the scroll view's center
			var scrollView = panel.GetComponent<UIScrollView>();
			// Negating the panel-local point gives the panel position that would bring the object
			// to the panel's origin.
			var objectOffset   = -panel.cachedTransform.InverseTransformPoint(pos);
			var revisedOffset  = GetRevisedLocalPosWithinArea( scrollView, objectOffset );
			
			// Along an axis the scroll view cannot move, the panel keeps its current coordinate.
			if( !scrollView.canMoveHorizontally )
			{
				var localPos = panel.cachedTransform.localPosition;
				revisedOffset.x = localPos.x;
			}
			if( !scrollView.canMoveVertically )
				revisedOffset.y = panel.cachedTransform.localPosition.y;
			
			// Spring the panel to this calculated position
			SpringPanel.Begin(panel.cachedGameObject,	revisedOffset, 6f);
		}
	}
	
	private Vector3 GetRevisedLocalPosWithinArea( UIScrollView scrollView, Vector3 targetLocalPos )
	{
		// NGUIのクリッピング情報 finalClipRegionはトランスフォームからのパネルの相対座標で取れる。
		// ぶっちゃけNGUIのスクロールビューのスクリプトが何やってるのか完璧に理解してないので、
		// 変なことしてるかも知れないけど。。


		var uiPanel  = scrollView.panel;
		var pnlLocalPos = uiPanel.cachedTransform.localPosition;

		// パネルからの相対座標を求める
		var relPos = targetLocalPos - pnlLocalPos;
		
		// ビューポート座標系で使える領域を計算
		var viewportSize           = uiPanel.finalClipRegion.XY();
		// The clip centre is shifted by the relative position to show the viewport as it would lie
		// after the move; ZW holds its width and height.
		var viewportWithRangeView  = viewportSize - relPos.XY();
		var viewportWithRangeScale = uiPanel.finalClipRegion.ZW();
		
		var rangeMin = viewportWithRangeView - ( viewportWithRangeScale / 2 );
		var rangeMax = viewportWithRangeView + ( viewportWithRangeScale / 2 );
		// SoftClipならパディング分を取り引きする
		if( uiPanel.softBorderPadding && uiPanel.clipping == UIDrawCall.Clipping.SoftClip )
		{
			// With soft border padding, the softness is trimmed from both edges, keeping content
			// out of the faded border.
			rangeMin += uiPanel.clipSoftness;
			rangeMax -= uiPanel.clipSoftness;
		}
		
		// Bounds are recomputed first, so recent content changes are counted.
		scrollView.InvalidateBounds();
		Vector3 leftTop     = scrollView.bounds.min;
		Vector3 rightBottom = scrollView.bounds.max;
		
		// スクロール可能な範囲内で、リクエストされている位置に対するベストな位置を求める
		var bestPos = NGUIMath.ConstrainRect( rangeMin, rangeMax, leftTop, rightBottom );
		
		// リクエストされた位置を最良の位置で打ち消して、相対位置を求める
		var ofs = targetLocalPos.XY() - bestPos;
		
		// リクエストされた値の方が大きい場合
		// scorllweiwの大きさと、contentの大きさ
		var cSize = scrollView.bounds.size.XY();
		// When the content is narrower than the viewport, x is instead measured from the range's
		// left edge to the content's left edge; on a short vertical axis, y keeps the panel's
		// current value.
		if( cSize.x < viewportWithRangeScale.x )
		{
			var pMin   = rangeMin - (Vector2)leftTop;
			ofs.x = targetLocalPos.x + pMin.x;
		}
		if( cSize.y < viewportWithRangeScale.y )
		{
			ofs.y = pnlLocalPos.y;
		}
		
		return ofs;
	}
	
	/// <summary>
	/// Add third dimension to given vector
	/// </summary>
	private Vector3 AddDimension( Vector2 vec, float z )
	{
		return new Vector3( vec.x, vec.y, z );
	}
	
}
