/*
 * Wraps a walking character that is instantiated from a prefab loaded through Resources.
 * SetPosition places it with a depth taken from its y, unless a fixed depth has been set.
 * SetDirection switches its sprite clip and horizontal facing as it moves. Each character owns two
 * consecutive clip indices, one for moving up and one for moving down. Dispose raises Disposing,
 * destroys the instance and clears IsAlive.
 */
using System;
using EZGUI;
using UnityEngine;

namespace Solleren.TSS.Views
{
    /// <summary>
    /// 歩く人のアニメーション表示オブジェクト
    /// </summary>
    public class AnimationObject : IDisposable, Solleren.TSS.Models.IAnimationObject
    {
        #region private
        private GameObject _targetObject;
        protected Sprite _sprite;
        private int _characterIndex;

        /// <summary>
        /// Null until ZPosition is assigned. Once set, it replaces the y-derived depth on every
        /// later SetPosition call.
        /// </summary>
        private float? zPosition;
        #endregion

        #region property
        public float ZPosition
        {
            set { zPosition = value; }
        }

        /// <summary>
        /// 生存フラグ
        /// </summary>
        public bool IsAlive { get; private set; }

        /// <summary>
        /// ゲームオブジェクト
        /// </summary>
        public GameObject gameObject
        {
            get { return _targetObject; }
        }
        #endregion


        /// <summary>
        /// インスタンスを生成します
        /// </summary>
        /// <param name="prefabPath"></param>
        /// <param name="characterIndex"></param>
        public AnimationObject(string prefabPath, int characterIndex)
        {
            var _obj = Resources.Load(prefabPath, typeof(GameObject));
            _targetObject = GameObject.Instantiate(_obj) as GameObject;
            // The Sprite must sit on the root of the new instance, since only that object is
            // searched.
            _sprite = _targetObject.GetComponent<Sprite>();
            _characterIndex = characterIndex;
            IsAlive = true;
        }

        #region Public
        /// <summary>
        /// オブジェクトの位置を設定します
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public void SetPosition(float x, float y)
        {
            // Smaller y gives smaller z: y = 100 gives z = -10, and y = 300 gives z = 10.
            var z = y / 10.0f - 20.0f; //すれ違い判定に使っている100の高さをzX10+200に変換
            if (zPosition != null)
                z = zPosition.Value;
            _targetObject.transform.localPosition = new Vector3(x, y, z);
        }

        private bool _prevIsUp;

        /// <summary>
        /// オブジェクトの向きを設定します
        /// </summary>
        /// <param name="isRight"></param>
        /// <param name="isUp"></param>
        public void SetDirection(bool isRight, bool isUp)
        {
            // アニメーションの切り替え
            if (isUp && !_prevIsUp)
            {
                // Clips restart only when the vertical heading flips. With characterIndex 3, up
                // plays clip 6 and down plays clip 7. _prevIsUp starts false, so a first downward
                // call plays nothing and the prefab's current clip stays.
                _sprite.PlayAnim(_characterIndex * 2);
            }
            else if (!isUp && _prevIsUp) 
            {
                _sprite.PlayAnim(_characterIndex * 2 + 1);
            }

            _prevIsUp = isUp;

            // 方向転換
            if (isRight) {
                //反転
                _targetObject.transform.localScale = new Vector3(-1, 1, 1);
            }
            else {
                // Facing right is drawn by mirroring on x. Assigning the scale outright resets the
                // object's other scale components to 1.
                _targetObject.transform.localScale = new Vector3(1, 1, 1);
            }
        }

        #region IDisposable メンバ
        public event Action Disposing;
        public void Dispose()
        {
            // Handlers run before Destroy, so they can still reach gameObject.
            if (Disposing != null) Disposing();
            GameObject.Destroy(_targetObject);

            IsAlive = false;
        }
        #endregion
        #endregion
    }
}
