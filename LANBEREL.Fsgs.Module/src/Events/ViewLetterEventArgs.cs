using System;

using LANBEREL.FormInfrastructure;
using LANBEREL.Fsgs.DAL.Entities;

namespace LANBEREL.Fsgs.Module.Events
{
	internal class ViewLetterEventArgs : EventArgs
	{
		/// <summary>
		/// Each constructor fixes the view mode: an exchange opens for editing, a single document
		/// opens read-only, and a connection alone opens a new letter.
		/// </summary>
		public ViewLetterEventArgs(IDocumentExchange exchange)
		{
			ViewMode = ViewMode.Edit;
			Exchange = exchange;
		}

		public ViewLetterEventArgs(IDocument document, IConnection connection)
		{
			ViewMode = ViewMode.View;
			Document = document;
			Connection = connection;
		}

		public ViewLetterEventArgs(IConnection connection)
		{
			ViewMode = ViewMode.CreateNew;
			Connection = connection;
		}

		public ViewMode ViewMode { get; private set; }

		public IDocumentExchange Exchange { get; private set; }

		public IDocument Document { get; private set; }

		public IConnection Connection { get; private set; }
	}
}
