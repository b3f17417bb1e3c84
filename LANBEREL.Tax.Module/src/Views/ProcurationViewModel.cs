/*
 * Does all its work once, in the constructor. It looks up the connection of the company open for
 * editing inside a unit-of-work scope. The procuration bytes come from the service for the
 * connection's first route, or from the connection's stored content when it has no routes.
 * Non-empty content is checked, and its text is shown in a read-only text box. With no company, no
 * connection or empty content, the check result stays null and the box is empty. Nothing is
 * refreshed later, so another company needs a new instance.
 */
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.FormInfrastructure.Talmetra;
using LANBEREL.Tax.LogicLayer.Procuration.Services;
using LANBEREL.TalmetraCore.Entities;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Shows the power of attorney of the company open for editing (its first route's one, or the
    /// connection's one when a single procuration serves all routes) as plain text, together with
    /// the result of its format and logic check.
    /// </summary>
    internal class ProcurationViewModel : WithCommandsViewModel, IProcurationViewModel
    {
        public ProcurationViewModel(IApplicationState appState, ITaxUoWService uowService, ITaxDalFacade dalFacade,
            IProcurationService procurationService, ITaxTalmetraService talmetraService)
        {
            InfoDialog = new UserDialogRequest();

            byte[] content = null;
            var company = appState.OpenForEditCompany;
            if (company != null)
            {
                // The scope spans the query and the reads of the connection's routes and stored
                // content, so both are read while it is open.
                using (uowService.GetScope())
                {
                    var connection = dalFacade.Repositories.ConnectionRepository
                        .Query(new ConnectionQueryParam { CompanyIdentifiers = new[] { company.Identifier } })
                        .FirstOrDefault();
                    if (connection != null)
                    {
                        content = connection.Routes.Any()
                            ? procurationService.GetProcurationContent(connection, connection.Routes.First())
                            : connection.ProcurationContent.ReadAllBytes();
                    }
                }
            }

            if (content != null && content.Length > 0)
            {
                // The check reads its own stream over the byte array, so the same array can still
                // be decoded for the text below.
                ProcurationTalmetraResult = talmetraService.CheckProcuration(new MemoryStream(content));
            }

            // The text box is created in code instead of through binding and shown read-only with
            // wrapping; the bytes are decoded with the Windows-1251 code page.
            VisualReportForm = new TextBox
            {
                IsReadOnly = true,
                TextWrapping = TextWrapping.Wrap,
                VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
                Text = content != null && content.Length > 0 ? Encoding.GetEncoding(1251).GetString(content) : string.Empty
            };
        }

        public UIElement VisualReportForm { get; private set; }

        public ITalmetraResult ProcurationTalmetraResult { get; private set; }

        public bool IsShowingStructure { get; private set; }

        public UserDialogRequest InfoDialog { get; private set; }

        public bool KeepAlive
        {
            get { return false; }
        }
    }
}
