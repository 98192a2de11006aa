/*
 * Lets callers write animation.SetSpeedTo(...) and animation.CreateAnimationTask(...); each call
 * passes its arguments unchanged to AnimationUtility and returns its result.
 */
using Solleren.IteratorTasks;
using UnityEngine;

/// <summary>
/// AnimationUtility のメソッドを Animation の拡張メソッドとして呼ぶ
/// </summary>
public static class AnimationExtensions
{
	public static void SetSpeedTo(this Animation animation, float speed)
	{
		AnimationUtility.SetSpeedTo(animation, speed);
	}

	public static Task CreateAnimationTask(this Animation animation, string name)
	{
		return AnimationUtility.CreateAnimationTask(animation, name);
	}
}
