/*
 * Holds the choices made during registration (world, legion, castle direction, card number and
 * transfer account), shared by the controller and views, and builds the confirmation text from
 * them. It also offers to continue registration in another advanced world when one is available,
 * listing the linked worlds' user names and card counts.
 */
using System.Text;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using System; 
using System.Collections.Generic; 

public class UserRegistrationModel {
	/// <summary>
	/// Values run from 0 to 8; the controller sends the value cast to int, with Random as 0.
	/// </summary>
	public enum DirectionID {
        Random    = 0,  // ランダム
        InnerNorthEast     = 1,  // 内円NE
        InnerNorthWest   = 2,  // 内円NW
        InnerSouthEast = 3,  // 内円SE
        InnerSouthWest   = 4,  // 内円SW
        OuterNorthEast     = 5,  // 外円NE
        OuterNorthWest    = 6,  // 外円NW
        OuterSouthEast = 7,  // 外円SE
        OuterSouthWest    = 8  // 外円SW
    }

    public DirectionID directionID;
    public int worldID;
    public int cardNumber;
    public Legion selectedLegion;
    public string directionName = String.Empty;
    public string worldName = String.Empty;
    public string cardName = String.Empty;
    public string rewardForRandom = String.Empty;
    public string SelectedLegionText {
        get {
            // No selected legion displays as the random-direction term.
            return (selectedLegion == null) ?
            TermDefinition.Instance.RandomDirection : selectedLegion.WholeName;
        }
    }
    public string RegistrationConfirmationText {
        get {
            var sb = new StringBuilder();
            sb.Append(String.Format("{0} : {1}\n", TermDefinition.Instance.World, worldName));
            // Legion worlds add legion, direction and a legion castle notice; other worlds add
            // only the direction. The check uses the current game world, not the worldID field.
            if (GameModel.Current.World.UsesLegion)
            {
                sb.Append(String.Format("{0} : {1}\n", TermDefinition.Instance.Legion, SelectedLegionText));
                sb.Append(String.Format("{0} : {1}\n", TermDefinition.Instance.CastleDirection, directionName));
                sb.Append("[#FF3C3C]" + TermDefinition.Instance.LegionCastleLocationMessage + "[#24162A]\n");
            }
            else
            {
                sb.Append(String.Format("{0} : {1}\n", TermDefinition.Instance.CastleDirection, directionName));
            }
            // transferCode is set after a successful code check; when it is set, the transfer
            // account name line is added.
            if (transferCode != null)
            {
            	sb.Append("[#FF3C3C]" + String.Format("{0} : {1}\n", TermDefinition.Instance.TransferAccount, transferUserName));
			}
			sb.Append("\n" + TermDefinition.Instance.UserRegisterConfirmationMessage);
			return sb.ToString();
		}
	}
	public bool IsAdvancedWorld { get; set; } // 上級ワールド分割の連続登録状態? 

    public string firstOwnerID; 
	public string transferUserName; 
	public string transferCode; 

    public bool NextRegistrationMode { get; set; } // 分裂先として行うか？（「次は分裂先で登録ですか？」ダイアログから連続登録に遷移した場合、これがtrueになる） 
	public GameWorld AnotherAdvancedWorld { get; set; } // 分割登録に失敗した時にNextRegistrationModeで登録するAnotherWorld 
	public List<TakingOverWorldInfo> AnotherTakingOverWorld { get; set; } // AnotherWorldの母体ワールドのwordのリスト 

    /// <summary>
    /// The offer needs a target world and at least one linked world; otherwise the callback runs at
    /// once.
    /// </summary>
    public void ShowAnotherAdvancedWorldRegistrationDialog(Action cancelCallback) 
	{ 
		// 分裂先の登録 or やめる 
		if (AnotherAdvancedWorld != null && AnotherTakingOverWorld != null && AnotherTakingOverWorld.Count > 0)
		{ 
			var text = TermDefinition.Instance; // Terms型 
			var sb = new StringBuilder();

			sb.Append(String.Format(
				TermDefinition.Instance.AdvancedWorldTakeOverConfirmDialogText20,
				AnotherAdvancedWorld.WorldName)); 
			// Each linked world adds its name, user name and card count, followed by a blank line.
			foreach (var info in AnotherTakingOverWorld) 
			{ 
				sb.Append(info.WorldName + "\n"); 
				sb.Append(text.UserName + text.Colon + info.UserName + "\n"); 
				sb.Append(text.NumberOfCards + text.Colon + info.CardCount + "\n\n"); 
			} 
			
			var takeoverButton = new CommonDialogWindow.ButtonStruct(
				String.Format(text.AdvancedWorldTakeOverConfirmDialogText22, AnotherAdvancedWorld.WorldName), 
				f => { 
					GameModel.Current.TakeOver.StartTakeOverAdvancedWorld(AnotherAdvancedWorld, true); 
				} ); 
			
			var cancelButton = new CommonDialogWindow.ButtonStruct( 
				TermDefinition.Instance.AdvancedWorldTakeOverConfirmDialogText21, 
				f => { 
					GameModel.Current.CloseDialog();
					cancelCallback(); 
				} ); 

			GameModel.Current.ShowDialog(sb.ToString(), takeoverButton, cancelButton, CommonDialogWindow.DialogSize.AutoWide); 
		} 
		else // 登録できるワールドがなかった場合（基本エラー、ただし手動移行している場合はありえなくもない） 
		{ 
			// Logs which of the two was missing. cancelCallback is called without a null check on
			// both paths, so callers must pass one.
			CustomDebug.Log("その他の登録可能な上級・中級ワールドが存在しない。"); 
			if (AnotherAdvancedWorld == null)
			{
				CustomDebug.Log("AnotherAdvancedWorld is null.");
			}
			if (AnotherTakingOverWorld == null)
			{
				CustomDebug.Log("AnotherTakingOverWorld is null."); 
			}
			else if (AnotherTakingOverWorld.Count == 0)
			{
				CustomDebug.Log("AnotherTakingOverWorld is empty."); 
			}
			cancelCallback();
		} 
	} 
}
