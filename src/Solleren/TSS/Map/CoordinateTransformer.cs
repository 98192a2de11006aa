/*
 * Maps grid cells to display positions with a 2x2 linear transform, and maps display positions
 * back with its inverse, rounding to the nearest cell.
 */
using System;
using Solleren.TSS.Models;
using UnityEngine;

namespace Solleren.TSS.Map
{
    /// <summary>
    /// マップ座標（マス）と表示座標の変換。
    /// マス (x, y) は x * (xAxisX, xAxisY) + y * (yAxisX, yAxisY) に置かれる（菱形の並びなら x 軸と y 軸が斜めになる）。
    /// ConvertBack はその逆変換で、いちばん近いマスを返す。
    /// </summary>
    public class CoordinateTransformer
    {
        private readonly float _xAxisX, _xAxisY, _yAxisX, _yAxisY;
        private readonly float _determinant;

        public CoordinateTransformer(float xAxisX, float xAxisY, float yAxisX, float yAxisY)
        {
            _xAxisX = xAxisX;
            _xAxisY = xAxisY;
            _yAxisX = yAxisX;
            _yAxisY = yAxisY;
            // The determinant is zero when the two axes are parallel; ConvertBack then cannot
            // invert the transform and returns Point.Invalid.
            _determinant = xAxisX * yAxisY - yAxisX * xAxisY;
        }

        /// <summary>マス座標から表示座標へ</summary>
        public Vector2 Convert(float x, float y)
        {
            return new Vector2(x * _xAxisX + y * _yAxisX, x * _xAxisY + y * _yAxisY);
        }

        public Vector2 Convert(Point p)
        {
            return Convert(p.X, p.Y);
        }

        /// <summary>表示座標からいちばん近いマスへ</summary>
        public Point ConvertBack(float x, float y)
        {
            if (_determinant == 0)
                return Point.Invalid;
            var mx = (x * _yAxisY - y * _yAxisX) / _determinant;
            var my = (y * _xAxisX - x * _xAxisY) / _determinant;
            // Example with axes (1, 0.5) and (-1, 0.5): the determinant is 1, Convert(2, 1) gives
            // (1, 1.5), and ConvertBack(1, 1.5) gives back (2, 1). Math.Round rounds halves to the
            // even integer, so 2.5 becomes 2.
            return new Point((int)Math.Round(mx), (int)Math.Round(my));
        }

        public Point ConvertBack(Vector2 v)
        {
            return ConvertBack(v.x, v.y);
        }
    }
}
