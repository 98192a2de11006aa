/*
 * Plain 2D line, segment and polygon value types; a polygon yields its closed chain of edges from
 * its vertex sequence.
 */
namespace Geometry
{
	using System.Collections.Generic;
	using System.Linq;

	using UnityEngine;

	public struct Line2D
	{
		public Vector2 p1;
		public Vector2 p2;

		public Line2D(Vector2 p1, Vector2 p2)
		{
			this.p1 = p1;
			this.p2 = p2;
		}
	}

	public struct LineSegment2D
	{
		public Vector2 p1;
		public Vector2 p2;

		public LineSegment2D(Vector2 p1, Vector2 p2)
		{
			this.p1 = p1;
			this.p2 = p2;
		}

		public Line2D ToLine()
		{
			return new Line2D(p1, p2);
		}

	}

	public struct Polygon2D
	{
		public IEnumerable<Vector2> verticies;

		public Polygon2D(IEnumerable<Vector2> verticies)
		{
			this.verticies = verticies;
		}

		/// <summary>
		/// 全ての辺の列挙。
		/// </summary>
		/// <value>The edges.</value>
		public IEnumerable<LineSegment2D> Edges
		{
			get
			{
				Vector2[] vtx = verticies.ToArray();
				// Each vertex pairs with the next, wrapping the last back to the first: vertices
				// a, b, c give ab, bc, ca. A single vertex yields one zero-length edge, and no
				// vertices yield no edges.
				return vtx.Select((v, i) =>
					{
						Vector2 nextVertex = vtx[(i + 1) % vtx.Length];
						return new LineSegment2D(v, nextVertex);
					});
			}

		}


	}
}
