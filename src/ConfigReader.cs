/*
 * Loads text assets of separated key-value lines into GameModel.Current.Config at start-up, and
 * sets up Metaps and Google Analytics when their settings exist. ReadData splits an asset into
 * non-empty lines and drops those starting with '//'. ParseData splits each remaining line on the
 * given separators and keeps only lines that yield exactly two parts.
 */
using UnityEngine;
using System.Collections.Generic;

using System;
using System.Linq;

using Solleren.TSS.Models;

public class ConfigReader : MonoBehaviour
{
    #region フィールド

    [SerializeField]
    public TextAsset settingData = null;

    [SerializeField]
    public TextAsset versionData = null;

    [SerializeField]
    public TextAsset partyTrackSetting = null;

    [SerializeField]
    public TextAsset googleAnalyticsSetting = null;

    #endregion フィールド

    #region メソッド群

    public void Initialize()
    {
        var aryData = this.ParseData(this.settingData, new char[] { ';' });

        //API
        GameModel.Current.Config.BaseURL = (
            from t in aryData
            where !(t.Key.IndexOf("base_url") == -1)
            select t.Value
        ).ToList();

        // Called only once BaseURL holds the value of every key containing base_url, so several
        // base URLs may be listed.
        GameModel.Current.ResetHtmlAndAPIBaseURL();

        // These keys are read with the indexer, which throws KeyNotFoundException when one is
        // missing from the settings file.
        GameModel.Current.Config.NoticeURL = aryData["notice_url"];
        GameModel.Current.Config.StoreURL = aryData["store_url"];
        GameModel.Current.Config.Language = aryData["language"];
        GameModel.Current.Config.AssetVersion = aryData["asset_version"];
        GameModel.Current.Config.BuildFileName = aryData["build_file_name"];
        GameModel.Current.Config.BundleVersion = aryData["bundle_version"];
        GameModel.Current.Config.BuildNumber = aryData["build_number"];
        // The client version is the first non-comment line of versionData.
        GameModel.Current.Config.ClientVersion = this.ReadData(this.versionData)[0];
        var stealth = "false";
        // TryGetValue sets stealth to null when the key is absent, and null still compares unequal
        // to "true", so the flag ends up false.
        aryData.TryGetValue("is_stealth_login_enabled", out stealth);
        GameModel.Current.Config.IsStealthLoginEnabled = stealth == "true";

        //io_sss_partytrack_settingから読み取る
        var aryPartyTrack = ParseData(this.partyTrackSetting, new char[] { ':' });
		
        // This asset is split on ':' rather than ';', and appId must parse as an int or int.Parse
        // throws.
        GameModel.Current.Config.PartyTrackSetting = new GameModel.ConfigData.PartyTrackSettingData(
            int.Parse(aryPartyTrack["appId"]),
            aryPartyTrack["appKey"],
            aryPartyTrack["isDebug"]);

        //Metaps側の設定はSDK内のMetpasSettingから読み取る
        TextAsset metapsSetting = (TextAsset)Resources.Load("Config/MetapsSetting");
        if (metapsSetting != null)
        {
            var dict = ParseData(metapsSetting, new char[] { ';' });
            // Debug mode is on for any mode value other than exactly PRODUCTION.
            MetapsSDK.Metaps.Initialize(new MetapsSDK.MetapsSettings(dict["account_id"],
                                                                   dict["app_id"],
                                                                   dict["app_secret"],
                                                                   !dict["mode"].Equals("PRODUCTION")));
        }

        if (this.googleAnalyticsSetting != null)
        {
            var aryGoogleAnalyticsSetting = this.ParseData(this.googleAnalyticsSetting, new char[] { ';' });

            // debug_mode must read true or false, in any letter case, or bool.Parse throws.
            GameModel.Current.Config.GoogleAnalyticsSetting = new GameModel.ConfigData.GoogleAnalyticsSettingData(
                aryGoogleAnalyticsSetting["property_id"], 
                bool.Parse(aryGoogleAnalyticsSetting["debug_mode"]));
        }
    }

    List<string> ReadData(TextAsset asset)
    {
        var ret = new List<string>();
        char[] crlf = { '\n', '\r' };

        var aryData = asset.text.Split(crlf, StringSplitOptions.RemoveEmptyEntries);

        foreach (var data in aryData)
        {
            if (data[0] == '/' && data[1] == '/')
                continue;//コメント行はスキップする。

            ret.Add(data);
        }

        return ret;
    }

    Dictionary<string, string> ParseData(TextAsset asset, char[] separators)
    {
        var ret = new Dictionary<string, string>();
        var aryData = ReadData(asset);

        foreach (var data in aryData)
        {
            var aryItem = data.Split(separators, StringSplitOptions.RemoveEmptyEntries);

            // Empty pieces are removed first, so 'a;;b' still yields two parts, while 'a' or
            // 'a;b;c' is skipped.
            if (aryItem.Length != 2)
                continue;//テキストデータにゴミがあったら回避

            // A repeated key makes Dictionary.Add throw ArgumentException.
            ret.Add(aryItem[0], aryItem[1]);
        }

        return ret;
    }

    #endregion メソッド群
}
