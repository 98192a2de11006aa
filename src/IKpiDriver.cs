/// <summary>
/// KPI reporting: KpiAction lists milestone events, and IKpiDriver runs sessions, logs events,
/// marks KpiAction targets complete and sends payments.
/// </summary>
public enum KpiAction
{
    RegistUser = 0,  // アカウント作成完了
    /// <summary>
    /// Members after RegistUser take implicit values 1, 2 and 3.
    /// </summary>
    Installed,   // アプリインストール後の初起動
    TapToStart,  // タイトル画面で開始ボタンをタップ
    CompleteTutorial,    // チュートリアル完了
}

public interface IKpiDriver
{
    void Init();

    void StopSession();

    void StartSession();

    void LogEvent(string eventLog);

    void TargetComplete(KpiAction target);
    
    void ActionComplete(KpiAction target);

    void SendPayment(string itemName, int itemNum, string itemPriceCurrency, double itemPrice);

    void CollaboStart(string event_type, string event_value, int event_id);
}
