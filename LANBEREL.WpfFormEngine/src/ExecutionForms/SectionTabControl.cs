/*
 * Builds a two-level navigator: each SelectingExSection in the item tree gets a radio button in
 * PART_Sections, and checking one fills the inherited tab-button host with buttons for that
 * section's ExTab children. InitItems rebuilds the section buttons, makes sure one is checked,
 * then runs ChooseSelection and recalculates form functions. The button-to-section map is shared
 * by the Checked handler and the SelectedEvent handler, which keep button state and section
 * selection in step both ways.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using LANBEREL.FormInfrastructure;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Repository;
using LANBEREL.Repository.DAL;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Common;
using LANBEREL.WpfFormEngine.Extensions;
using LANBEREL.WpfFormEngine.FormBuild;
using LANBEREL.WpfFormEngine.FormControllers.FormFunction;
using LANBEREL.PresentationLibrary.UserDialogs;

namespace LANBEREL.WpfFormEngine.ExecutionForms
{   
    public class SectionTabControl : BaseTabControl
    {
        private ItemsControl PART_Sections;
        /// <summary>
        /// Looked up by button on Checked and scanned by section in OnSelectedChange.
        /// </summary>
        private IDictionary<RadioButton, SelectingExSection> _sectionsRadioButtons;
        /// <summary>
        /// Last section chosen by button; deselected when another button is checked.
        /// </summary>
        private SelectingExSection _currentSection;

        static SectionTabControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SectionTabControl), new FrameworkPropertyMetadata(typeof(SectionTabControl)));
        }

        public SectionTabControl()
        {
            ResourceManagerDesigner.SetTheme(this);
            _sectionsRadioButtons = new Dictionary<RadioButton, SelectingExSection>();
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            PART_Sections = GetTemplateChild("PART_Sections") as ItemsControl;
        }

        protected override void InitDataInDesignMode()
        {
            InitSections(Items);
        }

        protected override void InitItems()
        {
            // Clearing first keeps repeated initialisation from duplicating buttons or leaving
            // stale map entries.
            PART_Sections.Items.Clear();
            _sectionsRadioButtons.Clear();
            InitSections(Items);

            // If no button is checked, the first is checked, which fires its Checked handler and
            // loads that section's tabs; First() needs at least one selecting section to have been
            // added.
            if (PART_Sections.Items.OfType<RadioButton>().FirstOrDefault(e => e.IsChecked == true) == null)
            {
                PART_Sections.Items.OfType<RadioButton>().First().IsChecked = true;
            }

            ChooseSelection();
            FormFunctionHelper.RecalcFunctionIn(this);
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            // Catches SelectedEvent routed up from descendant sections, so selecting a section
            // elsewhere checks its button here.
            AddHandler(SelectingExSection.SelectedEvent, new RoutedEventHandler(OnSelectedChange));
        }

        private void OnSelectedChange(object sender, RoutedEventArgs e)
        {
            var s = e.OriginalSource as SelectingExSection;
            // A null or unregistered source gives a default pair whose Key is null, so nothing is
            // checked.
            var rb = _sectionsRadioButtons.FirstOrDefault(k => k.Value == s).Key;
            if(rb != null)
            {
                rb.IsChecked = true;
            }
        }

        /// <summary>
        /// Recurses through the item tree, pruning hidden sections, and adds a button for each
        /// SelectingExSection reached.
        /// </summary>
        private void InitSections(ItemCollection collection)
        {
            foreach (var item in collection)
            {
                if (item is ExSection)
                {
                    var section = item as ExSection;
                    if (!DesignMode)
                    {
                        var iSection = (ISectionInfo)section;

                        if (!iSection.IsDynamic)
                        {
                            iSection.Position = 1;
                        }

                        // Only a non-Static section with a Tag and no Position is hidden, and its
                        // children are then skipped; in design mode nothing is hidden or
                        // repositioned.
                        if (section.Mode == SectionMode.Static || (section.Position.HasValue && section.Tag != null) || section.Tag == null)
                        {
                            InitSections(section.Items);
                        }
                        else
                        {
                            iSection.Hide();
                        }
                    }
                    else
                    {
                        InitSections(section.Items);
                    }
                }

                // Stops this level of the walk, skipping later siblings in this collection while
                // the caller's loop continues.
                if (item is SelectingWorkerSection) return;

                if (item is SelectingExSection)
                    AddSection(item as SelectingExSection);
            }
        }

        private void AddSection(SelectingExSection section)
        {
            // A header that is already a FioWithSnilsEntity is filled in place; otherwise a fresh
            // entity is used and the button still shows the original header.
            var sectionWorker = section.Header != null && section.Header is FioWithSnilsEntity ? (section.Header as FioWithSnilsEntity) : new FioWithSnilsEntity();

            //ищем фио в сокрытом элементе и передаем в сущность
            var txtWorkerLastName = section.FindChildByNameAndType<ExTextBox>("WorkerLastName").FirstOrDefault();
            // The other three boxes are read only when WorkerLastName has text, and each value is
            // trimmed.
            if (txtWorkerLastName != null && !string.IsNullOrEmpty(txtWorkerLastName.Text))
            {
                sectionWorker.Фамилия = txtWorkerLastName.Text.Trim();
                var txtWorkerFirstName = section.FindChildByNameAndType<ExTextBox>("WorkerFirstName").FirstOrDefault();
                if (txtWorkerFirstName != null && !string.IsNullOrEmpty(txtWorkerFirstName.Text))
                {
                    sectionWorker.Имя = txtWorkerFirstName.Text.Trim();
                }
                var txtWorkerPatronymic = section.FindChildByNameAndType<ExTextBox>("WorkerPatronymic").FirstOrDefault();
                if (txtWorkerPatronymic != null && !string.IsNullOrEmpty(txtWorkerPatronymic.Text))
                {
                    sectionWorker.Отчество = txtWorkerPatronymic.Text.Trim();
                }
                var txtWorkerSNILS = section.FindChildByNameAndType<ExTextBox>("WorkerSNILS").FirstOrDefault();
                if (txtWorkerSNILS != null && !string.IsNullOrEmpty(txtWorkerSNILS.Text))
                {
                    sectionWorker.СНИЛС = txtWorkerSNILS.Text.Trim();
                }
            }
            // Runs whether Фамилия came from the text box or was already set on the header entity.
            if (!string.IsNullOrEmpty(sectionWorker.Фамилия))
            {
                section.OnCreateNew(sectionWorker);
            }
            var rb = new RadioButton();
            _sectionsRadioButtons.Add(rb, section);
            rb.Checked += OnSectionRadioButtonChecked;
            rb.Content = section.Header;
            PART_Sections.Items.Add(rb);

            // Every added section loads its tabs into the shared host, so until a button is
            // checked the host shows the last section's tabs.
            SetTabs(section);
        }

        private void OnSectionRadioButtonChecked(object sender, RoutedEventArgs e)
        {
            var sectionRadioButton = _sectionsRadioButtons[(RadioButton)sender];
            // The new section is selected before the previous one is cleared; it then becomes
            // current and its tabs replace those in the host.
            sectionRadioButton.IsSelected = true;
            if (_currentSection != null)
            {
                _currentSection.IsSelected = false;
            }
            _currentSection = sectionRadioButton;
            SetTabs(sectionRadioButton);
            ChooseSelection();
        }

        private void SetTabs(SelectingExSection section)
        {
            PART_TabButtonHost.Items.Clear();
            foreach (var item in section.Items)
            {
                if (item is ExTab)
                    AddExTab(item as ExTab);
            }
        }

        private void AddExTab(ExTab tab)
        {
            // Outside design mode, a dynamic tab with Position 0 or null is hidden and gets no
            // button.
            if (!DesignMode && (tab.Position == 0 || tab.Position == null) && tab.IsDynamic)
            {
                tab.Hide();
                return;
            }

            var rb = new RadioButton();
            dicItems.Add(rb, tab);
            rb.Checked += rb_Checked;
            if (tab.IsSelected)
                SetSelected(tab);
            rb.Content = tab.Header;
            // Tabs whose MaxOccurs isn't 1 and that carry a Tag show their position in the button
            // header.
            if (tab.MaxOccurs != 1 && tab.Tag != null)
            {
                ControlHelper.ChangeHeaderWithPosition(rb, tab.Position);
            }
            PART_TabButtonHost.Items.Add(rb);
        }

        protected override INavigationLink InitNavigationCore(DependencyObject tabControl)
        {
            var table = tabControl as SectionTabControl;
            if (table == null) return null;
            // The trigger shows a UserInputDialog using the "InputInsurantNameContent" application
            // template whenever dialogRequest is raised; each call attaches one more trigger.
            var dialogContent = Application.Current.Resources["InputInsurantNameContent"];
            var dialogRequest = new UserDialogRequest();
            InteractionRequestTrigger trigger =
                new InteractionRequestTrigger { SourceObject = dialogRequest };

            ApplicationUserDialogTriggerAction dialogAction =
                new ApplicationUserDialogTriggerAction
                {
                    Dialog = new UserInputDialog { DialogContent = dialogContent as DataTemplate }
                };

            trigger.Actions.Add(dialogAction);

            var triggerCollection = Interaction.GetTriggers(tabControl);
            triggerCollection.Add(trigger);

            // The builder gets the same request the trigger listens to, plus whether ViewMode is
            // Inputting.
            return new SectionTabControlLinkBuilder().Build(table, table.ViewMode == ViewMode.Inputting, dialogRequest);
        }
    }
}
