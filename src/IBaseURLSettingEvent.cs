/// <summary>
/// Single callback that receives the base URL string entered on confirm.
/// </summary>
public interface IBaseURLSettingEvent
{
    void OnConfirmBaseURLButton(string baseURL);
}
