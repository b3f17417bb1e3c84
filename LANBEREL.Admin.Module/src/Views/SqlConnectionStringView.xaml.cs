/*
 * Dialog view for editing a SQL connection string, built around its injected view model.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Admin.Module.Views
{
	public partial class SqlConnectionStringView
	{
		public SqlConnectionStringView(ISqlConnectionStringViewModel viewModel)
			: base(viewModel)
		{
			InitializeComponent();
		}
	}
}
