/*
 * Diamond map marker with a shadow and one sprite per Style. Initialize builds a sprite list
 * indexed by the enum value, hides every sprite and sets the depths. Setting CurrentStyle hides
 * the previous style's sprite and shows the new one, so Initialize must run first. Because
 * _currentStyle starts at Disabled, the first assignment hides the disabled sprite before showing
 * the chosen one.
 */
using UnityEngine;
using System.Collections.Generic;

class DungeonMarkerDiamond : MonoBehaviour
{
	public enum Style
	{
		Disabled,
		Enabled
	}

	const int MarkerDepthOffset = 2;

	[SerializeField]
	UISprite disabledMarker;

	[SerializeField]
	UISprite enabledMarker;

	[SerializeField]
	UITexture markerShadow;

	List<UISprite> markers;

	Style _currentStyle;
	public Style CurrentStyle
	{
		get { return _currentStyle; }

		set
		{
			var lastMarker = GetMarker(_currentStyle);
			Deactivate(lastMarker);

			_currentStyle = value;
			var currentMaker = GetMarker(_currentStyle);
			Activate(currentMaker);
		}
	}

	public void Initialize(int depth, Style style)
	{
		Initialize(depth);
		CurrentStyle = style;
	}

	public void Initialize(int depth)
	{
		markers = CreateMarkerList();
		Deactivate(markers);
		AdjustDepth(depth);
	}

	public void AdjustDepth(int depth)
	{
		markerShadow.depth = depth;
		// Markers draw above the shadow; for example, depth 10 puts the shadow at 10 and both
		// markers at 12.
		var markerDepth = depth + MarkerDepthOffset;
		foreach (var marker in markers)
		{
			marker.depth = markerDepth;
		}
	}

	List<UISprite> CreateMarkerList()
	{
		var markerCount = Utility.Count<Style>();
		// Sized by the number of Style values; indices 0 and 1 match Disabled and Enabled, so a
		// new style needs its own entry here.
		var markerList = Utility.CreateList<UISprite>(null, markerCount);
		markerList[0] = disabledMarker;
		markerList[1] = enabledMarker;

		return markerList;
	}

	UISprite GetMarker(Style style)
	{
		return markers[(int)style];
	}

	void Activate(UISprite marker)
	{
		marker.cachedGameObject.SetActiveSelf(true);
	}

	void Deactivate(UISprite marker)
	{
		marker.cachedGameObject.SetActiveSelf(false);
	}

	void Deactivate(IEnumerable<UISprite> markers)
	{
		foreach (var marker in markers)
		{
			Deactivate(marker);
		}
	}
}
