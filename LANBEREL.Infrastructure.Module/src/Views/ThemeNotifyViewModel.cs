/*
 * Backs a dialog shown after a theme change that offers to close or to restore the previous theme.
 * Rolling back copies PreviousTheme into ThemeType and saves the settings. It then starts a new
 * instance of the executable with the restart argument and ends the current process with exit code
 * 0.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Forms;
using Microsoft.Practices.Prism.Commands;
using LANBEREL.Utility;
using LANBEREL.Utility.ApplicationArgs;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Properties;

namespace LANBEREL.Infrastructure.Module.Views
{
	internal class ThemeNotifyViewModel : WithCommandsViewModel, IThemeNotifyViewModel
	{
		public ThemeNotifyViewModel()
		{
			ConfigureCommands();
		}

		public bool KeepAlive => false;
		public bool CanCloseDialog { get; set; }

		private void ConfigureCommands()
		{			
			Commands["RollbackThemeCommand"] = new DelegateCommand(RollbackThemeHandle);
			Commands["CloseCommand"] = new DelegateCommand(CloseHandle);
		}

		private void CloseHandle()
		{
			CanCloseDialog = true;
			RaisePropertyChanged(() => CanCloseDialog);
		}

		private void RollbackThemeHandle()
		{
			Settings.Default.ThemeType = Settings.Default.PreviousTheme;
			Settings.Default.Save();
			var process = new Process
			{
				StartInfo = 
				{
					FileName = System.Windows.Forms.Application.ExecutablePath,
					Arguments = ApplicationCommandArgs.InitBuilder.AddArg(CommandArgs.RestartApplication, null).ToCommandLine()
				}
			};
			process.Start();
			// Exits at once after the new process starts, so no code after this call runs in this
			// instance.
			Environment.Exit(0);
		}
	}
}
