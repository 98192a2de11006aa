/*
 * Makes the first UIButton among the children open the Mail scene on tap, closing the web view
 * before the scene change.
 */
using UnityEngine;
using Solleren.TSS.View;
using EZGUI;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.Models;

public class MailButtonView : MonoBehaviour
{
   void Start()
   {
      var btn = this.GetComponentInChildren<UIButton>();
      // The handler is added alongside any delegates already on the button.
      btn.AddInputDelegate( OnPress );
   }

   void Update()
   {
   }

   void OnPress( ref POINTER_INFO ptr )
   {
      if( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP )
      {
         GameModel.Current.WebViewController.Close();
         GameModel.Current.SceneChanger.Change( "Mail" );
      }
   }
}
