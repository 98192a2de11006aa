/*
 * Restarts, stops or re-speeds every particle system under a GameObject, sets the speed of every
 * animation state, and wraps Animation playback in iterator Tasks. The task factories build
 * coroutines that play a named clip. They finish either after a fixed interval or once the clip
 * stops playing, with optional waits before and after.
 */
using System.Collections;
using Solleren.IteratorTasks;
using UnityEngine;

public static class AnimationUtility
{
	
	/// <summary>
	/// GetComponentsInChildren searches the object and its children. Clear runs before Play so each
	/// system restarts from no live particles instead of adding to the old ones.
	/// </summary>
	public static void PlayParticlesIn(GameObject gameObject)
	{
		foreach(var particle in gameObject.GetComponentsInChildren<ParticleSystem>())
		{
			particle.Clear();
			particle.Play();
		}
	}

	public static void ResetParticlesIn(GameObject gameObject)
	{
		foreach(var particle in gameObject.GetComponentsInChildren<ParticleSystem>())
		{
			particle.Clear();
			particle.Stop();
		}
	}

	public static void SetSpeedToParticlesIn(GameObject gameObject, float speed)
	{
		foreach(var particle in gameObject.GetComponentsInChildren<ParticleSystem>())
		{
			particle.playbackSpeed = speed;
		}
	}

	public static void SetSpeedTo(Animation animation, float speed)
	{
		foreach (AnimationState state in animation)
		{
			state.speed = speed;
		}
	}

	public static Task CreateTimeAnimationTask(Animation animation, string name, float interval)
	{
		// Finishes after interval seconds whatever the clip length; the clip is not stopped when
		// the task ends.
		return new Task(() => Await(animation, name, interval));
	}

	public static Task CreateAnimationTask(Animation animation, string name)
	{
		return CreateAnimationTask(animation, name, 0, 0);
	}
	public static Task CreateAnimationTask(Animation animation, string name, float beforeDelay)
	{
		return CreateAnimationTask(animation, name, beforeDelay, 0);
	}
	public static Task CreateAnimationTask(Animation animation, string name, float beforeDelay, float afterDelay)
	{
		var a = animation.GetClip(name);
		// Looping and clamp-forever clips keep IsPlaying true, so the wait loop would not end;
		// such clips get an empty task instead. A name with no clip skips this check.
		if (a != null && (a.wrapMode == WrapMode.Loop || a.wrapMode == WrapMode.ClampForever))
		{
			Debug.LogWarning("Can't create '" + name + "' animation task for WrapMode.Loop or WrapMode.ClampForever");
			return Task.Empty();
		}

		return new Task(() => AwaitAnimationFinish(animation, name, beforeDelay, afterDelay));
	}

	private static IEnumerator AwaitAnimationFinish(Animation animation, string name, float beforeDelay, float afterDelay)
	{
		yield return new WaitForSeconds(beforeDelay);
		// The object is activated before Play. The wait loop ends when the clip stops or the
		// object leaves the active hierarchy.
		Utility.SetActive(animation.gameObject, true);
		animation.Play(name);
		while (animation.IsPlaying(name) && animation.gameObject.activeInHierarchy)
		{
			yield return new WaitForEndOfFrame();
		}
		yield return new WaitForSeconds(afterDelay);
	}

	private static IEnumerator Await(Animation animation, string name, float interval)
	{
		animation.Play(name);
		yield return new WaitForSeconds(interval);
	}

	public static void ResetCurrentClip(this Animation anim)
	{
	    // Samples the clip at time zero with its state briefly enabled, so the first frame is
	    // applied and the state then stays off. anim.clip must be set.
	    var animState = anim.GetComponent<Animation>()[anim.clip.name];
	    animState.time = 0.0f;
	    animState.enabled = true;
	    anim.Sample();
	    animState.enabled = false;
	}
}
