/*
 * Reports world name, user id, user name and login state as four lines, printing "-" for any part
 * that is missing. The login token itself is never written: a non-empty token appears only as a
 * fixed mask, and a missing or empty one appears as "-".
 */
using System;
using Solleren.TSS.Models;

namespace Logging
{
    /// <summary>
    /// ユーザー情報を取得します。
    /// </summary>
    public class UserInfoGatherer : IInformationGatherer
    {
        /// <summary>
        /// ユーザー情報を取得します。
        /// </summary>
        public string Gather()
        {
            GameModel current = GameModel.Current;
            var world = current.Try(g => g.World);
            var user = current.Try(g => g.User);
            var loginInfo = current.Try(g => g.LoginInfo);

            return string.Join(Environment.NewLine,
                new[]
                {
                    "WorldName: " + ((world == null) ? "-" : world.WorldName),
                    "UserID: " + ((user == null) ? "-" : user.SimpleUser.UserId.ToString()),
                    "UserName: " + ((user == null) ? "-" : user.SimpleUser.UserName),
                    "LoginToken: " + ((loginInfo == null || string.IsNullOrEmpty(loginInfo.LoginToken)) ? "-" : "********"),
                });
        }
    }
}
