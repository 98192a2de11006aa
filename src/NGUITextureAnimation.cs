/*
 * Shows one texture at a time from a set and advances through them by time while playing. Hiding
 * stops play and deactivates every texture and the object.
 */
using UnityEngine;

public class NGUITextureAnimation : MonoBehaviour
{
	[SerializeField]
	private UITexture[] animatedTextures;

	[SerializeField]
	private float changeInterval = 0.05f;

	private int _index;

	private bool play;

	private void Update()
	{
		if (play)
		{
			PlayInternal();
		}
	}

	public void ShowAndPlay()
	{
		Utility.SetActiveSelf(base.gameObject, true);
		play = true;
	}

	public void HideAndStop()
	{
		play = false;
		UITexture[] array = animatedTextures;
		foreach (UITexture uITexture in array)
		{
			Utility.SetActiveSelf(uITexture.gameObject, false);
		}
		Utility.SetActiveSelf(base.gameObject, false);
	}

	public void SetMaterial(Material material, int index)
	{
		UITexture uITexture = animatedTextures[index];
		uITexture.material = material;
	}

	private void PlayInternal()
	{
		if (animatedTextures.Length == 0)
		{
			return;
		}
		// The frame comes from global time, not from time since ShowAndPlay: with interval 0.05
		// and 4 textures, time 1.0 gives 20, which modulo 4 is 0.
		float num = Time.time / changeInterval;
		num %= (float)animatedTextures.Length;
		Utility.SetActiveSelf(animatedTextures[_index].gameObject, false);
		Utility.SetActiveSelf(animatedTextures[(int)num].gameObject, true);
		_index = (int)num;
	}
}
