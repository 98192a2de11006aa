/*
 * Holds per-session login state: flags, server-supplied war times, the login token and the
 * collaboration id. The LoginToken property caches a token backed by a persistent reader. Each of
 * the two notification checks compares the current game time against a pair of war times and
 * latches a private flag, so it returns true at most once until reset.
 */
using Solleren.TSS.IO;
using SharedLib.System;
using System;

namespace Solleren.TSS.Models
{
    public class LoginInfo
    {
        private bool _alreadyShowWarDeckNotification = false; // 1ゲーム中に、編成ダイアログの表示通知を出すのは1回だけ
        private bool _alreadyShowWarMapNotification = false; // 1ゲーム中に、戦争マップの表示通知を出すのは1回だけ

        private string _loginToken;
        /// <summary>
        /// Persistent store behind LoginToken: it is read when the cached value is empty and
        /// written on every set.
        /// </summary>
        private ILoginToken loginTokenReader = new AndroidLoginTokenReader();

        public LoginInfo()
        {
        }

        public string FirstOwnerID { get; set; }

        public bool IsLogin { get; set; }

        public string DeviceToken { get; set; }

        public bool IsActivated { get; set; }

        public bool IsHistoryMode { get; set; }
        public bool IsShowFirstHistory { get; set; }

        /// <summary>
        /// 戦争の"編成"サーバー時刻（ローカル値）
        /// </summary>
        public string WarMatchingTime { get; set; }
        /// <summary>
        /// 戦争の"開始"サーバー時刻（ローカル値）
        /// </summary>
        public string WarStartTime { get; set; }
        /// <summary>
        /// 戦争の"終了"サーバー時刻（ローカル値）
        /// </summary>
        public string WarEndTime { get; set; }

        /// <summary>
        /// 開催中のコラボID。現在コラボしているか判定するために使用する。
        /// </summary>
        public int? CollaboId { get; set; }

        public string LoginToken
        {
            get
            {
                if (String.IsNullOrEmpty(_loginToken))
                {
                    // A null or empty cache triggers a read, so after an empty token is set the
                    // next get reads from the store again.
                    _loginToken = loginTokenReader.Read();
                }
                return _loginToken;
            }
            set
            {
                // The store is written before the value is cached, so the persisted token and the
                // cached one match after a set.
                loginTokenReader.Write(value);
                _loginToken = value;
            }
        }

        public bool CanOpenWarDeckNotification()
        {
            if (_alreadyShowWarDeckNotification)
            {
                return false;
            }
            if (CantGuideNotification())
            {
                return false;
            }
            if (String.IsNullOrEmpty(WarMatchingTime) || String.IsNullOrEmpty(WarStartTime))
            {
                return false;
            }
            // DateTime.Parse throws FormatException on text it cannot parse; the check above only
            // rules out null and empty strings.
            DateTime warMatchingTime = DateTime.Parse(WarMatchingTime);
            DateTime warStartTime = DateTime.Parse(WarStartTime);
            // Both bounds are exclusive: a time exactly at matching or start returns false and
            // leaves the latch unset.
            if (GameModel.Current.Now > warMatchingTime && GameModel.Current.Now < warStartTime)
            {
                _alreadyShowWarDeckNotification = true;
                return true;
            }
            return false;
        }

        public bool CanOpenWarMapNotification()
        {
            if (_alreadyShowWarMapNotification)
            {
                return false;
            }
            if (CantGuideNotification())
            {
                return false;
            }
            if (String.IsNullOrEmpty(WarStartTime) || String.IsNullOrEmpty(WarEndTime))
            {
                return false;
            }
            DateTime warStartTime = DateTime.Parse(WarStartTime);
            DateTime warEndTime = DateTime.Parse(WarEndTime);
            if (GameModel.Current.Now > warStartTime && GameModel.Current.Now < warEndTime)
            {
                _alreadyShowWarMapNotification = true;
                return true;
            }
            return false;
        }

        private bool CantGuideNotification()
        {
            // チュートリアル中とヒストリーモード中はご案内ダイアログを出さない
            return GameModel.Current.User.IsTutorial || GameModel.Current.LoginInfo.IsHistoryMode;
        }

        /// <summary>
        /// Only the map latch can be reset; no method here clears the deck latch, so it stays set
        /// for the life of this instance.
        /// </summary>
        public void ClearWarMapNotification()
        {
            _alreadyShowWarMapNotification = false;
        }
    }
}
