/*
 * A debug login screen that lets a player sign in as any user on a chosen world. Start fetches the
 * world list, builds radio-button rows and preselects the world saved in PlayerPrefs. The search
 * button saves the entered ID, name and world, then fetches matching users and fills the user
 * list, preselecting the first. Tapping rows sets _worldId and _loginUserId, which LoginCoroutine
 * sends in the force-login request, with an admin name, password, timestamp and SHA-512 hash when
 * stealth login is enabled. The same login button logs out when a login is already active.
 */
using UnityEngine;
using System.Collections;
using System;
using MsgPack;
using System.Collections.Generic;
using Solleren.TSS.Models;
using Solleren.IteratorTasks;
using Solleren.TSS.View;
using Solleren.TSS.View.Parts;
using Solleren.TSS.RPC;
using Solleren.TSS.Models.Tasks;
using LitJson.Solleren;
using Solleren.TSS.ExtraUtility;
using EZGUI;
using Solleren.TSS.Data;


public class ForceLoginController : MonoBehaviour
{
   /// <summary>
   /// PlayerPrefs keys that carry the last search input and the selected world between visits;
   /// written in SearchButtonDelegate and read back in Start.
   /// </summary>
   public const string keyForceLoginName = "keyForceLoginName";
   public const string keyForceLoginID = "keyForceLoginID";
   public const string keyForceLoginWorldID = "keyForceLoginWorldID";

   /// <summary>
   /// World rows and user rows use separate radio-button groups, so checking a user does not
   /// uncheck the selected world.
   /// </summary>
   private const int worldListGroupId = 0;
   private const int userListGroupId = 1;


   [SerializeField]
   private UIButton loginButton;
   [SerializeField]
   private UIButton searchButton;
   [SerializeField]
   private UIButton backButton;
   [SerializeField]
   private SpriteText worldIdText;
   [SerializeField]
   private SpriteText userNameLabel;
   [SerializeField]
   private SpriteText userIdLabel;
   [SerializeField]
   private SpriteText adminNameLabel;
   [SerializeField]
   private SpriteText adminPasswdLabel;
   [SerializeField]
   private Transform ListItemPrefab;
   [SerializeField]
   private Transform worldListItemPrefab;
   [SerializeField]
   private UIScrollList userScrollList;
   [SerializeField]
   private UIScrollList worldScrollList;
   [SerializeField]
   private UISlicedSpriteToggleBtn isStealthButton;
   [SerializeField]
   private UITextField userIdInput;
   [SerializeField]
   private UITextField userNameInput;
   [SerializeField]
   private UITextField adminNameInput;
   [SerializeField]
   private UITextField adminPasswdInput;

   /// <summary>
   /// User id sent by LoginCoroutine; it stays 0 until SetUser runs from a search result or a tap
   /// on a user row.
   /// </summary>
   private int _loginUserId;
   /// <summary>
   /// Selected world id: set in Start from PlayerPrefs or the first world, changed by SetWorld,
   /// saved on search and sent on login.
   /// </summary>
   private int _worldId;
   private List<GameWorld> gameWorld = new List<GameWorld>();

   void Awake()
   {
      // Numeric keyboard because SearchButtonDelegate parses this field with int.Parse.
      userIdInput.type = TouchScreenKeyboardType.NumbersAndPunctuation;
      userNameInput.type = TouchScreenKeyboardType.Default;
      adminNameInput.type = TouchScreenKeyboardType.Default;
      adminPasswdInput.type = TouchScreenKeyboardType.ASCIICapable;
   }

   // Use this for initialization
   void Start()
   {
      GameModel.Current.SceneChanger.AdjustScreen();

      var api = GameModel.Current.Api;
      // API errors go to ErrorRespond, which writes them to a DebugConsole object only if one
      // exists in the scene.
      api.ErrorHandler = ErrorRespond;

      loginButton.SetInputDelegate(LoginButtonDelegate);
      backButton.SetInputDelegate(BackButtonDelegate);
      searchButton.SetInputDelegate(SearchButtonDelegate);
      isStealthButton.Text = "StealthMode";
      backButton.Text = "Title";
      searchButton.Text = "Search";
      userNameLabel.Text = "[#24162A]User Name";
      userIdLabel.Text = "[#24162A]User ID";
      adminNameLabel.Text = "[#24162A]Admin Name";
      adminPasswdLabel.Text = "[#24162A]Admin Pass";

      // With stealth login off, LoginCoroutine leaves every admin field null, so the admin inputs
      // are hidden and their values unused.
      if (!GameModel.Current.Config.IsStealthLoginEnabled)
      {
         //管理者名入力フォームと管理者パスワード入力フォームを消す
         adminNameLabel.Hide(true);
         adminPasswdLabel.Hide(true);
         Utility.SetActiveRecursively(adminNameInput.gameObject, false);
         Utility.SetActiveRecursively(adminPasswdInput.gameObject, false);
      }

      //前回入力した情報をデフォルトで表示させる
      string userid = PlayerPrefs.HasKey(keyForceLoginID) == false ? string.Empty : PlayerPrefs.GetString(keyForceLoginID).ToString();
      // A missing key gives an empty field rather than a stale value.
      userIdInput.Text = userid;

      string username = PlayerPrefs.HasKey(keyForceLoginName) == false ? string.Empty : PlayerPrefs.GetString(keyForceLoginName).ToString();
      userNameInput.Text = username;

      //ワールドリストを取得
      GetForceLoginWorld().OnComplete(t =>
         {
            // Readiness is signalled before the error check, so the scene change completes even
            // when the world request fails.
            GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady();
            if (t.Error != null) return;

            gameWorld = t.Result.GameWorld;

            int index = 0;
            // Stays 0 when no world matches _worldId, in which case no row is checked, SetWorld is
            // not called and the list scrolls to the top.
            int focusedIndex = 0;

            //前回接続したワールドID取得
            _worldId = PlayerPrefs.HasKey(keyForceLoginWorldID) == false ? gameWorld[0].WorldId : PlayerPrefs.GetInt(keyForceLoginWorldID);
            foreach (var world in gameWorld)
            {
               var item = Instantiate(worldListItemPrefab, Vector3.zero, Quaternion.identity) as Transform;
               var listItemContainer = item.GetComponent<UIListItemContainer>();
               // Row label is "id:name", e.g. world 3 named Alpha shows "3:Alpha".
               listItemContainer.Text = world.WorldId + ":" + world.WorldName;
               var checkbox = listItemContainer.GetComponentInChildren<UIRadioBtn>();

               checkbox.SetGroup(worldListGroupId);
               checkbox.SetInputDelegate(WorldListButtonDelegate);
               // The GameWorld is stored on the button so WorldListButtonDelegate can read it back
               // from ptr.targetObj.Data.
               checkbox.data = world;

               worldScrollList.AddItem(item.gameObject);
               if (world.WorldId == _worldId)
               {
                  checkbox.Value = true;
                  SetWorld(world);
                  focusedIndex = index;
               }
               ++index;
            }
            // Worked example: worlds 1, 2 and 5 with saved id 5 give focusedIndex 2, so the third
            // row is scrolled into view.
            worldScrollList.ScrollToItem(focusedIndex, 0);
         });

      // The login button doubles as logout; its label follows the current login state until
      // SetUser overwrites it with "N Login".
      loginButton.Text = GameModel.Current.LoginInfo.IsLogin ? "Logout" : "Select User";
   }

   /// <summary>ワールド一覧取得</summary>
   private Task<GetForceLoginWorldResponse> GetForceLoginWorld()
   {
      // The request is started on the game model's task runner and the same task is returned so
      // the caller can attach OnComplete.
      var task = GameModel.Current.Api.GetForceLoginWorldAsync();
      GameModel.Current.StartTask(task);
      return task;
   }

   /// <summary>ユーザー情報取得</summary>
   private Task<GetForceLoginUserResponse> GetForceLoginUser( int? userId, string username )
   {
      // SearchButtonDelegate passes a null userId when the ID field is empty or 0.
      var task = GameModel.Current.Api.GetForceLoginUserAsync(userId, username);
      GameModel.Current.StartTask(task);
      return task;
   }

   /// <summary>
   /// 一次元リストの検索結果を表示
   /// </summary>
   private void ShowAvailableUsers( System.Collections.Generic.IEnumerable<Solleren.TSS.RPC.SimpleUser> users )
   {
      // Previous results are cleared first so repeated searches do not stack rows.
      userScrollList.ClearList(true);
      var index = 0;
      foreach( var user in users )
      {
         // The index counter only advances for shown rows, so when user 1 comes first the next
         // user is the one preselected.
         if( user.UserId == 1 ) continue; //サーバ専用ユーザなので表示をスキップ

         var item = (Instantiate(ListItemPrefab, Vector3.zero, Quaternion.identity) as Transform);
         var listItemContainer = item.GetComponent<UIListItemContainer>();
         listItemContainer.Text = user.UserId + ":" + user.UserName;

         // The id is kept on the row so UserListButtonDelegate can read it from the tapped radio
         // button's parent.
         item.GetComponent<LoginUser>().UserId = user.UserId;
         var checkbox = listItemContainer.GetComponentInChildren<UIRadioBtn>();

         checkbox.SetGroup(userListGroupId);
         checkbox.SetInputDelegate(UserListButtonDelegate);

         userScrollList.AddItem(item.gameObject);
         // Only the first shown user is preselected; if the result is empty or every user is
         // skipped, _loginUserId keeps its previous value.
         if (index == 0)
         {
            checkbox.Value = true;
            SetUser(user.UserId);
         }
         index++;
      }
   }

   /// <summary>
   /// ワールドリストのイベントハンドル
   /// </summary>
   void WorldListButtonDelegate(ref POINTER_INFO ptr)
   {
      if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
      {
         var data = ptr.targetObj.Data as GameWorld;
         SetWorld(data);

         // Choosing a world empties the user list, so a new search is needed; _loginUserId is left
         // as it was.
         userScrollList.ClearList(true);
      }
   }

   /// <summary>ワールドをセットします。</summary>
   private void SetWorld(GameWorld world)
   {
      // The bracketed hex prefixes set the text colour of each part of the label.
      worldIdText.Text = "[#24162A]Selected World" + "\n" +
                    "[#FF3C3C]" +
                    world.WorldId + ":" + world.WorldName;

      // The world is also set on the game model, in addition to the local _worldId used for saving
      // and login.
      GameModel.Current.SetWorld(world);

      _worldId = world.WorldId;
   }

   /// <summary>
   /// ユーザリストのイベントハンドル
   /// </summary>
   void UserListButtonDelegate(ref POINTER_INFO ptr)
   {
      if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
      {
         // Taps are ignored while logged in so the login button keeps its "Logout" label.
         if( !GameModel.Current.LoginInfo.IsLogin )
         {
            this.SetUser(ptr.targetObj.transform.parent.GetComponent<LoginUser>().UserId);
         }
      }
   }

   private void SetUser(int userId)
   {
      _loginUserId = userId;
      loginButton.Text = _loginUserId.ToString() + " Login";
   }

   /// <summary>
   /// Matches the Api.ErrorHandler signature; the three strings are joined with no separators.
   /// </summary>
   private void ErrorRespond(string errorType, string message, string targetScene)
   {
      GameObject console = GameObject.Find("DebugConsole");
      if (console != null)
      {
         console.SendMessage("WriteConsole", errorType + message + targetScene);

      }
   }

   /// <summary>
   /// ユーザ情報を検索し、処理を呼ぶ
   /// </summary>
   private void SearchButtonDelegate(ref EZGUI.POINTER_INFO ptr)
   {
      if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
      {
         int? userId = null;

         string username = userNameInput.Text;

         //入力されたIDをint型に変換する
         if( userIdInput.Text != string.Empty)
         {
            // int.Parse throws on non-numeric or out-of-range text, which ends the handler before
            // anything is saved or searched.
            int userid = int.Parse(userIdInput.Text);
            // A parsed 0 counts as no ID, e.g. "0" gives null and "42" gives 42.
            userId = userid == 0 ? null : new int?(userid);
         }

         //userIdをstring型に変換して保存
         if (userId == null)
         {
            // An empty string is stored for no ID so Start restores an empty field rather than
            // "0".
            PlayerPrefs.SetString(keyForceLoginID, string.Empty);
         }
         else
         {
            PlayerPrefs.SetString(keyForceLoginID, userId.ToString());
         }
         PlayerPrefs.SetString(keyForceLoginName, username);
         // The currently selected world is saved here, so the next Start preselects it.
         PlayerPrefs.SetInt(keyForceLoginWorldID, _worldId);
         PlayerPrefs.Save();

         GetForceLoginUser(userId, username).OnComplete(t =>
         {
            //エラー処理
            if (t.Error != null) return;

            //ユーザー情報一覧を表示
            ShowAvailableUsers(t.Result.User);
         });
      }
   }

   /// <summary>
   /// 戻るボタン処理
   /// </summary>
   private void BackButtonDelegate(ref POINTER_INFO ptr)
   {
      if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
      {
         GameModel.Current.SceneChanger.Change("Title");
      }
   }

   /// <summary>
   /// ログインボタン処理
   /// </summary>
   private void LoginButtonDelegate(ref POINTER_INFO ptr)
   {
      if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
      {
         // The coroutine runs as a Task on the game model's task runner.
         GameModel.Current.StartTask(new Task(LoginCoroutine()));
      }
   }

   /// <summary>
   /// 指定時間をunixtimeに変換
   /// </summary>
   private long GetUnixTime(System.DateTime targetTime)
   {
      // Converting to UTC first makes the seconds count from the epoch; e.g. 1970-01-02 00:00 UTC
      // gives 86400.
      targetTime = targetTime.ToUniversalTime();
      TimeSpan elapsedTime = targetTime - unix_epoch;
      return (long)elapsedTime.TotalSeconds;
   }

   private static readonly System.DateTime unix_epoch = new System.DateTime(1970, 1, 1, 0, 0, 0, 0);

   /// <summary>
   /// SHA512(admin name + unix time + default pass)をStringにして返す
   /// </summary>
   /// <returns>hash値</returns>
   private string GetForceLoginHashString( string adminName, long unixTime)
   {
      // Admin name, timestamp digits and a fixed string are concatenated with no separators; e.g.
      // name "adm" and time 100 give "adm100" followed by the fixed string.
      string sentence = adminName + unixTime.ToString() + "<FORCE_LOGIN_SECRET>"; //パスワードだけ固定値
      
      System.Text.UTF8Encoding encode = new System.Text.UTF8Encoding();
      byte[] data = encode.GetBytes(sentence);
      
      System.Security.Cryptography.SHA512Managed sha512 = new System.Security.Cryptography.SHA512Managed();
      byte[] bs = sha512.ComputeHash(data);

      System.Text.StringBuilder result = new System.Text.StringBuilder();
      foreach (byte b in bs)
      {
         // Each byte becomes two uppercase hex digits, so the 64-byte SHA-512 digest yields a
         // 128-character string.
         result.AppendFormat("{0:X2}", b);
      }
      return result.ToString();
   }

   /// <summary>
   /// ログインするコルーチン処理
   /// </summary>
   private IEnumerator LoginCoroutine()
   {
      var game = GameModel.Current;

      // Logged out means perform a login; logged in means log out.
      if( !game.LoginInfo.IsLogin )
      {
         GameModel.Current.IndicatorController.BeginIndicator();
         // The label switches to "Logout" before the request and is restored from this saved text
         // if the request fails.
         var previousLoginText = loginButton.Text;
         loginButton.Text = "Logout";

         // Stealth is on when the toggle's state name is "Selected"; the request receives the
         // inverted flag.
         var isStealth = isStealthButton.StateName == "Selected";

         bool hasError = false;

         // These stay null when stealth login is disabled, so the request then carries no admin
         // data.
         string adminName = null;
         string adminPasswd = null;
         string adminUnixTimeStamp = null;
         string forceLoginHash = null;

         //強制ログインの場合、情報付加
         if (GameModel.Current.Config.IsStealthLoginEnabled)
         {
            // One timestamp value is both sent as text and fed into the hash, so the two always
            // agree.
            long unixTimeStamp = GetUnixTime(GameModel.Current.Now);
            adminName = adminNameInput.text;
            adminPasswd = adminPasswdInput.Text;
            adminUnixTimeStamp = unixTimeStamp.ToString();
            forceLoginHash = GetForceLoginHashString(adminName, unixTimeStamp);
         }

         //強制ログインリクエスト送信
         yield return game.StartTask(
               game.ForceLogin(_worldId, _loginUserId, !isStealth, adminName, adminPasswd, adminUnixTimeStamp, forceLoginHash).OnComplete(t =>
               {
                  // Failure is recorded in a local so the code after the yield can branch on it.
                  hasError = (t.Error != null);
               }),
            120);

         //エラー処理
         if (hasError)
         {
            // The indicator is ended on both the failure and success paths.
            GameModel.Current.IndicatorController.EndIndicator();
            loginButton.Text = previousLoginText;
            yield break;
         }
         
         GameModel.Current.IndicatorController.EndIndicator();
         GameModel.Current.SceneChanger.Clear();

         //チュートリアルクリア後、未OPがあった場合はクエストへ
         //なければ、都市へ
         if (GameModel.Current.User.IsTutorial)
         {
            // Quest is chosen only when the user's tutorial flag is set and the world is not in
            // pre-open limited mode; every other case goes to City.
            if (GameModel.Current.World.IsPreOpenLimitedMode != true)
            {
               GameModel.Current.SceneChanger.Change("Quest");
            }
            else
            {
               GameModel.Current.SceneChanger.Change("City");
            }
         }
         else
         {
            GameModel.Current.SceneChanger.Change("City");
         }
      }
      else
      {
         // After logout the label returns to "Select User", matching the logged-out label set in
         // Start.
         game.Logout();
         loginButton.Text = "Select User";
      }

      yield return null;
   }
}
