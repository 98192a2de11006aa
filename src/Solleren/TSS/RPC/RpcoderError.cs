/*
 * Immutable carrier for an RPC error: an error type, a log message and a target scene, all set
 * once by the constructor and readable only through private-set properties.
 */
using UnityEngine;

namespace Solleren.TSS.RPC
{
	/// <summary>
	/// RPC通信時のエラーを格納するデータ型
	/// </summary>
	public class RpcoderError
	{
		/// <summary>
		/// Error type strings that callers can pass as errorType; the constructor itself does not
		/// check the value against them.
		/// </summary>
		public const string RESTART			= "RESTART";
        public const string RETENTION       = "RETENTION";
		public const string TRANSITION	    = "TRANSITION";
		public const string RELOAD			= "RELOAD";
		public const string UPDATE			= "UPDATE";
		public const string TIMEOUT			= "TIMEOUT";
        public const string SESSION_TIMEOUT = "SESSION_TIMEOUT";

        public RpcoderError(string errorType, string message, string targetScene)
		{
			ErrorType = errorType;
			Message = message;
			TargetScene = targetScene;
		} // constructor

		/// <summary>
		/// エラー種別
		/// </summary>
		public string ErrorType { get; private set; }

		/// <summary>
		/// ログメッセージ
		/// </summary>
		public string Message { get; private set; }

		/// <summary>
		/// 遷移先シーン
		/// </summary>
		public string TargetScene { get; private set; }

	} // class

} // namespace
