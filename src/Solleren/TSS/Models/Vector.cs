/*
 * Immutable 2D vector of doubles; every operation returns a new Vector.
 */
using System;

namespace Solleren.TSS.Models
{
	public class Vector
	{
		private readonly double _x;
		private readonly double _y;
		
		public Vector(double x, double y) {
			_x = x;
			_y = y;
		}
		
		public double X {
			get { return _x; }
		}

        public double Y {
            get { return _y; }
        }

        public Vector Normalize() // 正規化
        {
            // For (3,4), Abs is 5 and the result is (0.6,0.8); a zero vector gives NaN components.
            var m = Abs;
            return new Vector(this.X / m, this.Y / m);
        }
        
		// ２回平方する
		public double Abs2 {
			get { return this.X * this.X + this.Y * this.Y;	}
		}
		
		// ２回平方して、１回平方根をとる
		public double Abs {
			get { return Math.Sqrt( this.Abs2 ); }
		}
		
		public static Vector operator +(Vector p, Vector q)
		{
			return new Vector(p._x + q._x, p._y + q._y);
		}
		
		public static Vector operator -(Vector p, Vector q)
		{
			return new Vector(p._x - q._x, p._y - q._y);
		}
		
		/// <summary>
		/// Scalar multiplication is defined only with the scalar on the left.
		/// </summary>
		public static Vector operator *(Double a, Vector p)
		{
			return new Vector(a * p._x, a * p._y);
		}
	}
}
