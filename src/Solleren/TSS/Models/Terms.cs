/*
 * Holds display text keyed by name, filled by parsing tab-separated text and read back either
 * through a string indexer or through named properties that each read one fixed key. Load splits
 * the text into lines, drops lines that begin with a slash or have no tab, strips U+FEFF
 * characters from the key and turns written backslash-n sequences in the value into real line
 * breaks, then stores each pair in one shared dictionary. Load has to run before reading. The
 * indexer answers an unknown key with an empty string, while every named property reads the
 * dictionary indexer directly and throws KeyNotFoundException for a key Load never supplied.
 * Repeated Load calls merge into the same dictionary, and later lines replace earlier values under
 * the same key.
 */
using System;
using System.Collections.Generic;

namespace Solleren.TSS.Models {
	/// <summary>タームデータ</summary>
	public partial class Terms {
		/// <summary>
		/// The single store of term text, keyed by the first tab field of each loaded line. It uses
		/// the default string comparer, so lookups are ordinal and case-sensitive: "On" and "ON",
		/// which are both read by properties below, are separate entries and each needs its own
		/// line in the loaded text. The field initializer creates it once and nothing replaces or
		/// clears it, so every entry Load adds stays for the lifetime of the instance.
		/// </summary>
		private Dictionary<string, string> _terms = new Dictionary<string, string>();
		/// <summary>
		/// Starts with an empty table. Until Load has run, the indexer returns an empty string for
		/// every key, and every named property throws KeyNotFoundException because its key is not
		/// yet present.
		/// </summary>
		public Terms() { }
		/// <summary>
		/// Lenient lookup for callers that hold the key as a string, for example one built or
		/// chosen at run time. It is read-only, so entries only enter through Load. A missing key
		/// gives string.Empty rather than an exception, which means a caller cannot tell an absent
		/// term from one loaded with an empty value: the line "Hint" followed by a tab and nothing
		/// else stores "" under "Hint". A null key is not guarded and makes TryGetValue throw
		/// ArgumentNullException.
		/// </summary>
		public string this[string key] {
			// Uses a single TryGetValue, which answers presence and value in one hash lookup. A
			// ContainsKey check followed by the dictionary indexer would search the table twice
			// for the same result.
			get {
				// Receives the stored text on a hit. On a miss TryGetValue sets it to null, but
				// that null is never returned, because the miss path below returns an empty string
				// instead.
				string value;
				if (_terms.TryGetValue(key, out value)) {
					// Returns the stored text unchanged. Any line breaks in it were already
					// produced by Load from written backslash-n escapes.
					return value;
				}
				// Fallback for absent keys. The named properties below do not share this fallback:
				// they use the dictionary's own indexer, so the same missing key is an empty
				// string here but an exception there.
				return string.Empty;
			}
		}
		/// <summary>
		/// Parses tab-separated term text and merges it into the table. Each line is read as key,
		/// tab, value, and any further tab fields are ignored. The table is not cleared first, so a
		/// second call adds new keys and overwrites repeated ones while keeping all others. A null
		/// argument fails at Split with NullReferenceException. An empty string yields one empty
		/// line, which has no tab and is skipped, so the table is left unchanged.
		/// </summary>
		public void Load( string termDefinition ) {
			// Only '\n' breaks lines. For text with Windows line endings, "Ok", a tab, "Done" and
			// then CR LF give a line that still ends in '\r'. That '\r' stays at the end of the
			// second field and becomes part of the stored value; on a line with three or more
			// fields it falls into the ignored last field instead. A trailing newline at the end
			// of the text produces an empty last element, which the tab check skips.
			string[]	Lines	= termDefinition.Split('\n');
			// Lines are processed in text order. This matters because a key that appears twice
			// keeps the value from its last occurrence.
			foreach( string Line in Lines ) {
				// Lines whose very first character is a slash are comment lines, such as "//
				// section" or "/note". The check runs on the raw line, so a line indented with
				// spaces before its slash is not treated as a comment and is judged by the tab
				// check like any other. Because of this check, a key that itself begins with a
				// slash can never be loaded.
				if ( Line.StartsWith("/") ) {		continue;	}

				// Splits on every tab. "Cancel", tab, "Cancel", tab, "extra" gives three parts,
				// and only the first two are used. Empty fields keep their place, so a line
				// starting with a tab gives an empty key and a line ending right after its first
				// tab gives an empty value.
				string[] StringParts = Line.Split('\t');
				// Drops lines that have no tab: blank lines, the empty piece after a trailing
				// newline, and any stray text. These lines are skipped silently, so a term whose
				// tab was turned into spaces simply goes missing, and its named property then
				// throws when read.
				if ( StringParts.Length < 2 ) {		continue;	}

				string key   = StringParts[0].Replace("\uFEFF", string.Empty);
				// Turns the two-character escape, a backslash followed by n, into a real line
				// feed. A raw line feed could not be written inside a value, because the split
				// above would end the line there. Example: the field Line1, backslash, n, Line2
				// becomes "Line1", a newline, then "Line2". No other escapes are handled, so a
				// written backslash-t stays as two characters. U+FEFF is only removed from keys,
				// never from values.
				string value = StringParts[1].Replace("\\n", "\n");
				// Indexer assignment adds or replaces, so duplicate keys never throw, whereas Add
				// would raise ArgumentException on the second occurrence. With "Ok", tab, "Yes"
				// earlier and "Ok", tab, "OK" later, Ok reads "OK".
				_terms[key] = value;
			}
		}

		/// <summary>共通_copyright</summary>
		public string Copyright { get { return _terms["Copyright"]; } }
		/// <summary>共通_Infomation</summary>
		public string Infomation { get { return _terms["Infomation"]; } }

		/// <summary>現在の~レベル</summary>
		public string CurrentLevel { get { return _terms["CurrentLevel"]; } }
		/// <summary>カード</summary>
		public string Card { get { return _terms["Card"]; } }
		/// <summary>属性(属性ラベル)</summary>
		public string ElementLabel { get { return _terms["ElementLabel"]; } }
		/// <summary>右矢印</summary>
		public string RightArrow { get { return _terms["RightArrow"]; } }
		/// <summary>下矢印</summary>
		public string DownArrow { get { return _terms["DownArrow"]; } }
		/// <summary>矢印（デザインから移行用ターム）</summary>
		public string DesignRightArrow { get { return _terms["DesignRightArrow"]; } }
		/// <summary>コンマ</summary>
		public string Comma { get { return _terms["Comma"]; } }
		/// <summary>コロン</summary>
		public string Colon { get { return _terms["Colon"]; } }
		/// <summary>乗算記号</summary>
		public string Times { get { return _terms["Times"]; } }
		/// <summary>丸</summary>
		public string Nought { get { return _terms["Nought"]; } }
		/// <summary>バツ印</summary>
		public string Cross { get { return _terms["Cross"]; } }
		/// <summary>単純なハイフン（入力時などのハイフン表現）</summary>
		public string Hyphen { get { return _terms["Hyphen"]; } }
		/// <summary>半角ハイフン</summary>
		public string Hyphen2 { get { return _terms["Hyphen2"]; } }
		/// <summary>全角ハイフン</summary>
		public string Hyphen3 { get { return _terms["Hyphen3"]; } }
		/// <summary>マイナス表記のハイフン</summary>
		public string Hyphen4 { get { return _terms["Hyphen4"]; } }
		/// <summary>省略記号</summary>
		public string Ellipsis { get { return _terms["Ellipsis"]; } }
		/// <summary>改行記号</summary>
		public string LineBreak { get { return _terms["LineBreak"]; } }
		/// <summary>パーセント記号</summary>
		public string Percentage { get { return _terms["Percentage"]; } }
		/// <summary>+</summary>
		public string Plus { get { return _terms["Plus"]; } }
		/// <summary>"所有"</summary>
		public string Own { get { return _terms["Own"]; } }
		/// <summary>"名前"</summary>
		public string Name { get { return _terms["Name"]; } }
		/// <summary>"World"(ワールドの略語)</summary>
		public string World { get { return _terms["World"]; } }
		/// <summary>おまかせ</summary>
		public string RandomDirection { get { return _terms["RandomDirection"]; } }
		/// <summary>内-北東</summary>
		public string InnerNorthEast { get { return _terms["InnerNorthEast"]; } }
		/// <summary>内-北西</summary>
		public string InnerNorthWest { get { return _terms["InnerNorthWest"]; } }
		/// <summary>内-南東</summary>
		public string InnerSouthEast { get { return _terms["InnerSouthEast"]; } }
		/// <summary>内-南西</summary>
		public string InnerSouthWest { get { return _terms["InnerSouthWest"]; } }
		/// <summary>外-北東</summary>
		public string OuterNorthEast { get { return _terms["OuterNorthEast"]; } }
		/// <summary>外-北西</summary>
		public string OuterNorthWest { get { return _terms["OuterNorthWest"]; } }
		/// <summary>外-南東</summary>
		public string OuterSouthEast { get { return _terms["OuterSouthEast"]; } }
		/// <summary>外-南西</summary>
		public string OuterSouthWest { get { return _terms["OuterSouthWest"]; } }
		/// <summary>おまかせの説明</summary>
		public string RandomDirectionDescription { get { return _terms["RandomDirectionDescription"]; } }
		/// <summary>内-北東の説明</summary>
		public string InnerNorthEastDescription { get { return _terms["InnerNorthEastDescription"]; } }
		/// <summary>内-北西の説明</summary>
		public string InnerNorthWestDescription { get { return _terms["InnerNorthWestDescription"]; } }
		/// <summary>内-南東の説明</summary>
		public string InnerSouthEastDescription { get { return _terms["InnerSouthEastDescription"]; } }
		/// <summary>内-南西の説明</summary>
		public string InnerSouthWestDescription { get { return _terms["InnerSouthWestDescription"]; } }
		/// <summary>外-北東の説明</summary>
		public string OuterNorthEastDescription { get { return _terms["OuterNorthEastDescription"]; } }
		/// <summary>外-北西の説明</summary>
		public string OuterNorthWestDescription { get { return _terms["OuterNorthWestDescription"]; } }
		/// <summary>外-南東の説明</summary>
		public string OuterSouthEastDescription { get { return _terms["OuterSouthEastDescription"]; } }
		/// <summary>外-南西の説明</summary>
		public string OuterSouthWestDescription { get { return _terms["OuterSouthWestDescription"]; } }
		/// <summary>並び替え</summary>
		public string Sort { get { return _terms["Sort"]; } }
		/// <summary>絞込み</summary>
		public string Filter { get { return _terms["Filter"]; } }
		/// <summary>金貨</summary>
		public string Gold { get { return _terms["Gold"]; } }
		/// <summary>Clear Point</summary>
		public string ClearPoint { get { return _terms["ClearPoint"]; } }
		/// <summary>Minutes Clear Point</summary>
		public string MinutesClearPoint { get { return _terms["MinutesClearPoint"]; } }
		/// <summary>魔法石</summary>
		public string Mana { get { return _terms["Mana"]; } }
		/// <summary>クリスタル</summary>
		public string Crystal { get { return _terms["Crystal"]; } }
		/// <summary>特産物（人口）</summary>
		public string Population { get { return _terms["Population"]; } }
		/// <summary>人口単位</summary>
		public string PopulationUnit { get { return _terms["PopulationUnit"]; } }
		/// <summary>名声値</summary>
		public string Fame { get { return _terms["Fame"]; } }

		/// <summary>”「%d」名声'</summary>
		public string UsingFame { get { return _terms["UsingFame"]; } }
		/// <summary>”所持名声'</summary>
		public string RequireFame { get { return _terms["RequireFame"]; } }
		/// <summary>”名声不足'</summary>
		public string LackOfFame { get { return _terms["LackOfFame"]; } }

		/// <summary>”～まで'</summary>
		public string LevelLimit { get { return _terms["LevelLimit"]; } }
		/// <summary>”＞＞　'</summary>
		public string Of { get { return _terms["Of"]; } }

		/// <summary>”~Level up'</summary>
		public string LevelUp { get { return _terms["LevelUp"]; } }
		/// <summary>”Is necessary'</summary>
		public string isNessary { get { return _terms["isNessary"]; } }
		/// <summary>”Required Fame'</summary>
		public string RequiredFame { get { return _terms["RequiredFame"]; } }
		/// <summary>”Current Fame'</summary>
		public string CurrentFame { get { return _terms["CurrentFame"]; } }
		/// <summary>”Total Fame'</summary>
		public string TotalFame { get { return _terms["TotalFame"]; } }

		/// <summary>ブックマーク</summary>
		public string Bookmark { get { return _terms["Bookmark"]; } }
		/// <summary>ブックマーク解除</summary>
		public string BookmarkRelease { get { return _terms["BookmarkRelease"]; } }
		/// <summary>移動</summary>
		public string Move { get { return _terms["Move"]; } }
		/// <summary>～へ移動</summary>
		public string GoTo { get { return _terms["GoTo"]; } }
		/// <summary>～から移動</summary>
		public string BackTo { get { return _terms["BackTo"]; } }
		/// <summary>かつ</summary>
		public string And { get { return _terms["And"]; } }
		/// <summary>または</summary>
		public string Or { get { return _terms["Or"]; } }

		/// <summary>"領地"</summary>
		public string TerritoryBase { get { return _terms["TerritoryBase"]; } }
		/// <summary>が消滅しました。</summary>
		public string WasDeleted { get { return _terms["WasDeleted"]; } }

		/// <summary>[TSS]情報取得エラー===タイトルOK</summary>
		public string ErrorText { get { return _terms["ErrorText"]; } }
		/// <summary>[TSS]情報取得エラー===タイトルOK2</summary>
		public string ReloadText { get { return _terms["ReloadText"]; } }
		/// <summary>[TSS]ダウンロードファイルが手順通りに進めてないエラー</summary>
		public string AssetBundleIsIncomplete { get { return _terms["AssetBundleIsIncomplete"]; } }

		/// <summary>%dの金貨や%uのマナなどを表示するときに使う記号</summary>
		public string MoneySymbol { get { return _terms["MoneySymbol"]; } }
		/// <summary>終了文字（終了は完了での流用）</summary>
		public string Done { get { return _terms["Done"]; } }
		/// <summary>日</summary>
		public string Day { get { return _terms["Day"]; } }
		/// <summary>00時間00分</summary>
		public string HourMinutes { get { return _terms["HourMinutes"]; } }
		/// <summary>時間</summary>
		public string Hours { get { return _terms["Hours"]; } }
		/// <summary>分</summary>
		public string Minutes { get { return _terms["Minutes"]; } }
		/// <summary>秒</summary>
		public string Seconds { get { return _terms["Seconds"]; } }
		/// <summary>表示名称：NPC</summary>
		public string NPC { get { return _terms["NPC"]; } }
		/// <summary>消費</summary>
		public string Consumption { get { return _terms["Consumption"]; } }
		/// <summary>作成時の消費</summary>
		public string ConsumptionMP { get { return _terms["ConsumptionMP"]; } }
		/// <summary>所持</summary>
		public string Possession { get { return _terms["Possession"]; } }
		/// <summary>編集</summary>
		public string Edit { get { return _terms["Edit"]; } }
		/// <summary>売却</summary>
		public string Sell { get { return _terms["Sell"]; } }
		/// <summary>消費</summary>
		public string Consume { get { return _terms["Consume"]; } }
		/// <summary>なし</summary>
		public string Nothing { get { return _terms["Nothing"]; } }


		/// <summary>ゲーム・契約者情報の参照に失敗しました。</summary>
		public string FileAccessViolation { get { return _terms["FileAccessViolation"]; } }
		/// <summary>システムエラー</summary>
		public string SystemErrorMessage { get { return _terms["SystemErrorMessage"]; } }

		/// <summary>属性の有利不利の論理名</summary>
		public string AdvantageElementLabel { get { return _terms["AdvantageElementLabel"]; } }
		/// <summary>属性の有利不利の論理名</summary>
		public string WeakElementLabel { get { return _terms["WeakElementLabel"]; } }

		/// <summary>居城</summary>
		public string Tu { get { return _terms["Tu"]; } }
		/// <summary>ユーザー名</summary>
		public string UserName { get { return _terms["UserName"]; } }		

		/// <summary>”報酬”</summary>
		public string Reward { get { return _terms["Reward"]; } }		
		/// <summary>”開始”</summary>
		public string On { get { return _terms["On"]; } }		
		/// <summary>”終了”</summary>
		public string Off { get { return _terms["Off"]; } }		
		/// <summary>”開始”</summary>
		public string ON { get { return _terms["ON"]; } }		
		/// <summary>”終了”</summary>
		public string OFF { get { return _terms["OFF"]; } }		
		/// <summary>”順位”</summary>
		public string Rank { get { return _terms["Rank"]; } }		
		/// <summary>”最終更新”</summary>
		public string Update { get { return _terms["Update"]; } }		
		/// <summary>”区分”</summary>
		public string Section { get { return _terms["Section"]; } }		
		/// <summary>”対象表”</summary>
		public string Table { get { return _terms["Table"]; } }		
		/// <summary>”件'</summary>
		public string Affair { get { return _terms["Affair"]; } }		
		/// <summary>”詳しく'</summary>
		public string MoreHelp { get { return _terms["MoreHelp"]; } }		
		/// <summary>”NEW'</summary>
		public string New { get { return _terms["New"]; } }		
		/// <summary>”なし'</summary>
		public string NoneTime { get { return _terms["NoneTime"]; } }		
		/// <summary>”年'</summary>
		public string Year { get { return _terms["Year"]; } }		
		/// <summary>”月'</summary>
		public string Month { get { return _terms["Month"]; } }		
		/// <summary>”協働者'</summary>
		public string Collabo { get { return _terms["Collabo"]; } }		
		/// <summary>”場所'</summary>
		public string Position { get { return _terms["Position"]; } }		
		/// <summary>”領地/国"</summary>
		public string PositionFormat { get { return _terms["PositionFormat"]; } }		
		/// <summary>”%s/%sマス"</summary>
		public string AreaFormat { get { return _terms["AreaFormat"]; } }

		/// <summary>[TSS]登録時の確認ダイアログ時に与える文言ターム</summary>
		public string ConfirmDetails { get { return _terms["ConfirmDetails"]; } }
		/// <summary>[TSS]タイトルへ戻ることを確認する文言ターム</summary>
		public string BackToTitleMessage { get { return _terms["BackToTitleMessage"]; } }
		/// <summary>[TSS]ゲーム画面へ戻ることを伝える文言ターム</summary>
		public string BackToGameMessage { get { return _terms["BackToGameMessage"]; } }
		/// <summary>"進捗状況"</summary>
		public string Progresses { get { return _terms["Progresses"]; } }
		/// <summary>"開始"</summary>
		public string Begining { get { return _terms["Begining"]; } }
		/// <summary>"始"</summary>
		public string Start { get { return _terms["Start"]; } }
		/// <summary>同意する</summary>
		public string Accept { get { return _terms["Accept"]; } }
		/// <summary>同意しない</summary>
		public string Decline { get { return _terms["Decline"]; } }
		/// <summary>決定</summary>
		public string Ok { get { return _terms["Ok"]; } }
		/// <summary>""戻る</summary>
		public string Back { get { return _terms["Back"]; } }
		/// <summary>""閉じる</summary>
		public string Close { get { return _terms["Close"]; } }
		/// <summary>""スキップ</summary>
		public string Skip { get { return _terms["Skip"]; } }
		/// <summary>は詳細</summary>
		public string Detail { get { return _terms["Detail"]; } }
		/// <summary>は変更</summary>
		public string Change { get { return _terms["Change"]; } }
		/// <summary>はキャンセル</summary>
		public string Cancel { get { return _terms["Cancel"]; } }
		/// <summary>はキャンセル</summary>
		public string Cancellation { get { return _terms["Cancellation"]; } }
		/// <summary>""詳細を表示</summary>
		public string ShowDetails { get { return _terms["ShowDetails"]; } }
		/// <summary>""詳細を隠す</summary>
		public string HideDetails { get { return _terms["HideDetails"]; } }
		/// <summary>""Confirm</summary>
		public string Confirm { get { return _terms["Confirm"]; } }
		/// <summary>""変更が必要</summary>
		public string NeedChange { get { return _terms["NeedChange"]; } }
		/// <summary>"削除"</summary>
		public string Delete { get { return _terms["Delete"]; } }
		/// <summary>"削除を実行"</summary>
		public string RunDelete { get { return _terms["RunDelete"]; } }
		/// <summary>"登録"</summary>
		public string Register { get { return _terms["Register"]; } }
		/// <summary>"お問い合わせ"</summary>
		public string Inquiry { get { return _terms["Inquiry"]; } }
		/// <summary>お問い合わせ先メールアドレス</summary>
		public string InquiryMailAddress { get { return _terms["InquiryMailAddress"]; } }
		/// <summary>"販売所"</summary>
		public string Store { get { return _terms["Store"]; } }
		/// <summary>"入る"</summary>
		public string EnterToGame { get { return _terms["EnterToGame"]; } }
		/// <summary>"次へ"</summary>
		public string Next { get { return _terms["Next"]; } }
		/// <summary>"前へ"</summary>
		public string Prev { get { return _terms["Prev"]; } }
		/// <summary>"削除メッセージ"</summary>
		public string DeleteConfirmText { get { return _terms["DeleteConfirmText"]; } }
		/// <summary>"再確認メッセー"</summary>
		public string DeleteReconfirmText { get { return _terms["DeleteReconfirmText"]; } }
		/// <summary>"入荷予約完了"</summary>
		public string ReserveConfirmText { get { return _terms["ReserveConfirmText"]; } }
		/// <summary>"適用"</summary>
		public string Submit { get { return _terms["Submit"]; } }
		/// <summary>"自動設定"</summary>
		public string AutoSet { get { return _terms["AutoSet"]; } }
		/// <summary>"クリア"</summary>
		public string Clear { get { return _terms["Clear"]; } }
		/// <summary>[TSS]タイムアウト時の通信の文言定義</summary>
		public string TimeoutErrorMessage { get { return _terms["TimeoutErrorMessage"]; } }
		/// <summary>[TSS]チュートリアルのクリア報酬</summary>
		public string ClearTutorialMessage { get { return _terms["ClearTutorialMessage"]; } }
		/// <summary>[TSS]クエストのクリア報酬</summary>
		public string ClearQuestMessage { get { return _terms["ClearQuestMessage"]; } }
		/// <summary>[TSS]最大登録本数をオーバーしている場合</summary>
		public string MaxRegisterCountMessage { get { return _terms["MaxRegisterCountMessage"]; } }
		/// <summary>[TSS]空白地帯の名称</summary>
		public string NoVacancyDirection { get { return _terms["NoVacancyDirection"]; } }
		/// <summary>[TSS]場所の指示無しで戦争に出す際に、置けない領地先が混じっていた場合</summary>
		public string UnselectableDirection { get { return _terms["UnselectableDirection"]; } }


		/// <summary>ゲーム中にAndroidの戻るボタンを押した時に表示されるWindowのタイトル</summary>
		public string GameEscapeDialogTitle { get { return _terms["GameEscapeDialogTitle"]; } }
		/// <summary>ゲーム中にAndroidの戻るボタンを押した時に表示されるWindowの説明文</summary>
		public string GameEscapeDialogMessage { get { return _terms["GameEscapeDialogMessage"]; } }
		/// <summary>確認Windowのタイトル</summary>
		public string ConfirmationDialogTitle { get { return _terms["ConfirmationDialogTitle"]; } }
		/// <summary>ゲーム中にタイトルへ戻る場合に表示されるWindowの説明文</summary>
		public string ReturnTitleDialogMessage { get { return _terms["ReturnTitleDialogMessage"]; } }
		/// <summary>エラーWindowのタイトル</summary>
		public string ErrorDialogTitle { get { return _terms["ErrorDialogTitle"]; } }
		/// <summary>通信エラーの定型文</summary>
		public string NetworkError { get { return _terms["NetworkError"]; } }
		/// <summary>ゲーム内へのログイン失敗時に表示される定型文</summary>
		public string GameLoginErrorMessage { get { return _terms["GameLoginErrorMessage"]; } }
		/// <summary>ゲーム内でのサーバーから帰ってきた値がおかしかった際に表示される定型文</summary>
		public string InvalidServerResponseMessage { get { return _terms["InvalidServerResponseMessage"]; } }
		/// <summary>スクロールページのフリック前のメッセージ</summary>
		public string ScrollPagerMessageBeforeFlicking { get { return _terms["ScrollPagerMessageBeforeFlicking"]; } }
		/// <summary>スクロールページのフリック後のメッセージ</summary>
		public string ScrollPagerMessageAfterFlicking { get { return _terms["ScrollPagerMessageAfterFlicking"]; } }
		/// <summary>情報をクリップボードにコピーした際のメッセージ</summary>
		public string ClipBoardCopyMessage { get { return _terms["ClipBoardCopyMessage"]; } }
		/// <summary>クリップボードにコピーするマップ上のタイル情報</summary>
		public string TileInfomationTextForClipBoardCopy { get { return _terms["TileInfomationTextForClipBoardCopy"]; } }
		/// <summary>チェックボックスで確認した際に表示される確認文言</summary>
		public string CheckBoxConfirmationText { get { return _terms["CheckBoxConfirmationText"]; } }
		/// <summary>施設付きのカードを確認した際に表示される確認文言</summary>
		public string HasEnchantedConfirmation { get { return _terms["HasEnchantedConfirmation"]; } }
		/// <summary>スコップで施設を撤去する際の確認文言</summary>
		public string ConfirmInitCard { get { return _terms["ConfirmInitCard"]; } }
		/// <summary>新規村作成の_方位</summary>
		public string CastleDirection { get { return _terms["CastleDirection"]; } }
		/// <summary>連邦</summary>
		public string Legion { get { return _terms["Legion"] ; } }
		/// <summary>"引継ぎ"</summary>
		public string TransferAccount { get { return _terms["TransferAccount"] ; } }
		/// <summary>"壊滅"</summary>
		public string Destruction { get { return _terms["Destruction"] ; } }
		/// <summary>課金キャンセル時の文言</summary>
		public string CancelConfirmation { get { return _terms["CancelConfirmation"] ; } }
		/// <summary>設定</summary>
		public string Set { get { return _terms["Set"] ; } }
		/// <summary>
		/// Returns the text loaded under the key "GotoSite". Like the other named properties, it
		/// uses the dictionary indexer directly, so reading it before Load has supplied that key
		/// throws KeyNotFoundException instead of returning an empty string.
		/// </summary>
		public string GotoSite { get { return _terms["GotoSite"] ; } }
		/// <summary>
		/// Returns the value under "ReloadChargeCPList" exactly as loaded, including any line
		/// breaks Load produced from written backslash-n escapes. The key must match exactly in
		/// case, with no stray spaces or trailing carriage return.
		/// </summary>
		public string ReloadChargeCPList { get { return _terms["ReloadChargeCPList"] ; } }
		/// <summary>
		/// Reads the key "Lost". Code that may run before this key is loaded can call the string
		/// indexer with "Lost" instead, which gives an empty string rather than an exception.
		/// </summary>
		public string Lost { get { return _terms["Lost"] ; } }

		// ----- 以下TermDataGoogle から移行したもの
		/// <summary>”課金の購入確認'</summary>
		public string ConfirmPayment {get{ return _terms["ConfirmPayment"]; }}
		/// <summary>”Move Goods'</summary>
		public string MoveConfirmPayment {get{ return _terms["MoveConfirmPayment"]; }}
		/// <summary>”リストア処理完了'</summary>
		public string ConfirmRestoreTransaction {get{ return _terms["ConfirmRestoreTransaction"]; }}
		/// <summary>”[TSS]現在、リストアできる商品はありません。'</summary>
		public string NoRestoreItem {get{ return _terms["NoRestoreItem"]; }}
		/// <summary>”商品情報取得失敗レスポ'</summary>
		public string ItemDataRequestFailed {get{ return _terms["ItemDataRequestFailed"]; }}
		/// <summary>”アマゾンの購入履歴取得失敗'</summary>
		public string AmazonPurchaseUpdatesRequestFailedEvent {get{ return _terms["AmazonPurchaseUpdatesRequestFailedEvent"]; }}
		/// <summary>”課金の結果、加算できた。'</summary>
		public string ChargeCPComplete {get{ return _terms["ChargeCPComplete"]; }}
		/// <summary>”課金に失敗しました。'</summary>
		public string ChargeCPFailed {get{ return _terms["ChargeCPFailed"]; }}
		/// <summary>”削除に失敗しました('</summary>
		public string DeleteResopondMessage {get{ return _terms["DeleteResopondMessage"]; }}
		/// <summary>”１端末で購入できる数'</summary>
		public string LimitStockMessage {get{ return _terms["LimitStockMessage"]; }}
		/// <summary>”入荷予約た1件'</summary>
		public string ReserveStockResopondMessage {get{ return _terms["ReserveStockResopondMessage"]; }}
		/// <summary>"所用時"</summary>
		public string RequiredTime {get{ return _terms["RequiredTime"]; }}
		/// <summary>"Level"</summary>
		public string LevelUpCompletionTime {get{ return _terms["LevelUpCompletionTime"]; }}
		/// <summary>"帰宅完了"</summary>
		public string ToVillageCompletionTime {get{ return _terms["ToVillageCompletionTime"]; }}
		/// <summary>"完了"</summary>
		public string ToTerritoryCompletionTime {get{ return _terms["ToTerritoryCompletionTime"]; }}
		/// <summary>"壊滅完了"</summary>
		public string DestructionCompletionTime {get{ return _terms["DestructionCompletionTime"]; }}
		/// <summary>"Hunting ended"</summary>
		public string HuntingCompletionTime {get{ return _terms["HuntingCompletionTime"]; }}
		/// <summary>"継続登録失敗時の文言"</summary>
		public string FailedRegisterContinuationMessage {get{ return _terms["FailedRegisterContinuationMessage"]; }}
		/// <summary>"本ゲームを初めて遊ぶ場合の文言"</summary>
		public string NewGameStartMessage {get{ return _terms["NewGameStartMessage"]; }}
		/// <summary>"アカウントが存在しない場合の文言"</summary>
		public string NotExsistAcountMessage {get{ return _terms["NotExsistAcountMessage"]; }}
		/// <summary>"新規ログイン時の認証の文言"</summary>
		public string NewLoginActivationAuthMessage {get{ return _terms["NewLoginActivationAuthMessage"]; }}
		/// <summary>"ログイン済み端末の認証の文言"</summary>
		public string AlreadyLoginActivationAuthMessage {get{ return _terms["AlreadyLoginActivationAuthMessage"]; }}
		/// <summary>"ゲームを終了してもよろしい"</summary>
		public string GameExitDialogMessage {get{ return _terms["GameExitDialogMessage"]; }}
		/// <summary>"ゲームを強制終了する際の文言"</summary>
		public string GameForceExitDialogMessage {get{ return _terms["GameForceExitDialogMessage"]; }}
		/// <summary>"生年月日を登録してもよろしいです"</summary>
		public string ConfirmRegistrationOfBirthdate {get{ return _terms["ConfirmRegistrationOfBirthdate"]; }}
		/// <summary>"投稿完了した生年月日"</summary>
		public string CompleteRegistrationOfBirthdate {get{ return _terms["CompleteRegistrationOfBirthdate"]; }}
		/// <summary>"次回から表示しない"</summary>
		public string DoNotShowDialogAgain {get{ return _terms["DoNotShowDialogAgain"]; }}
		/// <summary>"未成年年齢'</summary>
		public string NoncompliantWarning {get{ return _terms["NoncompliantWarning"]; }}
		/// <summary>"情報取得失敗した"</summary>
		public string RackOfInformationAndGoToTitle {get{ return _terms["RackOfInformationAndGoToTitle"]; }}

		/// <summary>自領地-兵ツールチップ-「パラメータ」</summary>
		public string Parameter { get { return _terms["Parameter"]; } }		 	
		/// <summary>自領地-兵ツールチップ-「戦力値」</summary>
		public string CombatPower { get { return _terms["CombatPower"]; } }		 	
		/// <summary>自領地-兵ツールチップ-「合計戦力値」</summary>
		public string TotalCombatPower { get { return _terms["TotalCombatPower"]; } }		 	
		/// <summary>自領地-兵ツールチップ-「ＨＰ」</summary>
		public string HP { get { return _terms["HP"]; } }		 	
		/// <summary>自領地-兵ツールチップ-「ＭＰ」</summary>
		public string MP { get { return _terms["MP"]; } }		 	
		/// <summary>自領地-兵ツールチップ-「攻撃力」</summary>
		public string AttackPoint { get { return _terms["AttackPoint"]; } }		 	
		/// <summary>自領地-兵ツールチップ-「速度」</summary>
		public string SpeedPoint { get { return _terms["SpeedPoint"]; } }		 	
		/// <summary>自領地-兵ツールチップ-「行軍速度」</summary>
		public string MovePoint { get { return _terms["MovePoint"]; } }		 	
		/// <summary>自領地-兵ツールチップ-「破壊力」</summary>
		public string DestroyPower { get { return _terms["DestroyPower"]; } }		 	
		/// <summary>自領地-兵ツールチップ-「配下数」</summary>
		public string ServantCount { get { return _terms["ServantCount"]; } }		 	
		/// <summary>自領地-兵ツールチップ-「連合数」</summary>
		public string UnionCount { get { return _terms["UnionCount"]; } }		 	
																		
		/// <summary>自領地-兵ツールチップ-「ＨＰ調整」</summary>
		public string MaxHP { get { return _terms["MaxHP"]; } }		 	
		/// <summary>自領地-兵ツールチップ-「ＭＰ調整」</summary>
		public string MaxMP { get { return _terms["MaxMP"]; } }		 	
		/// <summary>自領地-兵ツールチップ-「攻撃力調整」</summary>
		public string BaseAttackPoint { get { return _terms["BaseAttackPoint"]; } }		 	
		/// <summary>自領地-兵ツールチップ-「速度調整」</summary>
		public string BaseSpeedPoint { get { return _terms["BaseSpeedPoint"]; } }		 	
		/// <summary>自領地-兵ツールチップ-「行軍速度調整」</summary>
		public string BaseMoveSpeed { get { return _terms["BaseMoveSpeed"]; } }		 	
		/// <summary>自領地-兵ツールチップ-「破壊力調整」</summary>
		public string BaseDestroyBuilding { get { return _terms["BaseDestroyBuilding"]; } }		 
		/// <summary>自領地-兵ツールチップ-「耐性情報表示」</summary>
		public string DisplayResistance { get { return _terms["DisplayResistance"]; } }		 
		/// <summary>自領地-兵ツールチップ-「耐性情報非表示」</summary>
		public string HideResistance { get { return _terms["HideResistance"]; } }		 
		/// <summary>自領地-兵ツールチップ-「配置」</summary>
		public string Deployment { get { return _terms["Deployment"]; } }		 	
		/// <summary>自領地-兵ツールチップ-「配置解除」</summary>
		public string UnDeployment { get { return _terms["UnDeployment"]; } }		 	
		/// <summary>自領地-兵ツールチップ-「助置」</summary>
		public string PlaceAssist { get { return _terms["PlaceAssist"]; } }		 	
		/// <summary>”戦意”</summary>
		public string Morale { get { return _terms["Morale"]; } }		 	
		/// <summary>”Lv'</summary>
		public string Lv { get { return _terms["Lv"]; } }		
		/// <summary>”＋EXP'</summary>
		public string EXPPlus { get { return _terms["EXPPlus"]; } }		
		/// <summary>”EXP'</summary>
		public string EXP { get { return _terms["EXP"]; } }		

		/// <summary>[TSS]行方不明の回復の残り時間</summary>
		public string RecoveryRemainingTime { get { return _terms["RecoveryRemainingTime"]; } }		
		/// <summary>[TSS]行方不明の回復の完了時間</summary>
		public string RecoveryCompletionTime { get { return _terms["RecoveryCompletionTime"]; } }		
		/// <summary>[TSS]戦争中の兵カードの回復の残り時間</summary>
		public string WarRecoveryRemainingTime { get { return _terms["WarRecoveryRemainingTime"]; } }
		/// <summary>[TSS]兵隊カードが強かった場合の表示文言</summary>
		public string RecoveryRemainingWarning { get { return _terms["RecoveryRemainingWarning"]; } }		

		/// <summary>自領地-兵ツールチップ-「基礎値表示」</summary>
		public string DisplayOnlyBaseParameter { get { return _terms["DisplayOnlyBaseParameter"]; } }		 	
		/// <summary>自領地-兵ツールチップ-「補助値込表示」</summary>
		public string DisplayIncludingBonusParameter { get { return _terms["DisplayIncludingBonusParameter"]; } }		 	
		/// <summary>兵ツールチップ-「スキル表示」</summary>
		public string Skill { get { return _terms["Skill"]; } }		 	

		/// <summary>”耐性'</summary>
		public string Enchant { get { return _terms["Enchant"]; } }		 	
		/// <summary>”魔本スキル'</summary>
		public string Ability { get { return _terms["Ability"]; } }		 	
		/// <summary>”助スキル'</summary>
		public string Assist { get { return _terms["Assist"]; } }		 					

		/// <summary>非カードについてのGoogle Code(ID)472での修正要望の対応</summary>
		public string Main { get { return _terms["Main"]; } }		

		/// <summary>非カードについてのGoogle Code(ID)472での修正要望の対応</summary>
		public string AssistCard { get { return _terms["AssistCard"]; } }		

		/// <summary>非カードについてのGoogle Code(ID)472での修正要望の対応</summary>
		public string MainCard { get { return _terms["MainCard"]; } }		

		/// <summary>非カードについてのGoogle Code(ID)472での修正要望の対応</summary>
		public string VillageCard { get { return _terms["VillageCard"]; } }	


		/// <summary>自領地-兵ツールチップ-「メインスキル表示」</summary>
		public string DisplayMain { get { return _terms["DisplayMain"]; } }		 	
		/// <summary>自領地-兵ツールチップ-「メインスキル非表示」</summary>
		public string HideMain { get { return _terms["HideMain"]; } }		 	
		/// <summary>自領地-兵ツールチップ-「サポートスキル表示」</summary>
		public string DisplayAssist { get { return _terms["DisplayAssist"]; } }		 	
		/// <summary>自領地-兵ツールチップ-「サポートスキル非表示」</summary>
		public string HideAssist { get { return _terms["HideAssist"]; } }		 	
		/// <summary>自領地-兵ツールチップ-「サポートカード選択」</summary>
		public string SelectAssistCard { get { return _terms["SelectAssistCard"]; } }		 	
		/// <summary>自領地-兵ツールチップ-「サポートカード捨てる」</summary>
		public string RemoveAssist { get { return _terms["RemoveAssist"]; } }		 	
		/// <summary>サポート付きカードでサポートカード表示がOFFの場合のサポートスキル表示</summary>
		public string AssistAbility { get { return _terms["AssistAbility"]; } }		 
		/// <summary>”抵抗'</summary>
		public string Resistance { get { return _terms["Resistance"]; } }		 
		/// <summary>”魔法ランク'</summary>
		public string AbilityRank { get { return _terms["AbilityRank"]; } }		 
		/// <summary>”スキル/魔法'</summary>
		public string SkillAndAbility { get { return _terms["SkillAndAbility"]; } }		 
		/// <summary>次のレベルまで</summary>
		public string ToNextLevel { get{ return _terms["ToNextLevel"]; } }		 
		/// <summary>招集限界</summary>
		public string LimitOfAffectable { get{ return _terms["LimitOfAffectable"]; } }		 
		/// <summary>残り時間表示</summary>
		public string DisplayRemainingTime { get { return _terms["DisplayRemainingTime"]; } }		 
		/// <summary>完了時間表示</summary>
		public string DisplayCompletionTime { get { return _terms["DisplayCompletionTime"]; } }		 
		/// <summary>魔法カードの有効期限</summary>
		public string DisplayExpirationTime { get { return _terms["DisplayExpirationTime"]; } }		 
		/// <summary>EXP</summary>
		public string Exp { get { return _terms["Exp"]; } }		 
		/// <summary>スキルEXP</summary>
		public string SkillExp { get { return _terms["SkillExp"]; } }
		/// <summary>城</summary>
		public string City { get { return _terms["City"]; } }
		/// <summary>マップを移動</summary>
		public string MoveToMap { get { return _terms["MoveToMap"]; } }
		/// <summary>施設建設のボタンの文言</summary>
		public string Construction { get { return _terms["Construction"]; } }
		/// <summary>施設建設出来る領地が選択された時の文言</summary>
		public string AcceptableConstructionVillage { get { return _terms["AcceptableConstructionVillage"]; } }
		/// <summary>施設の建設に必要な資材</summary>
		public string RequiredResources { get { return _terms["RequiredResources"]; } }
		/// <summary>施設の「資材残数表示」</summary>
		public string ScarcityOfResources { get { return _terms["ScarcityOfResources"]; } }
		/// <summary>「非制限モードは選択した領地に、施設建設可能です」の文言</summary>
		public string CanBuildOnlyNonLimitedMode { get { return _terms["CanBuildOnlyNonLimitedMode"]; } }
		/// <summary>「この領地は最大建設可能数まで建設されています」の文言</summary>
		public string IsBuildCountMax { get { return _terms["IsBuildCountMax"]; } }
		/// <summary>「主領地以外の領地に、施設建設が可能です」の文言</summary>
		public string CanBuildExceptHomeVillage { get { return _terms["CanBuildExceptHomeVillage"]; } }
		/// <summary>「主領地に、施設建設のみ可能です」の文言</summary>
		public string CanBuildOnlyHomeVillage { get { return _terms["CanBuildOnlyHomeVillage"]; } }
		/// <summary>「領地変更中」の文言</summary>
		public string ThisVillageChanging { get { return _terms["ThisVillageChanging"]; } }
		/// <summary>「落城中」の文言</summary>
		public string CastleFallEnd { get { return _terms["CastleFallEnd"]; } }
		/// <summary>「復興可能」の文言</summary>
		public string EnableRebuild { get { return _terms["EnableRebuild"]; } }
		/// <summary>「自領地に滞在可能兵数が表示される」の文言</summary>
		public string StayingPowerForVillage { get { return _terms["StayingPowerForVillage"]; } }
		/// <summary>「選択されている最低建設個数に満たない」場合の文言</summary>
		public string RequiredFacilityCount { get { return _terms["RequiredFacilityCount"]; } }
		/// <summary>「選択された施設が別の領地で建設指定されている場合」に表示される文言</summary>
		public string SameVillage { get { return _terms["SameVillage"]; } }
		/// <summary>「建設対象となる施設の直前の施設が建設されていない」場合に表示される文言</summary>
		public string RequiredFacility { get { return _terms["RequiredFacility"]; } }
		/// <summary>「建設依存元施設が建設されてない」場合に表示される文言</summary>
		public string RequiredFacilityForDependence { get { return _terms["RequiredFacilityForDependence"]; } }
		/// <summary>「選択された建設対象施設が設定出来ない領地の場合」に表示される文言</summary>
		public string CanNotBuildForDependance { get { return _terms["CanNotBuildForDependance"]; } }
		/// <summary>施設建設開始時の「領地名変更」の文言</summary>
		public string ChangeVillageName { get { return _terms["ChangeVillageName"]; } }
		/// <summary>施設建設開始時の「領地名を10文字以内で入力して下さい」の文言</summary>
		public string InputVillageNameDialogText { get { return _terms["InputVillageNameDialogText"]; } }
		/// <summary>施設建設開始時の「資源ボーナス数」の文言</summary>
		public string ResourceBonusAmount { get { return _terms["ResourceBonusAmount"]; } }
		/// <summary>施設建設開始時の「残り時間と完了時間」の文言</summary>
		public string RemainingTimeAndCompletionTime { get { return _terms["RemainingTimeAndCompletionTime"]; } }
		/// <summary>施設建設開始時の「施設を建設しますか？」の文言</summary>
		public string BuildFacilityConfirmation { get { return _terms["BuildFacilityConfirmation"]; } }
		/// <summary>施設建設開始時の「施設を増設しますか？」の文言</summary>
		public string ExtendFacilityConfirmation { get { return _terms["ExtendFacilityConfirmation"]; } }
		/// <summary>施設建設開始時の「施設を復興しますか？」の文言</summary>
		public string RebuildFacilityConfirmation { get { return _terms["RebuildFacilityConfirmation"]; } }
		/// <summary>施設建設開始時の「略奪状態中は非制限モード時は、本当に施設を増設しますか？」の文言</summary>
		public string ChargeExtendFacilityConfirmation { get { return _terms["ChargeExtendFacilityConfirmation"]; } }
		/// <summary>施設建設開始時の「略奪状態中は非制限モード時は、本当に施設を復興しますか？」の文言</summary>
		public string ChargeRebuildFacilityConfirmation { get { return _terms["ChargeRebuildFacilityConfirmation"]; } }
		/// <summary>施設建設開始時の「略奪状態中は非制限モード時は、本当に施設を建設しますか？」の文言</summary>
		public string ChargeBuildFacilityConfirmation { get { return _terms["ChargeBuildFacilityConfirmation"]; } }
		/// <summary>施設建設開始時の「この領地に施設建設しますか？」の文言</summary>
		public string AcceptableVillageConfirmation { get { return _terms["AcceptableVillageConfirmation"]; } }
		/// <summary>施設建設開始時の「この施設の建設を今すぐ完了させますか？」の文言</summary>
		public string FinishConstructionNowConfirmation { get { return _terms["FinishConstructionNowConfirmation"]; } }
		/// <summary>施設建設開始時の「今すぐ帰還をさせますか？」の文言</summary>
		public string ReturnTroopsNowConfirmation { get { return _terms["ReturnTroopsNowConfirmation"]; } }
		/// <summary>施設建設開始時の「兵隊を帰還させました」の文言</summary>
		public string ReturnTroopsNowSuccess { get { return _terms["ReturnTroopsNowSuccess"]; } }
		/// <summary>施設建設開始時の「この施設の撤去を実行しますか？」の文言</summary>
		public string DestroyFacilityConfirmation { get { return _terms["DestroyFacilityConfirmation"]; } }
		/// <summary>領地の破棄を確認する文言</summary>
		public string DestroyVillageConfirmation { get { return _terms["DestroyVillageConfirmation"]; } }
		/// <summary>「キャンセルしますか？」の文言</summary>
		public string FacilityQueueCancelText { get { return _terms["FacilityQueueCancelText"]; } }
		/// <summary>「このキャンセルは完了しました」の文言</summary>
		public string FacilityQueueCancelAfterText { get { return _terms["FacilityQueueCancelAfterText"]; } }
		/// <summary>建設メニューで、施設が選択された際に表示される、MAXで建設されている場合の文字列タームのID</summary>
		public string IsLevelMax { get { return _terms["IsLevelMax"]; } }

		/// <summary>建設メニューで、施設が選択された際に表示される、全施設同時に建設可能であることを伝える文字列タームのID</summary>
		public string IsBuildQueueMax { get { return _terms["IsBuildQueueMax"]; } }
		/// <summary>建設メニューで、施設が選択された際に表示される、領地で何かの施設が建設中であることを伝える文字列タームのID</summary>
		public string IsBuilding { get { return _terms["IsBuilding"]; } }
		/// <summary>建設メニューで、施設が選択された際に表示される、領地で何かの施設が撤去中であることを伝える文字列タームのID</summary>
		public string IsDestroying { get { return _terms["IsDestroying"]; } }

		/// <summary>建設メニューで、「領地で何かの施設が建設中であります」のつもりの文字列タームのID</summary>
		public string BuildingNow { get { return _terms["BuildingNow"]; } }
		/// <summary>建設メニューで、領地で施設が建設され終わるまでの時間</summary>
		public string BuildingCompetionTime { get { return _terms["BuildingCompletionTime"]; } }

		/// <summary>残り時間</summary>
		public string RemainingTime { get { return _terms["RemainingTime"]; } }
		/// <summary>所用時間</summary>
		public string ConstructionTime { get { return _terms["ConstructionTime"]; } }
		/// <summary>時間</summary>
		public string CompletionTime { get { return _terms["CompletionTime"]; } }
		/// <summary>キャンセル文言</summary>
		public string CancelConstruction { get { return _terms["CancelConstruction"]; } }
		/// <summary>VIPチケット「効果期間」</summary>
		public string EffectEndDate { get { return _terms["EffectEndDate"]; } }
		/// <summary>VIPチケット「残り」</summary>
		public string RestEffectTime { get { return _terms["RestEffectTime"]; } }
		/// <summary>VIPチケット「発動中スキル」</summary>
		public string EffectualSkill { get { return _terms["EffectualSkill"]; } }

		/// <summary>建設メニューで、対象となる領地のレベルを向上させる施設の建設を勧める文言</summary>
		public string LevelUpFacility { get { return _terms["LevelUpFacility"]; } }
		/// <summary>建設メニューで、領地開拓する場所が整っていないことを伝える</summary>
		public string PrepareExtensionFacility { get { return _terms["PrepareExtensionFacility"]; } }
		/// <summary>建設メニューで、復興を促す文言</summary>
		public string RebuildFacility { get { return _terms["RebuildFacility"]; } }

		/// <summary>建設メニューで、復興の下地ができていない</summary>
		public string PrepareRebuildFacility { get { return _terms["PrepareRebuildFacility"]; } }
		/// <summary>建設メニューで、施設の撤去を促す文言</summary>
		public string DestructionFacility { get { return _terms["DestructionFacility"]; } }
		/// <summary>建設メニューで、他の領地に飛ぶことを促す</summary>
		public string ReturnToTerritory { get { return _terms["ReturnToTerritory"]; } }
		/// <summary>建設メニューで、領地変更を促す文言</summary>
		public string ChangeVillage { get { return _terms["ChangeVillage"]; } }
		/// <summary>建設メニューで、建設可能であることを伝える文言</summary>
		public string BuildAcceptable { get { return _terms["BuildAcceptable"]; } }

		/// <summary>今期のゲーム終了時刻</summary>
		public string CurrentGameEndTime { get { return _terms["CurrentGameEndTime"]; } }
		/// <summary>今期のゲーム終了時の報酬情報</summary>
		public string RewardInformationOfCurrentGameEnd { get { return _terms["RewardInformationOfCurrentGameEnd"]; } }
		/// <summary>ゲーム終了時刻画面を閉じる際の確認ダイアログのタイトル</summary>
		public string ConfirmDialogTitleOfCloseGameEndTimeView { get { return _terms["ConfirmDialogTitleOfCloseGameEndTimeView"]; } }
		/// <summary>ゲーム終了時刻画面を閉じる際の確認ダイアログの本文</summary>
		public string ConfirmDialogLetterBodyOfCloseGameEndTimeView { get { return _terms["ConfirmDialogLetterBodyOfCloseGameEndTimeView"]; } }
		/// <summary>合成</summary>
		public string Union { get { return _terms["Union"]; } }
		/// <summary>合成履歴</summary>
		public string UnionHistory { get { return _terms["UnionHistory"]; } }
		/// <summary>合成計算</summary>
		public string UnionCalc { get { return _terms["UnionCalc"]; } }
		/// <summary>合成結果</summary>
		public string UnionResult { get { return _terms["UnionResult"]; } }
		/// <summary>コスト</summary>
		public string Cost { get { return _terms["Cost"]; } }
		/// <summary>素材</summary>
		public string Material { get { return _terms["Material"]; } }
		/// <summary>ベースカードのラベル</summary>
		public string BaseCardLabel { get { return _terms["BaseCardLabel"]; } }
		/// <summary>ランダム</summary>
		public string Random { get { return _terms["Random"]; } }
		/// <summary>スキルの文言</summary>
		public string SkillText { get { return _terms["SkillText"]; } }
		/// <summary>スキル付与の文言</summary>
		public string SkillEnchantText { get { return _terms["SkillEnchantText"]; } }
}
}
