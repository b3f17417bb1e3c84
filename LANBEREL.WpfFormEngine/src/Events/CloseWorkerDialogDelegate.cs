/*
 * Handler signature pairing a sender with CloseWorkerDialogEventArgs carrying selected workers.
 */
using System;
namespace LANBEREL.WpfFormEngine.Events {
	public delegate void CloseWorkerDialogEventHandler(Object sender, CloseWorkerDialogEventArgs e);
}
