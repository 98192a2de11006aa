/*
 * Builds a coroutine that moves an animation object along a list of points by a fixed distance per
 * frame. It turns the object to face each segment and disposes of it at the end.
 */
using System.Collections;
using Solleren.TSS.Models;

/// <summary>
/// アニメーションオブジェクトを経路に沿って歩かせるコルーチンを生成する
/// </summary>
public static class PathAnimator
{
	/// <summary>
	/// 経路の点を順にたどるコルーチンを生成する.
	/// 1フレームに speed だけ進み, 終点に着いたらオブジェクトを破棄する.
	/// 途中で破棄されたオブジェクトはそこで止まる.
	/// </summary>
	/// <param name="target">動かすオブジェクト</param>
	/// <param name="speed">1フレームに進む距離</param>
	/// <param name="path">経路</param>
	/// <returns>StartCoroutine に渡すコルーチン</returns>
	public static IEnumerator CreateCoroutine(IAnimationObject target, double speed, Vector[] path)
	{
		if (!target.IsAlive)
			yield break;
		if (path.Length == 0)
		{
			target.Dispose();
			yield break;
		}

		var position = path[0];
		target.SetPosition((float)position.X, (float)position.Y);
		for (int i = 1; i < path.Length; i++)
		{
			var next = path[i];
			var delta = next - position;
			if (delta.Abs > 0)
				target.SetDirection(delta.X > 0, delta.Y > 0);

			// 区間の残りが1フレーム分より長い間は speed ずつ進む
			while ((next - position).Abs > speed)
			{
				// Steps speed along the unit vector toward next. For example, from (0,0) to (10,0)
				// at speed 4 it stops at 4 and 8; the loop then exits with 2 left, and position
				// snaps to next without spending a frame.
				position = position + speed * (next - position).Normalize();
				target.SetPosition((float)position.X, (float)position.Y);
				yield return null;
				if (!target.IsAlive)
					yield break;
			}
			position = next;
		}

		target.SetPosition((float)position.X, (float)position.Y);
		target.Dispose();
	}
}
