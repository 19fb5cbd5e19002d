using System;
using System.Runtime.Serialization;

namespace WPFSharedFiles.Shortcuts
{
	/// <summary>
	/// An exception which occurs when two collections (binding targets for a ShortcutInput control) that should
	/// have the same number of items don't.
	/// </summary>
	[Serializable]
	public class CollectionsOutOfSyncException : Exception
	{
		/// <summary>
		/// Default constructor
		/// </summary>
		public CollectionsOutOfSyncException() { }

		/// <summary>
		/// Constructor for the exception which allows the exception message to be set
		/// </summary>
		/// <param name="message">The message for this exception</param>
		public CollectionsOutOfSyncException(string message) : base(message) { }

		/// <summary>
		/// Constructor for the exception which also sets an inner exception
		/// </summary>
		/// <param name="message">The message for this exception</param>
		/// <param name="innerException">Another exception to set as the inner exception</param>
		public CollectionsOutOfSyncException(string message, Exception innerException) : base(message, innerException) { }

		/// <summary>
		/// Constructor used for binary deserialization of this exception
		/// </summary>
		/// <param name="info">The serialization information that this exception will be deserialized from</param>
		/// <param name="context">The streaming context for a given serialization</param>
		protected CollectionsOutOfSyncException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}
}
