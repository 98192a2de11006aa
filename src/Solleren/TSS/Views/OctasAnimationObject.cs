/*
 * Extends the walking character with eight-way facing. The direction from a start point to an end
 * point is measured as an angle and bucketed into one of eight 45-degree sectors. The sector
 * number is then played as the sprite's clip index. Unlike the base class's up/down switching, a
 * clip is played on every call.
 */
using EZGUI;
using UnityEngine;

namespace Solleren.TSS.Views
{
    public class OctasAnimationObject : AnimationObject
    {
        public OctasAnimationObject(string prefabPath, int characterIndex)
            : base(prefabPath, characterIndex)
        {

        }

        public string AssetName { get; set; }

        /// <summary>
        /// オブジェクトの向きを設定します
        /// </summary>
        /// <param name="startPoint">出発</param>
        /// <param name="endPoint">到着</param>
        public void SetDirectionForOctas(Vector2 startPoint, Vector2 endPoint)
        {
            CharaDirectionForOctas charaDirection = GetCharaDirectionForOctas(startPoint, endPoint);

            // The enum's integer value, 0 to 7, is used as the clip index, so the prefab's clips
            // must follow sector order.
            _sprite.PlayAnim((int)charaDirection);
        }

        /// <summary>
        /// 歩いていく方向を、角度で定めて返す(8方位の場合のみ)
        /// </summary>
        /// <param name="startPoint">開始時の位置</param>
        /// <param name="endPoint">終了時の位置</param>
        private CharaDirectionForOctas GetCharaDirectionForOctas(Vector2 startPoint, Vector2 endPoint)
        {
            // Atan2 takes y first and returns radians from -π to π. A start equal to the end gives
            // 0, which is sector 0.
            float radian = Mathf.Atan2(endPoint.y - startPoint.y, endPoint.x - startPoint.x);
            float angle = radian * Mathf.Rad2Deg;
            // Shifts negative angles into 0 to 360: a straight-down move, Atan2(-1, 0) = -90°,
            // becomes 270°.
            if (angle < 0) angle = 360 + angle;

            CharaDirectionForOctas result = CheckCharaDirectionForOctas(angle);
            return result;
        }

        private const int DirectionNum = 8;

        private CharaDirectionForOctas CheckCharaDirectionForOctas(float angle)
        {
            // Integer division gives 45, and the offset is 22.5.
            var rate = 360 / DirectionNum;
            var offset = rate / 2.0f;
            // Rotates by half a sector so that each sector is centred on a multiple of 45°,
            // wrapping at 360. For example, 350° becomes 12.5° and lands in sector 0, the same
            // sector as 10°.
            var _angle = (angle + offset) >= 360 ? angle + offset - 360 : angle + offset;
            // Truncation picks the sector: 270° plus 22.5 is 292.5, and 292.5 divided by 45 is
            // 6.5, which gives sector 6.
            var result = (CharaDirectionForOctas)(int)(_angle / rate);
            return result;
        }
    }
}
