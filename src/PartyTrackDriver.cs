/*
 * Implements IKpiDriver by forwarding tracking calls to the static Partytrack API, reading the app
 * id, key and debug flag from the game config on every access. Only Init, ActionComplete,
 * SendPayment and CollaboStart do any work; the session, log and target methods are empty.
 * KpiExtensions converts a KpiAction into the numeric event id that ActionComplete sends.
 */
using System;

using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class PartyTrackDriver : IKpiDriver
{
    private int AppId { get { return GameModel.Current.Config.PartyTrackSetting.AppId; } }
    private string AppKey { get { return GameModel.Current.Config.PartyTrackSetting.AppKey; } }
    private bool IsDebug { get { return GameModel.Current.Config.PartyTrackSetting.IsDebug; } }

    public void Init()
    {
        if (this.IsDebug)
        {
            CustomDebug.Log("PartyTrack is Debug Mode!!!!!!!!!!!");
            Partytrack.openDebugInfo();
        }
        // Logs the key as asterisks, so only the app id appears.
        CustomDebug.Log(string.Format("Partytrack.start({0}, ***)", AppId));
        Partytrack.start(AppId, AppKey);
    }

    public void StopSession()
    {
    }

    public void StartSession()
    {
    }

    public void LogEvent(string eventLog)
    {
    }

    public void TargetComplete(KpiAction target)
    {
    }

    /// <summary>
    /// アクションコンプリートイベント送信
    /// 引数の要素に応じてイベントを送り分けます。
    /// </summary>
    /// <param name="target">ターゲット名</param>
    public void ActionComplete(KpiAction target)
    {
        if (this.IsDebug)
        {
            CustomDebug.Log("Partytrack.sendEvent: " + target + ", " + target.ToPartyTrackPid());
        }
        // ToPartyTrackPid throws NotSupportedException for any action outside its four mapped
        // cases, so this method throws for them too.
        Partytrack.sendEvent(target.ToPartyTrackPid());
    }

    public void SendPayment(string itemName, int itemNum, string itemPriceCurrency, double itemPrice)
    {
        Partytrack.sendPayment(itemName, itemNum, itemPriceCurrency, itemPrice);
    }

    public void CollaboStart(string event_type, string event_value, int event_id)
    {
        // Configures the client id with the login's first owner id before the custom parameter and
        // the event are sent.
        Partytrack.setConfigure(Partytrack.ClientID, GameModel.Current.LoginInfo.FirstOwnerID);
        Partytrack.setCustomEventParameter(event_type, event_value);
        Partytrack.sendEvent(event_id);
    }
}

internal static class KpiExtensions
{
    public static int ToPartyTrackPid(this KpiAction action)
    {
        switch (action)
        {
            case KpiAction.Installed:
                return 1;
            case KpiAction.TapToStart:
                return 17049;
            case KpiAction.RegistUser:
                return 17050;
            case KpiAction.CompleteTutorial:
                return 17051;
            default:
                throw new NotSupportedException();
        }
    }
}
