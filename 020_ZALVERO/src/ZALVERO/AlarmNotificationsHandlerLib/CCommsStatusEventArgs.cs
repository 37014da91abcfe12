/*
 * Carries a communications status between threads: a status, an error code, an optional caller
 * state object, and SMS send error details. Constructors enforce pairings: the status-only forms
 * reject Failed, and the status-plus-code form requires Failed. Implicit conversions let a bare
 * status or error code stand in for a full object, and let the object be read back as its status.
 */
namespace ZALVERO.AlarmNotificationsHandlerLib {
	/// <summary>Inter thread communication message </summary>
	internal class CCommsStatusEventArgs {
		/// <summary>
		/// Opaque value handed back through StateObject; it stays null unless a constructor taking
		/// a state object was used.
		/// </summary>
		private object obState;
		private ERRORCODE eErrorCode;
		private COMMSSTATUS eStatus;
		private ZalveroSmsUnitSendError sendError;
		private string sendErrorMsg;

		internal enum COMMSSTATUS {
			NewMessage,
			Finished,
			Failed,
			USBArrival,
			USBRemoval
		}

		internal enum ERRORCODE {
			OK,
			Active,
			Busy,
			Unavailable,
			NotConnected,
			Timeout,
			CommandError,
			ProtocolError
		}

		/// <summary> Create object with just an error code. </summary>
		internal CCommsStatusEventArgs(ERRORCODE eErrorCode) {
			eStatus = COMMSSTATUS.Failed;
			this.eErrorCode = eErrorCode;
		}

		/// <summary> Create object with an error code and a state object. </summary>
		internal CCommsStatusEventArgs(ERRORCODE eErrorCode, object StateObject) {
			eStatus = COMMSSTATUS.Failed;
			this.eErrorCode = eErrorCode;
			obState = StateObject;
		}

		/// <summary> Create object with a status code. </summary>
		internal CCommsStatusEventArgs(COMMSSTATUS eStatus, ERRORCODE eErrorCode) {
			// Only Failed may carry an explicit error code here; passing Finished, for example,
			// throws ArgumentException before any field is set.
			if ( eStatus != COMMSSTATUS.Failed )
				throw new System.ArgumentException("Comm's Status " + eStatus.ToString() + " invalid with Error Code!", "CommsStatusEventArgs");
			this.eStatus = eStatus;
			this.eErrorCode = eErrorCode;
		}

		/// <summary>
		/// Unlike the other status constructors, this one checks no pairing, so any status may go
		/// with any error code.
		/// </summary>
		internal CCommsStatusEventArgs(COMMSSTATUS eStatus, ERRORCODE eErrorCode, object StateObject) {
			this.eStatus = eStatus;
			this.eErrorCode = eErrorCode;
			this.obState = StateObject;
		}

		/// <summary>
		/// eErrorCode keeps its default, the first member OK, so Error reports OK here and the
		/// failure reason is carried by SendError.
		/// </summary>
		internal CCommsStatusEventArgs(ZalveroSmsUnitSendError sendError, object StateObject) {
            {
				eStatus = COMMSSTATUS.Failed;
				obState = StateObject;
				this.sendError = sendError;
			}
		}

        /// <summary>
        /// The send error is fixed to GSMError and the text is kept for SendErrorMsg; Error again
        /// stays OK.
        /// </summary>
        internal CCommsStatusEventArgs(string sendErrorMsg, object StateObject) {
            {
                eStatus = COMMSSTATUS.Failed;
                obState = StateObject;
                sendError = ZalveroSmsUnitSendError.GSMError;
                this.sendErrorMsg = sendErrorMsg;
            }
        }

        /// <summary> Create object with a status code. </summary>
        internal CCommsStatusEventArgs(COMMSSTATUS st) {
			// A bare status cannot describe a failure, so Failed is rejected and every other
			// status gets error code OK.
			if ( st == COMMSSTATUS.Failed )
				throw new System.ArgumentException("Comm's Status " + st.ToString() + " invalid without error code!", "CommsStatusEventArgs");
			this.eStatus = st;
			this.eErrorCode = ERRORCODE.OK;

		}

		/// <summary> Create object with a status code and a state object. </summary>
		internal CCommsStatusEventArgs(COMMSSTATUS st, object StateObject) {
			if ( st == COMMSSTATUS.Failed )
				throw new System.ArgumentException("Comm's Status " + st.ToString() + " invalid with data!", "CommsStatusEventArgs");
			this.eStatus = st;
			this.obState = StateObject;
			this.eErrorCode = ERRORCODE.OK;

		}

		public static implicit operator COMMSSTATUS(CCommsStatusEventArgs cs) {
			return cs.eStatus;
		}

		/// <summary>
		/// Goes through the status-only constructor, so converting COMMSSTATUS.Failed throws.
		/// </summary>
		public static implicit operator CCommsStatusEventArgs(COMMSSTATUS st) {
			return new CCommsStatusEventArgs(st);
		}

		/// <summary>
		/// Any other code, OK included, yields a Failed object holding that code.
		/// </summary>
		public static implicit operator CCommsStatusEventArgs(ERRORCODE err) {
			if ( err == ERRORCODE.Active )
				throw new System.ArgumentException("Class cannot be constructed from ERRORCODE OK", "CommsStatusEventArgs");
			return new CCommsStatusEventArgs(err);
		}

		public object StateObject {
			get { return obState; }
		}

		public ERRORCODE Error {
			get { return eErrorCode; }
		}

		public ZalveroSmsUnitSendError SendError {
			get { return sendError; }
		}

        public string SendErrorMsg
        {
            get { return sendErrorMsg; }
        }
    }
}
