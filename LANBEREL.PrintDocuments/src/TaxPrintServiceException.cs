using System;

namespace LANBEREL.PrintDocuments {
    /// <summary>
    /// The TaxPrintServiceException Type contains information for exceptions
    /// raised within the TaxPrintService class.
    /// </summary>
    [Serializable]
    public sealed class TaxPrintServiceException : System.Exception {
        /// <summary>
        /// The "normal" Constructor for the TaxPrintServiceException instance.
        /// </summary>
        public TaxPrintServiceException() {}
        /// <summary>
        /// A Constructor that accepts a Message to create a new message when
        /// an instance of the TaxPrintServiceException is constructed.
        /// </summary>
        /// <param name="msg">
        /// An string that represents the message text.
        /// </param>
        public TaxPrintServiceException(string msg) : base(msg) {}
        /// <summary>
        /// A Constructor that accepts a Message and an Exception to create a new
        /// message when an instance of the TaxPrintServiceException is constructed.  The first
        /// parameter is an string that represents the message text.  The second is an
        /// exception that contains a more detailed description of the problem.
        /// </summary>
        /// <param name="msg">
        /// An string that represents the message text.
        /// </param>
        /// <param name="inner">
        /// An exception that contains a more detailed description of the problem.
        /// </param>
        public TaxPrintServiceException(string msg, Exception inner) : 
            base(msg, inner) {}
    }
}
