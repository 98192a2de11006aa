/*
 * Holds store purchase receipts for Android and iPhone behind a shared base that keeps the raw
 * receipt and a transaction ID. The Android class parses the receipt as JSON on every lookup. The
 * iPhone class Base64-decodes the receipt into a text property list and reads its purchase-info
 * entry. It then decodes that entry the same way into a key/value dictionary, which it caches
 * after the first successful lookup. The iPhone single-argument constructor runs this lookup
 * immediately to fill the transaction ID.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;
using LitJson.Solleren;

/// <summary>
/// 領収書情報の親クラス
/// </summary>
public abstract class ReceiptData
{
	protected string transactionID;
	protected string receipt;

	public ReceiptData()
	{
	}

	/// <param name="receipt">領収書情報</param>
	public ReceiptData(string receipt)
	{
		this.receipt = receipt;
	}

	/// <summary>
	/// 領収書から取得したトランザクションID
	/// </summary>
	public string TransactionID
	{
		get
		{
			return this.transactionID;
		}
	}

	/// <summary>
	/// 受領した領収書
	/// </summary>
	public string Receipt
	{
		get
		{
			return this.receipt;
		}
	}
}

/// <summary>
/// Adnroidの領収書情報
/// </summary>
public class AndroidReceiptData : ReceiptData
{
	/// <param name="receipt">領収書</param>
	public AndroidReceiptData(string receipt)
	{
		this.receipt = receipt;
	}

	/// <param name="key">purchase-infoのKey値</param>
	/// <returns>Value値</returns>
	public JsonData GetPurchaseInfo(string key)
	{
		// The receipt is parsed again on every call, and nothing is cached between lookups.
		JsonData json = JsonMapper.ToObject(this.receipt);
		return json[key];
	}
}

/// <summary>
/// IPhoneの領収書
/// </summary>
public class IPhoneReceiptData : ReceiptData
{
	/// <summary>
	/// Stays null until GetPurchaseInfo parses successfully, so a failed parse is retried on the
	/// next call.
	/// </summary>
	private Dictionary<string, string> purchaseInfo;
	
	/// <param name="receipt">領収書</param>
	public IPhoneReceiptData(string receipt)
	{
		this.receipt = receipt;

		// パース
		this.transactionID = GetPurchaseInfo("transaction-id");
	}
	
	/// <param name="transactionID">SAで登録した時に控えたoriginalTransactionIdentifier</param>
	/// <param name="receipt">領収書</param>
	public IPhoneReceiptData(string transactionID, string receipt)
	{
		this.transactionID = transactionID;
		this.receipt = receipt;
	}

	/// <param name="key">purchase-infoのKey値</param>
	/// <returns>Value値</returns>
    public string GetPurchaseInfo(string key)
    {
		// A receipt that is not valid Base64, or a property list with no purchase-info key, throws
		// out of this method because those steps sit outside the try.
		if(this.purchaseInfo == null) {
			Dictionary<string, string> plist = GeneratePList(Base64toString(this.receipt));
			if(plist != null) this.purchaseInfo = GeneratePList(Base64toString(plist["purchase-info"]));
        }
		
		string result;
		// When the key is missing or purchaseInfo is still null, the exception is caught and null
		// is returned instead.
		try {
			result = purchaseInfo[key];
		} catch {
			result = null;
		}

		return result;
    }
	
	private Dictionary<string, string> GeneratePList(string str)
	{
	    Dictionary<string, string> result;
	    try {
	        result = new Dictionary<string, string>();
	        char[] chrs = new char[] { '{', '}', '\n', ';'}; 
	        // Example: the piece `\t"transaction-id" = "100"` splits on quotes and tabs into
	        // ["transaction-id", " = ", "100"], so index 0 is the key and index 2 is the value.
	        string[] lines = str.Split(chrs, StringSplitOptions.RemoveEmptyEntries);
	        foreach(string line in lines) {
	            char[] chr2 = new char[] { '"', '\t'};
	            string[] kvp = line.Split(chr2, StringSplitOptions.RemoveEmptyEntries);
	            result.Add(kvp[0], kvp[2]);
	        }
	    } catch {
	        result = null;
	    }
	
	    return result;    
	}

	private string Base64toString(string st)
	{
	    byte[] bt = Convert.FromBase64String(st);
	    string result = System.Text.Encoding.UTF8.GetString(bt);
	    return result;
	}
}
