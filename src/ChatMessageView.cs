using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.IteratorTasks;

[RequireComponent (typeof (UISprite))]
public class ChatMessageView : NGUIBase
{
	/// <summary>
	/// ユーザ名＋日付のフォーマット
	/// 「[{0}] {1}:」
	/// </summary>
	protected const string						userNameFormat							= "[{0}]" + "\u00A0" + "{1}:" + "\u00A0";

	/// <summary>
	/// 同盟情報付きユーザ名＋日付のフォーマット
	/// 「[{0}] {1}[{2}]:」
	/// </summary>
	protected const string						userNameFormatWithAllianceName			= "[{0}]" + "\u00A0" + "{1}[{2}]:" + "\u00A0";

	/// <summary>
	/// マップ座標色のカラーコード
	/// </summary>
	protected const string						mapPositionColorTag						= "[FF2222]";

	/// <summary>
	/// 通常メッセージのカラーコード
	/// </summary>
	protected const string						messageColorTag							= "[2A3B38]";

	/// <summary>
	/// カード名メッセージのカラーコード
	/// </summary>
	protected const string						cardNameColorTag						= "[6E3582]";

	/// <summary>
	/// 通常発言のユーザ名カラーコード
	/// </summary>
	protected const string						normalMessageColorTag					= "[9D5D9A]";

	/// <summary>
	/// ユーザ名カラーコードのディクショナリ
	/// </summary>
	protected static readonly Dictionary<ChatRemarkType, String>							userNameColorTags						= new Dictionary<ChatRemarkType, String>()
																														{
																															{ ChatRemarkType.SystemMessage,		"[177CC0]" },
																															{ ChatRemarkType.WorldTopic,		"[9D5D9A]" },
																															{ ChatRemarkType.AllianceTopic,		"[177CC0]" },
																															{ ChatRemarkType.GetCardMessage,	"[177CC0]" }
																														};

	private const int							verticalMargin							= 24;
	private const int							buttonHeight							= 60;
	/// <summary>
	/// A negative offset: the link button sits one button height below the text's bottom edge,
	/// raised by half the vertical margin. With 60 and 24 this is -60 + 12 = -48.
	/// </summary>
	private const float							buttonMargin							= -1*buttonHeight + verticalMargin/2;
	/// <summary>
	/// These prefixes are matched with Contains in OnClick, so a URL made with one must never
	/// contain the other's text.
	/// </summary>
	private const string						mapPositionURL							= "MapPosition";
	private const string						userIDURL								= "UserID";
	private const string						mapPositionURLFormat					= mapPositionURL + ":{0}";
	private const string						userIDURLFormat							= userIDURL + ":{0}";
	private const float							unreadWaitTime							= 3f;
	/// <summary>
	/// Seconds the NEW icon takes to fade from full alpha to zero, measured in unscaled time.
	/// </summary>
	private const float							fadeOutWaitNewIcon						= 3f;


// static fields /////////////////////////////////////////////////////////////
	private static readonly System.Text.RegularExpressions.Regex				mapPositionRegex						= new System.Text.RegularExpressions.Regex(@"\s*(-?[0-9]+),\s*(-?[0-9]+)\s*", System.Text.RegularExpressions.RegexOptions.Multiline);
	/// <summary>
	/// Runs before the other tag removals so that line breaks survive as newlines instead of being
	/// stripped by htmlTagRegex.
	/// </summary>
	private static readonly System.Text.RegularExpressions.Regex				brTagRegex								= new System.Text.RegularExpressions.Regex(@"<br\s*/?>", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Multiline);
	/// <summary>
	/// The greedy (.+) runs from the first opening tag to the last closing tag on a line, so two
	/// strong tags on one line become one coloured span.
	/// </summary>
	private static readonly System.Text.RegularExpressions.Regex				strongTagRegex							= new System.Text.RegularExpressions.Regex("<strong class=\"tx16\">(.+)</strong>", System.Text.RegularExpressions.RegexOptions.Multiline);
	private static readonly System.Text.RegularExpressions.Regex				htmlTagRegex							= new System.Text.RegularExpressions.Regex(@"<[^>]+>", System.Text.RegularExpressions.RegexOptions.Multiline);
	/// <summary>
	/// Takes the first run of digits in the URL, which after the "UserID:" prefix is the user id.
	/// </summary>
	private static readonly System.Text.RegularExpressions.Regex				userIDRegex								= new System.Text.RegularExpressions.Regex(@"(\d{1,})", System.Text.RegularExpressions.RegexOptions.Multiline);
	/// <summary>
	/// Shared by every instance; it only closes the dialog.
	/// </summary>
	private static Action<string>												onDeclineButtonClicked					= f => {GameModel.Current.CloseDialog();};

// instance fields ///////////////////////////////////////////////////////////
	[SerializeField]
	protected UILabel							message									= null;
	[SerializeField]
	private UIButton							deleteButton							= null;
	[SerializeField]
	private UIButton							linkButton								= null;
	[SerializeField]
	private UISprite							newIcon									= null;
	[SerializeField]
	private UISprite							shoutIcon								= null;
	private Func<bool>							existsNotSaidMessage					= null;
	private float								unreadTimeWork							= 0f;
	private Action<ChatMessageView>				deleteButtonClicked;
	private Action<int,int>						mapPositionClicked;
	private Action<int>							userNameClicked;
	private Action								linkButtonClicked;


	/// <summary>
	/// Taken from the required UISprite in Awake, not from the inspector.
	/// </summary>
	protected UISprite							background								= null;
	[SerializeField]
	private Color								backgroundColorOdd						= new Color(0.9647f, 0.9647f, 0.9647f, 1f);
	[SerializeField]
	private Color								backgroundColorEven;


// properties ////////////////////////////////////////////////////////////////
	public string TextForClipboard
	{
		get{ return string.Format("[{0} {1}]\n{2}", Utility.DateTimeParse(Info.RemarkDate), Info.RemarkUserName, Info.Message); }
	}
	public string TextForClipboardWithAlliance
	{
		get{ return string.Format("[{0} {1}\n（{2}）]\n{3}", Utility.DateTimeParse(Info.RemarkDate), Info.RemarkUserName, Info.AllianceName, Info.Message); }
	}
	public ChatInfo Info { get; private set; }

// events ////////////////////////////////////////////////////////////////////
	public event Action<ChatMessageView> onDeleteButtonClick
	{
		add
		{
			deleteButtonClicked += value;
		}
		remove
		{
			deleteButtonClicked -= value;
		}
	}
	public event Action<int, int> onMapPositionClick
	{
		add
		{
			mapPositionClicked += value;
		}
		remove
		{
			mapPositionClicked -= value;
		}
	}
	public event Action<int> onUserNameClick
	{
		add
		{
			userNameClicked += value;
		}
		remove
		{
			userNameClicked -= value;
		}
	}
	public event Action onLinkButtonClick
	{
		add
		{
			linkButtonClicked += value;
		}
		remove
		{
			linkButtonClicked -= value;
		}
	}

// methods ///////////////////////////////////////////////////////////////////
	/// <summary>
	/// UI生成時初期化
	/// </summary>
	void Awake()
	{
		background = GetComponent<UISprite>();
		var center = GetComponent<UICenterOnClickWithinArea>();
		if(center != null)
		{
			center.enabled = false;
		}
	}

	public void SetMessage(ChatInfo chatInfo, int index, Func<bool> existsNotSaidMessage)
	{
		// A copy is held so that clearing UnreadFlg here never touches the caller's ChatInfo.
		Info = chatInfo.DeepCopy();
		this.existsNotSaidMessage = existsNotSaidMessage;

		// A sortable name: the date with spaces, slashes and colons removed, then the remark id
		// padded to ten digits.
		gameObject.name = "ChatMessage" + string.Join("", Info.RemarkDate.Split(' ', '/', ':'));
		gameObject.name += Info.RemarkId.ToString("D10");

		SetMessageText(Info, index);

		// The odd/even colour is applied later by RefreshBackgroundColor; this only sets a
		// starting colour.
		background.color = backgroundColorEven;

		deleteButton.gameObject.SetActive(chatInfo.DeletableFlg);
		// Restarts the countdown to the NEW icon fade for a reused row.
		unreadTimeWork = unreadWaitTime;
	}

	protected virtual void SetMessageText(ChatInfo chatInfo, int index)
	{
		string dateString = NormalizeDateText(chatInfo.RemarkDate);
		string userName = AddUserIdWithURLTag(chatInfo.RemarkUserName, chatInfo.RemarkUserId.ToString());

		// 本文のテキストを調整
		string messageText = ReplaceHTMLTag(chatInfo.Message);
		messageText = WrapMapPositionWithURLTag(messageText);
		messageText = messageText.WrapTextWithColorTag(messageColorTag);

		// ユーザ名,日付のテキストを調整
		if (chatInfo.DispGroupType == ChatDispGroupType.WorldGroup)
		{
			string allianceName = chatInfo.AllianceName;
			userName = string.Format(userNameFormatWithAllianceName, dateString, userName, allianceName);
			// World chat puts the alliance name in the header, so the body starts on its own line.
			messageText = "\n" + messageText;
		}
		else
		{
			userName = string.Format(userNameFormat, dateString, userName);
		}
		// Any remark type other than Normal must have an entry in userNameColorTags, or the lookup
		// throws KeyNotFoundException.
		string userNameColor = (Info.RemarkType != ChatRemarkType.Normal) ? userNameColorTags[Info.RemarkType] : normalMessageColorTag;
		userName = userName.WrapTextWithColorTag(userNameColor);

		message.text = userName + messageText;

		// 各種情報からコメント部分の表示を調整
		SetDisplayPartOfChatMessage(chatInfo);
	}
	
	/// <summary>
	/// コメント部分の表示を受け取ったチャットデータの値に従って調整
	/// </summary>
	protected void SetDisplayPartOfChatMessage(ChatInfo chatInfo)
	{
		// リンクボタンの存在チェック、表示・非表示設定
		if(linkButton != null && chatInfo.LinkType != ChatLinkType.Unknown)
		{
			// Height is read after message.text is set, so it reflects the wrapped text; spacingY
			// is taken off because the last line has no trailing gap.
			background.height = message.height  + buttonHeight + verticalMargin - message.spacingY;

			var buttonText = linkButton.GetComponentInChildren<UILabel>();
			buttonText.text = GetLinkButtonText(chatInfo.LinkType);
			// EventDelegate.Add appends, so a recycled row that shows a link again keeps adding
			// callbacks to the same button.
			EventDelegate.Add(linkButton.onClick, GetLinkButtonCallback(chatInfo.LinkType, existsNotSaidMessage));
			Utility.SetActiveSelf(linkButton.gameObject, true);
			float nextY = buttonMargin - message.height;
			// The x of 340 is a fixed placement in the row; y follows the text height, for example
			// a 100-high message gives -48 - 100 = -148.
			linkButton.transform.localPosition = new Vector3(340f, nextY);
		}
		else if(linkButton != null)
		{
			// ボタンがない場合の画面の下側サイズ調整
			background.height = message.height  + verticalMargin - message.spacingY;
			Utility.SetActiveSelf(linkButton.gameObject, false);
		}

		// 叫んだアイコンの有無チェック、表示･非表示設定
		if(shoutIcon != null)
		{
			Utility.SetActive(shoutIcon.gameObject, chatInfo.Shouted);
		}

		// newアイコンの有無チェック、表示･非表示設定
		if(newIcon != null)
		{
			Utility.SetActive(newIcon.gameObject, chatInfo.UnreadFlg);
		}
	}

	/// <summary>
	/// 受け取ったチャットのデータに基づいた、ボタン内テキストの内容を返す関数
	/// </summary>
	protected string GetLinkButtonText(ChatLinkType linkType)
	{
		// Indexed by the ChatLinkType value, so the order here must follow that enum; out-of-range
		// values fall back to an empty label.
		var buttonTextList = new List<string>()	{	string.Empty,
														TermDefinition.Instance.FriendlyAllianceList,
														TermDefinition.Instance.AntagonisticAllianceList };
		// 配列の上限を超えていたら終了
		if((int)linkType >= buttonTextList.Count)
		{
			return buttonTextList[0];
		}
		return buttonTextList[(int)linkType];
	}

	/// <summary>
	/// 受け取ったチャットのデータに基づいた、リンクボタン内で定義されているアクションを返す関数
	/// UIテーブルクリアタイミング間違え回避のため、都度処理を変える必要がある場合を考慮して、コールバック関数の形で返す。
	/// </summary>
	protected EventDelegate.Callback GetLinkButtonCallback(ChatLinkType linkType, Func<bool> existsNotSaidMessage)
	{
		// 種別ごとに必要な関数設定
		int index = (int)linkType;
		// Same index order as GetLinkButtonText, and index 0 does nothing. There is no range
		// check, so a value past the end throws ArgumentOutOfRangeException.
		var linkButtonActionList = new List<Action>()	{	() => {}, // ダミー
															(() =>
															{
																if(linkButtonClicked != null)
																{
																	linkButtonClicked();
																}
																GameModel model = GameModel.Current;
																model.HtmlData.OpenPageState = HtmlUseData.PageState.FriendlyAllianceList;
																model.HtmlData.OpensFromChat = true;
																// The page flags are set before the scene change so
																// the Alliance scene can read which list to open.
																model.SceneChanger.Change("Alliance");
															}),
															(() =>
															{
																if(linkButtonClicked != null)
																{
																	linkButtonClicked();
																}
																GameModel model = GameModel.Current;
																model.HtmlData.OpenPageState = HtmlUseData.PageState.AntagonisticAllianceList;
																model.HtmlData.OpensFromChat = true;
																model.SceneChanger.Change("Alliance");
															})
														};
		var linkButtonAction = linkButtonActionList[index];

		// カテゴリを判定
		var sceneNameList = new List<string>()	{ string.Empty,
												  TermDefinition.Instance.FriendlyAllianceList,
												  TermDefinition.Instance.AntagonisticAllianceList };
		var sceneName = sceneNameList[index];

		// existsNotSaidMessage is called at click time rather than now, so text typed after the
		// row was built still raises the warning.
		return () =>
				{
					// 入力途中のメッセージがあれば消えることを警告する
					if(existsNotSaidMessage())
					{
						string confirmMessage = GetExistsNotSaidMessageDialogText(sceneName);
						// 移動確認ダイアログを出す
						OpenConfirmationDialog(confirmMessage, linkButtonAction);
					} else {
						linkButtonAction();
					}
				};
	}

	protected string GetExistsNotSaidMessageDialogText(string sceneName)
	{
		var term = TermDefinition.Instance;
		return term.ChatNotSayWarningMessage + sceneName + term.ChatMovePageMessage;
	}

	protected void OpenConfirmationDialog(string message, Action onAccepted)
	{
		var button1 = new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Accept, (f) => {
			if(onAccepted != null)
			{
				onAccepted();
			}
			GameModel.Current.CloseDialog();
		});
		var button2 = new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Decline, onDeclineButtonClicked);
		GameModel.Current.ShowDialog(message, (List<EZGUI.IUIListObject>)null, (CommonDialogWindow.ICommonDialogButton)button1, (CommonDialogWindow.ICommonDialogButton)button2,
									 CommonDialogWindow.DialogSize.SmallWide, CommonDialogWindow.AlignmentType.Center, TermDefinition.Instance.ConfirmationDialogTitle);
	}

	/// <summary>
	/// 座標部分をURLタグ付きで置き換える
	/// </summary>
	protected string WrapMapPositionWithURLTag(string text)
	{
		return mapPositionRegex.Replace(text, m => {
			// Values too large for an int make int.Parse throw OverflowException inside the
			// replace.
			int x = int.Parse(m.Groups[1].ToString());
			int y = int.Parse(m.Groups[2].ToString());
			// 正常な座標ならURLタグを付けて色を変えて返す
			if (CheckValidMapPosition(x, y))
			{
				string mapPosition = x.ToString() + "," + y.ToString();
				mapPosition = mapPosition.WrapTextWithUnderlineTag();
				mapPosition = " " + mapPosition + " ";
				// The URL holds the raw match including its surrounding spaces; OnMapPositionClick
				// runs the same regex on it to get x and y back.
				mapPosition = mapPosition.WrapTextWithURLTag(string.Format(mapPositionURLFormat, m.Value));
				return mapPosition.WrapTextWithColorTag(mapPositionColorTag);
			}
			// 不正ならマッチしたものをそのまま返す
			else
			{
				// Group 0 is the whole match, so an out-of-range coordinate is left as written.
				return m.Groups[0].ToString();
			}
		});
	}

	/// <summary>
	/// ユーザIDのURLタグ付きを作る
	/// </summary>
	protected string AddUserIdWithURLTag(string text, string userId)
	{
		return text.WrapTextWithURLTag(string.Format(userIDURLFormat, userId));
	}

	/// <summary>
	/// テキスト内にあるHTMLのタグを置換する
	/// </summary>
	protected string ReplaceHTMLTag(string text)
	{
		string replaceBr = brTagRegex.Replace(text, "\n");
		string replaceBlockquote = strongTagRegex.Replace(replaceBr, "$1".WrapTextWithColorTag(cardNameColorTag));
		return htmlTagRegex.Replace(replaceBlockquote, "");
	}

	/// <summary>
	/// 日付を「何日前」の表記にして返す
	/// 24時間以内なら時間表記を返す
	/// </summary>
	protected string NormalizeDateText(string dateText)
	{
		var date = DateTime.Parse(dateText);
		// Under one whole day shows the clock time; otherwise it shows the whole number of days,
		// so 47 hours gives 1.
		TimeSpan time = GameModel.Current.Now - date; //本当に現在
		if(time.Days == 0)
		{
			 return date.ToString("HH:mm");
		}
		else
		{
			return string.Format(TermDefinition.Instance.ChatMessageDateFormat, time.Days.ToString());
		}
	}

	/// <summary>
	/// マイマップ位置を見て正常な値か判定する
	/// マップの最大値からチェックできる
	/// </summary>
	private bool CheckValidMapPosition(int x, int y)
	{
		// The map is centred on 0,0. A size of 601 gives a border of 300, which allows -300 to 300
		// on both axes.
		var border = (GameModel.Current.Master.SmallMasters.Data.WorldMapSize - 1) / 2;
		return x <= border
			&& x >= -border
			&& y <= border
			&& y >= -border;
	}

// event methods /////////////////////////////////////////////////////////////
	public void OnDeleteButtonClick()
	{
		if(deleteButtonClicked != null)
		{
			deleteButtonClicked(this);
		}
	}

	/// <summary>
	/// 座標クリック時のルーチン
	/// </summary>
	private void OnMapPositionClick(string url)
	{
		if(mapPositionClicked == null)
		{
			return;
		}
		var m = mapPositionRegex.Match(url);
		if(!m.Success)
		{
			return;
		}
		// The clicked URL comes from our own tag, so both groups here are the digits that were
		// already accepted.
		int x = int.Parse(m.Groups[1].ToString());
		int y = int.Parse(m.Groups[2].ToString());
		mapPositionClicked(x, y);
	}

	/// <summary>
	/// 名前クリック時のルーチン
	/// </summary>
	private void OnUserNameClick(string url)
	{
		var m = userIDRegex.Match(url);
		if(!m.Success)
		{
			return;
		}
		int userId = int.Parse(m.Groups[0].ToString());
		if (userNameClicked != null)
		{
			userNameClicked(userId);
		}
	}

	void OnClick()
	{
		// ヒットポイントからURLを取得
		string url = message.GetUrlAtPosition(UICamera.lastHit.point);
		if(string.IsNullOrEmpty(url))
		{
			return;
		}
		// ヒットしたURLの種類によって適切な処理をする
		// 座標
		if(url.Contains(mapPositionURL))
		{
			OnMapPositionClick(url);
		}
		// ユーザ名
		else if(url.Contains(userIDURL))
		{
			OnUserNameClick(url);
		}
	}

	void SetBackgroundColorEvenOfFriendlyAllianceGroup()
	{
		backgroundColorEven.r = 0.901f;
		backgroundColorEven.g = 0.898f;
		backgroundColorEven.b = 0.639f;
		backgroundColorEven.a = 1f;
	}

	void SetBackgroundColorEvenOfLegionGroup()
	{
		backgroundColorEven.r = 0.901f;
		backgroundColorEven.g = 0.898f;
		backgroundColorEven.b = 0.639f;
		backgroundColorEven.a = 1f;
	}

	void SetBackgroundColorEvenOfPrivateChatGroup()
	{
		backgroundColorEven.r = 0.835f;
		backgroundColorEven.g = 0.835f;
		backgroundColorEven.b = 0.949f;
		backgroundColorEven.a = 1f;
	}

	void SetBackgroundColorEvenOfWorldhatGroup()
	{
		backgroundColorEven.r = 0.780f;
		backgroundColorEven.g = 0.921f;
		backgroundColorEven.b = 0.862f;
		backgroundColorEven.a = 1f;
	}

	void SetBackgroundColorEvenOfNormal()
	{
		backgroundColorEven.r = 0.847f;
		backgroundColorEven.g = 0.847f;
		backgroundColorEven.b = 0.847f;
		backgroundColorEven.a = 1f;
	}

	/// <summary>
	/// 未読表示を更新する
	/// </summary>
	/// <returns>このインスタンスの処理が終わった場合はtrueを返す</returns>
	public bool UpdateUnreadTime(float frameSeconds)
	{
		bool isEnd = true;

		if(!Info.UnreadFlg || newIcon == null)
		{
			return isEnd;
		}
		unreadTimeWork -= frameSeconds;

		if(unreadTimeWork <= 0f)
		{
			// UnreadFlgを先にfalseにすると、タスクが完了する前にNGUIGridRecycleでこのオブジェクトが使われてしまい、処理が途中状態のまま表示されてしまう
			Color iconColor = newIcon.color;
			iconColor.a = 1f;
			newIcon.color = iconColor;
			// Cleared here so the next update call returns true at once and the fade starts only
			// once.
			Info.UnreadFlg = false;

			var task = new Task(FadeOutNewIcon());
			task = task.OnComplete(t => {
				// newアイコンの非表示
				if(newIcon != null)
				{
					Utility.SetActiveSelf(newIcon.gameObject, false);
					iconColor = newIcon.color;
					iconColor.a = 1f;
					newIcon.color = iconColor;
				}
			});
			GameModel.Current.StartTask(task);
		}
		else
		{
			// Returns false only while the countdown is still running.
			isEnd = false;
		}

		return isEnd;
	}

	/// <summary>
	/// NEWアイコンをフェードアウトさせる
	/// </summary>
	private IEnumerator FadeOutNewIcon()
	{
		bool fadeOut = false;
		// Dividing by timeScale makes the fade take three real seconds whatever timeScale is; a
		// zero scale is replaced by 1 to avoid dividing by zero.
		float timeScale = Time.timeScale;
		if(timeScale <= 0)
		{
			timeScale = 1f;
		}
		while(!fadeOut)
		{
			// 機種間の性能差による速度差を吸収する
			float frameSeconds = Time.deltaTime / timeScale;

			Color iconColor = newIcon.color;
			iconColor.a -= (frameSeconds / fadeOutWaitNewIcon);
			if (0 < iconColor.a)
			{
				newIcon.color = iconColor;	
				// The loop leaves the last positive alpha in place; OnComplete hides the icon and
				// sets alpha back to 1.
				yield return null;
			}
			else
			{
				fadeOut = true;
			}
		}
	}

	/// <summary>
	/// 背景色を更新する
	/// </summary>
	/// <param name="index">Index.</param>
	public void RefreshBackgroundColor(int index)
	{
		if(Info.DispGroupType == ChatDispGroupType.FriendlyAllianceGroup)
		{
			SetBackgroundColorEvenOfFriendlyAllianceGroup();
		}
		else if(Info.DispGroupType == ChatDispGroupType.LegionGroup || Info.DispGroupType == ChatDispGroupType.LegionFortFallInfoGroup)
		{
			SetBackgroundColorEvenOfLegionGroup();
		}
		else if(Info.DispGroupType == ChatDispGroupType.PrivateChatGroup)
		{
			SetBackgroundColorEvenOfPrivateChatGroup();
		}
		else if(Info.DispGroupType == ChatDispGroupType.WorldGroup)
		{
			SetBackgroundColorEvenOfWorldhatGroup();
		}
		else
		{
			SetBackgroundColorEvenOfNormal();
		}
		// Odd indexes always get the fixed light grey; even indexes get the colour for the group.
		background.color = (index % 2) != 0 ? backgroundColorOdd : backgroundColorEven;
	}

	/// <summary>
	/// 既読にする
	/// </summary>
	public void SetAlreadyReaded()
	{
		Info.UnreadFlg = false;
		// newIcon is used here without a null check, unlike in UpdateUnreadTime.
		Utility.SetActiveSelf(newIcon.gameObject, false);
		Color iconColor = newIcon.color;
		iconColor.a = 1f;
		newIcon.color = iconColor;
	}
}
