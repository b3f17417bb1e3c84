/*
 * Code-behind for an ExDynamicGrid subclass whose constructor only loads its XAML markup through
 * InitializeComponent.
 */
using System.Security.Cryptography.X509Certificates;


namespace LANBEREL.WpfFormEngine.ExecutionForms
{
    /// <summary>
    /// Interaction logic for SignInfoControl.xaml
    /// </summary>
    public partial class SignInfoControl : ExDynamicGrid
    {
        public SignInfoControl()
        {
            InitializeComponent();
        }
    }
}
