/// <summary>
/// マップシンボルカラーガイド
/// </summary>
public class SymbolColorGuideView : CommonGuidePanel
{
}
