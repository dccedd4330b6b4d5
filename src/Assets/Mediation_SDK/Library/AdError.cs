using System;
using UnityEngine;

namespace Assets.Mediation_SDK.Library {
	/// <summary>
	/// Used as an error code that represents all the possible errors which can occur when an ad is loaded.
	/// </summary>
	public abstract class AdError {
		/// <summary>
		/// Error code received when Ad failed due to server not being able to process the request due to network error.
		/// </summary>
		public const int ERROR_CODE_NETWORK_ERROR = 1000;
		
		/// <summary>
		/// Error code received when Ad load failed because we got a no fill response from the server.
		/// </summary>
		public const int ERROR_CODE_NO_FILL = 1001;
		
		/// <summary>
		/// Error code received when Ad load failed due to internal error. Take this as a mediation SDK error.
		/// </summary>
		public const int ERROR_CODE_INTERNAL_ERROR = 1002;
		
		/// <summary>
		/// Error code received when Ad load failed because of some error in the server.
		/// </summary>
		public const int ERROR_CODE_SERVER_ERROR = 1003;
		
		/// <summary>
		/// Error code received when the remote side closed the Ad.
		/// </summary>
		public const int ERROR_CODE_REMOTE_CLOSED = 1004;

		/// <summary>
		/// Returns the error code received after ad loading. The error codes are listed as static members of this class:
		/// <ul>
		/// <li>ERROR_CODE_NETWORK_ERROR
		/// <li>ERROR_CODE_NO_FILL
		/// <li>ERROR_CODE_INTERNAL_ERROR
		/// <li>ERROR_CODE_SERVER_ERROR
		/// <li>ERROR_CODE_REMOTE_CLOSED
		/// </ul>
		/// </summary>
		/// <returns>Returns the error code associated with Ad failure.</returns>
		public abstract int getErrorCode();
		
		/// <summary>
		/// Returns error description associated with Ad failure. This error description might be helpful in debugging
		/// why an Ad failed to load.
		/// </summary>
		/// <returns>Returns the debugging message associated with the error.</returns>
		public abstract String getErrorMsg();
	}
}
