/*
 * Opens the help page in the web view when the scene starts: a one-time target URL if one is set,
 * otherwise the help top page with the user's TssID as a query parameter. Game errors instantiate
 * a reload prefab, and that handler is removed on destroy through AddDisposable.
 */
using UnityEngine;
using MsgPack;

using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;

public class HelpController : EventDrivenBehavior
{
   [SerializeField]
   private GameObject reloadPrefab;

   void Start()
   {
      GameModel.Current.Errored += ErrorResponsed;
      this.AddDisposable(GameModel.Current, x => x.Errored -= ErrorResponsed);

      GameModel.Current.WebViewController.Close();

      string url = string.Empty;

      //URLが空だったらそのままヘルプのTOPをにとぶ
      if (string.IsNullOrEmpty(GameModel.Current.TargetHelpURL))
      {
         url = GameModel.Current.HtmlBaseURL
         + "/help/?TSSID=" + GameModel.Current.User.TssID;
      }
      //URLが空じゃなかったらそのURLに飛ぶ
      else 
      {
         url = GameModel.Current.TargetHelpURL;
         // Cleared so the target URL is used once; the next visit goes to the top page.
         GameModel.Current.TargetHelpURL = null;
      }

      GameModel.Current.WebViewController.Open(url);
      GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady();
   }

   protected override void OnDestroy()
   {
      base.OnDestroy();

      reloadPrefab = null;
   }

   private void ErrorResponsed()
   {
      Instantiate(reloadPrefab);
   }
}
