/*
 * An exception carrying an error type string, an optional target scene and a chain of handler
 * tasks built with AddCustomErrorHandler. A null message becomes an empty string. ToString
 * includes the type and scene only in debug builds.
 */
namespace Solleren.TSS.Models.Tasks
{
	using System;
	using Solleren.IteratorTasks;
	
	public class RpcoderException : Exception
	{
        /// <summary>
        /// The error types (ErrorType) this client raises itself; their names are the RpcoderError codes.
        /// </summary>
        public enum ExceptionType
        {
            RETENTION,
        }

        /// <summary>
        /// No target scene.
        /// </summary>
        public RpcoderException(string errorType, string message) : this(errorType, message, null)
        {
        }

        public RpcoderException(string errorType, string message, string targetScene) : base(message == null ? string.Empty : message) 
		{
			ErrorType = errorType;
			TargetScene = targetScene;
        }

        public RpcoderException(string errorType, string message, string targetScene, Exception innerException) : base
			(message == null ? string.Empty : message, innerException)
		{
			ErrorType = errorType;
			TargetScene = targetScene;
		}

		#region Private Members

		/// <summary>
		/// Null until AddCustomErrorHandler is first called.
		/// </summary>
		private Task _errorHandler;

		#endregion

		public string ErrorType { get; private set; }
		public string TargetScene { get; private set; }
		public Task CustomErrorHandler 
		{
			get
			{
				return this._errorHandler;
			}
		}
		public void AddCustomErrorHandler(Task t)
		{
			if(this._errorHandler == null)
			{
				this._errorHandler = t;
			}
			else
			{
				// Later handlers are chained onto the existing task with ContinueWithTask, so
				// CustomErrorHandler returns one combined task.
				this._errorHandler = this._errorHandler.ContinueWithTask(() => { return t; });
			}
		}

		#region Overrides

		override public string ToString()
		{
			if(UnityEngine.Debug.isDebugBuild)
			{
				// E.g. ("RETENTION", "x", null) in a debug build gives "RETENTION, x, ".
				return string.Format("{0}, {1}, {2}", this.ErrorType, this.Message, this.TargetScene);
			}
			else
			{
				return this.Message;
			}
		}

		#endregion

	}
}
