using LANBEREL.Utility.MVVM;

namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// Логика взаимодействия для ReceivedMessageView.xaml
    /// </summary>
    public partial class ReceivedMessageView : BaseView<IReceivedMessageViewModel>
    {
        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="ReceivedMessageView"/>.
        /// </summary>
        /// <param name="viewModel"> Модель представления для получения сообщений.</param>
        public ReceivedMessageView(IReceivedMessageViewModel viewModel)
            : base(viewModel)
        {            InitializeComponent();        }
    }
}
