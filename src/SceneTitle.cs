/// <summary>
/// Holds a title and a subtitle, both set by the constructor.
/// </summary>
public class SceneTitle
{
    public string Title;
    public string SubTitle;

    public SceneTitle(string title, string subTitle)
    {
        Title = title;
        SubTitle = subTitle;
    }
}
