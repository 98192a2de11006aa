/// <summary>
/// Button callbacks for a log view: open, next and previous.
/// </summary>
public interface ICPLogEvent
{
    void OnOpenButton();
    void OnNextButton();
    void OnPrevButton();
}
