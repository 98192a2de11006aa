/// <summary>
/// チャットの入力文字のゆらぎを吸収する。
/// 空判定、タグを示す文字の置き換え、改行コードの統一を行う。
/// </summary>
public class ChatValidateDecoration
{
    /// <summary>
    /// True when the message has nothing but blanks (half- or full-width spaces, tabs, line breaks).
    /// </summary>
    public bool IsEmpty(string chatMessage)
    {
        if (string.IsNullOrEmpty(chatMessage)) return true;
        // char.IsWhiteSpace also counts the full-width space (U+3000).
        foreach (var c in chatMessage)
        {
            if (!char.IsWhiteSpace(c)) return false;
        }
        return true;
    }

    /// <summary>
    /// Replaces the characters that open and close an HTML tag with their full-width forms, so a
    /// message can't carry a tag that the message view would strip or follow.
    /// </summary>
    public string ReplaceHTMLTagIdentifier(string chatMessage)
    {
        if (string.IsNullOrEmpty(chatMessage)) return chatMessage;
        return chatMessage.Replace("<", "＜").Replace(">", "＞");
    }

    /// <summary>
    /// Unifies the line break codes (CR LF, CR) to LF, the one the message view and the line count
    /// work with.
    /// </summary>
    public string ReplaceLineBreakCode(string chatMessage)
    {
        if (string.IsNullOrEmpty(chatMessage)) return chatMessage;
        return chatMessage.Replace("\r\n", "\n").Replace("\r", "\n");
    }
}
