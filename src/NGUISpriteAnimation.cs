/*
 * Steps an NGUI sprite through its name list at a fixed rate during play, wrapping to the start or
 * stopping at the end.
 */
using UnityEngine;

public class NGUISpriteAnimation : UISpriteAnimation
{
	protected override void Update()
	{
		if (mActive && mSpriteNames.Count > 1 && Application.isPlaying && mFPS > 0)
		{
			mDelta += Time.deltaTime;
			float num = 1f / (float)mFPS;
			if (num < mDelta)
			{
				// Keeps the time left over past one interval so the next frame starts on schedule.
				mDelta = ((!(num > 0f)) ? 0f : (mDelta - num));
				if (++mIndex >= mSpriteNames.Count)
				{
					mIndex = 0;
					mActive = mLoop;
				}
				if (mActive)
				{
					mSprite.spriteName = mSpriteNames[mIndex];
					if (mSnap)
					{
						mSprite.MakePixelPerfect();
					}
				}
			}
		}
	}
}
