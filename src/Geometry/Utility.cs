/*
 * Provides 2D geometry helpers on Unity's Vector2: cross and dot products, line and segment
 * intersections, polygon-edge crossings and closest points. The segment routines turn their
 * segments into lines with ToLine, call the line routines, and then check the result against the
 * endpoints. Cases with no answer return null.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

namespace Geometry {

public static class Utility {

	public static float InnerProd (Vector2 lhs, Vector2 rhs) {
		return Vector2.Dot (lhs, rhs);
	}

	/// <summary>
	/// This is the z component of the 3D cross product, which is zero when the vectors are parallel
	/// or either one is zero.
	/// </summary>
	public static float OuterProd (Vector2 lhs, Vector2 rhs) {
		return lhs.x * rhs.y - lhs.y * rhs.x;
	}

	public static Vector2? GetIntersectionPoint (Line2D lhs, Line2D rhs) {
		var a = lhs.p1 - lhs.p2;
		var b = rhs.p1 - rhs.p2;

		var numerator = OuterProd (a, b);

		var isParallel = numerator == 0;

		if (isParallel) {
			return null;
		}

		// This is the determinant form of line intersection: each line's endpoint cross product is
		// weighted by the other line's direction and divided by the cross product of the two
		// directions.
		var x0 = OuterProd (lhs.p1, lhs.p2);
		var x1 = OuterProd (rhs.p1, rhs.p2);

		var ret = (x0 * b - x1 * a) / numerator;;

		// A nearly parallel pair can make the division overflow, and that is also reported as no
		// intersection.
		return IsInfinity (ret) ? null : (Vector2?)ret;
	}

	static bool IsInfinity (Vector2 v) {
		return float.IsInfinity (v.x) || float.IsInfinity (v.y);
	}

	public static Vector2? GetIntersectionPoint (LineSegment2D lhs, LineSegment2D rhs) {
		var maybeInterSection = GetIntersectionPoint (lhs.ToLine (), rhs.ToLine ());

		if (maybeInterSection == null) {
			return null;
		}

		// 直線上で線分を重なっていれば、交点はか否かどうかそれぞれの線分上にあるかで最終決することができる。
		// 直線をベクトルで表現した時、a=a0+s1*v1, b=b0+s2*v2 と表現できるとすると、
		// 内積からs1, s2が以下のような値をとったときに交点が線分上にあることがわかる。
		// s1, s2 \in [0.0, 1.0]
		var intersection = maybeInterSection.Value;
		var vec1 = lhs.p1 - lhs.p2; 
		var vec2 = rhs.p1 - rhs.p2; 
		var lhsHypot = InnerProd (vec1, vec1); 
		var rhsHypot = InnerProd (vec2, vec2); 
		var vecLhs = intersection - lhs.p2;
		var vecRhs = intersection - rhs.p2; 
		var outerProdLhs = InnerProd (vecLhs, vec1);
		var outerProdRhs = InnerProd (vecRhs, vec2);

		// s is 0 at p2 and 1 at p1; for example, p2=(0,0), p1=(4,0) and an intersection at (1,0)
		// give 4/16 = 0.25.
		var s1 = outerProdLhs / lhsHypot;
		var s2 = outerProdRhs / rhsHypot;

		var isWithinInRange = s1.IsNearlyWithinRangeOf (0.0f, 1.0f) && s2.IsNearlyWithinRangeOf (0.0f, 1.0f);

		if (!isWithinInRange) {
			return null;
		}

		// 以上で、直線同士が交差した交点がそれぞれの線分上にあることまでわかった。
		// ただし、浮動小数の誤差問題により、交点が少しずれてしまうことがあるため
		// 線分の始点、終点の小さいほうからのみ交点の値を返すようにする。
		var min1 = Vector2.Min (lhs.p1, lhs.p2);
		var min2 = Vector2.Min (rhs.p1, rhs.p2);

		// The result is the overlap of the two bounding boxes: the larger of the minimums and the
		// smaller of the maximums.
		var min = Vector2.Max (min1, min2);

		var max1 = Vector2.Max (lhs.p1, lhs.p2);
		var max2 = Vector2.Max (rhs.p1, rhs.p2);

		var max = Vector2.Min (max1, max2);

		var ret = intersection.Clamp (min, max);

		return ret;
	}

	public static IEnumerable<global::Utility.Tuple<Vector2, LineSegment2D>> GetIntersectionPoints (Polygon2D shape, LineSegment2D line) {
		return shape.Edges
			.Select (edge => {
				var intersection = GetIntersectionPoint (edge, line);
				return new {
					intersection = intersection,
					edge = edge
				};
			})
			.Where (r => r.intersection != null)
			.Select (r => global::Utility.MakeTuple (r.intersection.Value, r.edge));
	}

	public static Vector2 GetClosestPointIn (Line2D line, Vector2 target) {
		var lineVec = line.p1 - line.p2;

		var vecFromLineEdgeToTarget = target - line.p2;

		// This equals target minus p1. Its cross product with the direction is the signed distance
		// times the line length.
		var lineVecFromTarget = vecFromLineEdgeToTarget - lineVec;

		var r = OuterProd (lineVecFromTarget, lineVec);

		float magnitude = lineVec.magnitude;

		var dist = r / magnitude; 

		var divResult = dist / magnitude;

		var orthogonalVector = new Vector2 (-lineVec.y, lineVec.x);

		var balance = orthogonalVector * divResult;

		// For example, p1=(2,0), p2=(0,0) and target (1,3) give r=-6 and balance (0,-3), which
		// returns (1,0).
		return target + balance;
	}

	public static Vector2 GetClosestPointIn (LineSegment2D lineSegment, Vector2 target) {
		// Equal endpoints are handled here because the line projection would divide by a zero
		// length.
		if (lineSegment.p1 == lineSegment.p2) {
			return lineSegment.p1;
		}

		var vecLineSegment1 = lineSegment.p1 - lineSegment.p2;
		var vecLineSegment2 = -vecLineSegment1;

		var vecFromEdge = target - lineSegment.p2;
		var vecFromEdgeOpposite = target - lineSegment.p1;

		var innerProd1 = InnerProd (vecFromEdge, vecLineSegment1);
		var innerProd2 = InnerProd (vecFromEdgeOpposite, vecLineSegment2);

		// A negative dot product means the target lies beyond the p2 end, so p2 is the nearest
		// point.
		if (innerProd1 < 0) {
			return lineSegment.p2;
		} else if (innerProd2 < 0) {
			return lineSegment.p1;
		} else {
			return GetClosestPointIn (lineSegment.ToLine (), target);
		}
	}


}

}
