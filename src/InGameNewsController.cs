/*
 * Opens the tips page in the web view and handles messages the page sends back through the hook
 * controller. "CollaboStart" reads three string fields from the JSON and reports them to the KPI
 * driver, while "CollaboInstall" opens a given URL with the platform. Both event subscriptions are
 * undone on destroy through AddDisposable.
 */
using UnityEngine;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using LitJson.Solleren;
using System;
using Solleren.TSS.Data;

public class InGameNewsController : EventDrivenBehavior
{
   [SerializeField]
   private GameObject reloadPrefab;

   void Start()
   {
      GameModel.Current.Errored += ErrorResponsed;
      this.AddDisposable(GameModel.Current, x => x.Errored -= ErrorResponsed);

      //フックのイベント追加
      GameModel.Current.HookController.MessageReceived += OnMessageReceived;
      this.AddDisposable(GameModel.Current.HookController, x => x.MessageReceived -= OnMessageReceived);

      //お知らせページを開く
      GameModel.Current.OpenPage("/tips/index");

      GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady();
   }

   private void ErrorResponsed()
   {
      Instantiate(reloadPrefab);
   }

   /// <summary>
   /// ウェブからのメッセージを受け取ったときの処理
   /// </summary>
   private void OnMessageReceived(string hookMethodName, string json)
   {
      CustomDebug.Log("InGameNewsController.OnMessageReceived: " + hookMethodName + ", " + json);

      // The payload arrives URL-escaped, and the literal text "null" means there is no data.
      json = WWW.UnEscapeURL(json);
      if (json == "null")
      {
         CustomDebug.Log("Json is null.");
         return;
      }

      JsonData jd = JsonMapper.ToObject(json);

      if( hookMethodName == "CollaboStart" )
      {
          // A missing or empty field is logged and stops handling before the KPI call.
          string eventType = this.TryGetValue(jd, "event_type");
          if (string.IsNullOrEmpty(eventType))
          {
              CustomDebug.Log("event_type is empty.");
              return;
          }

          string eventValue = this.TryGetValue(jd, "event_value");
          if (string.IsNullOrEmpty(eventValue))
          {
              CustomDebug.Log("event_value is empty.");
              return;
          }

          string eventId = this.TryGetValue(jd, "event_id");
          if (string.IsNullOrEmpty(eventId))
          {
              CustomDebug.Log("event_id is empty.");
              return;
          }

          // event_id must be numeric text; Int32.Parse throws otherwise.
          GameModel.Current.KpiDriver.CollaboStart(eventType, eventValue, System.Int32.Parse(eventId));
      }
      else if( hookMethodName == "CollaboInstall" )
      {
          string cropro_url = this.TryGetValue(jd, "cropro_url");
          if (string.IsNullOrEmpty(cropro_url))
          {
              CustomDebug.Log("cropro_url is empty.");
              return;
          }

          Application.OpenURL(cropro_url);
      }
   }

   /// <summary>
   /// A missing key returns an empty string, which callers treat the same as an empty value; the
   /// cast expects a JSON string.
   /// </summary>
   private string TryGetValue(JsonData jsonData, string key)
   {
      JsonData data;
      if (jsonData.TryGetValue(key, out data))
      {
         return (string)data;
      }

      return string.Empty;
   }
}
