/*
 * A flags set of row container commands; RemoveCommand is bit 1, and zero means no command.
 */
using System;

namespace LANBEREL.WpfFormEngine.ExecutionForms
{
    [Flags]
    public enum RowContainerCommands
    {
        RemoveCommand = 1
    }
}
