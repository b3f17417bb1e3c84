/*
 * Shows a repeatable form section as a list of hyperlink containers and lets the user add and
 * remove numbered copies of it. When the template is applied, Init captures a template element
 * from Element, wraps each existing section or control in an ExHyperlink inside an ExContainer,
 * and puts those into Collection. AddCommand builds a renamed, numbered clone of the template and
 * appends it both to Collection and to ReferenceElement. A DelCurrent event bubbling from a
 * container removes the copy at that container's position. Position holds the last number handed
 * out, or null while no numbered copy exists, and ItemsChange re-evaluates add and delete
 * availability against MinOccurs and MaxOccurs after every change.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace LANBEREL.WpfFormEngine.ExecutionForms {
    public class ExDynamicHyperlink : Control, INavigationSection {
        /// <summary>
        /// Returns the list created in the constructor; the add and delete paths below work on
        /// Collection instead.
        /// </summary>
        public List<UIElement> Items {
            get { return _ConteinsElements; }
        }

        #region Dependency properties

        /// <summary>
        /// Either a single ISectionInfo element or an IEnumerable&lt;Control&gt; of copies. It is
        /// read only in Init from OnApplyTemplate, and no change callback is registered, so a later
        /// assignment does not rebuild the links.
        /// </summary>
        public object Element {
            get { return GetValue(ExDynamicHyperlink.ElementProperty); }
            set { SetValue(ExDynamicHyperlink.ElementProperty, value); }
        }

        public Boolean ViewMode {
            get { return (Boolean)GetValue(ExDynamicHyperlink.ViewModeProperty); }
            set { SetValue(ExDynamicHyperlink.ViewModeProperty, value); }
        }

        /// <summary>
        /// Null means no numbered copy yet; the first AddElement call sets it to 1 and clears
        /// Collection, dropping the unnumbered placeholder link.
        /// </summary>
        public int? Position {
            get { return (int?)GetValue(ExDynamicHyperlink.PositionProperty); }
            set { SetValue(ExDynamicHyperlink.PositionProperty, value); }
        }

        /// <summary>
        /// Holds ExContainer objects; GetPositionFromItem reads the ExHyperlink stored in each
        /// container's Item to get its number.
        /// </summary>
        public ObservableCollection<DependencyObject> Collection {
            get { return (ObservableCollection<DependencyObject>)GetValue(ExDynamicHyperlink.CollectionProperty); }
            set { SetValue(ExDynamicHyperlink.CollectionProperty, value); }
        }

        public Microsoft.Practices.Prism.Commands.DelegateCommand AddCommand {
            get { return (Microsoft.Practices.Prism.Commands.DelegateCommand)GetValue(ExDynamicHyperlink.AddCommandProperty); }
            set { SetValue(ExDynamicHyperlink.AddCommandProperty, value); }
        }

        public static readonly DependencyProperty ElementProperty;
        public static readonly DependencyProperty ViewModeProperty;
        public static readonly DependencyProperty PositionProperty;
        public static readonly DependencyProperty CollectionProperty;
        public static readonly DependencyProperty AddCommandProperty;
        #endregion

        #region Routed events
        // This event uses the bubbling routing strategy
        public static readonly RoutedEvent AddClickEvent = EventManager.RegisterRoutedEvent(
            "AddClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ExDynamicHyperlink));

        public event RoutedEventHandler AddClick {
            add { AddHandler(AddClickEvent, value); }
            remove { RemoveHandler(AddClickEvent, value); }
        }

        public static readonly RoutedEvent DelClickEvent = EventManager.RegisterRoutedEvent(
            "DelClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ExDynamicHyperlink));

        public event RoutedEventHandler DelClick {
            add { AddHandler(DelClickEvent, value); }
            remove { RemoveHandler(DelClickEvent, value); }
        }
        #endregion

        /// <summary>
        /// Registers the properties with defaults: ViewMode false, every other property null. The
        /// default style key makes the theme look up a style keyed by this type.
        /// </summary>
        static ExDynamicHyperlink() {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ExDynamicHyperlink),
                    new FrameworkPropertyMetadata(typeof(ExDynamicHyperlink)));

            ElementProperty = DependencyProperty.Register("Element", typeof(object), typeof(ExDynamicHyperlink),
                    new UIPropertyMetadata(null));
            ViewModeProperty = DependencyProperty.Register("ViewMode", typeof(Boolean), typeof(ExDynamicHyperlink),
                    new UIPropertyMetadata(false));
            AddCommandProperty = DependencyProperty.Register("AddCommand", typeof(Microsoft.Practices.Prism.Commands.DelegateCommand), typeof(ExDynamicHyperlink),
                    new PropertyMetadata(null));
            PositionProperty = DependencyProperty.Register("Position", typeof(int?), typeof(ExDynamicHyperlink),
                    new UIPropertyMetadata(null));
            CollectionProperty = DependencyProperty.Register("Collection", typeof(ObservableCollection<DependencyObject>), typeof(ExDynamicHyperlink),
                                            new PropertyMetadata(null));
        }

        /// <summary>
        /// Collection is assigned here so that adds and removals work before the template is
        /// applied. The DelCurrentEvent handler catches deletion requests bubbling up from any
        /// container.
        /// </summary>
        public ExDynamicHyperlink() {
            Utility.WPF.ResourceManagerDesigner.SetTheme(this);
            Collection = new ObservableCollection<DependencyObject>();
            AddHandler(ExContainer.DelCurrentEvent, new RoutedEventHandler(DelCurrentHandler));
            // отмена события нажатии гиперссылки
            AddHandler(System.Windows.Documents.Hyperlink.ClickEvent, new RoutedEventHandler(HyperlinkClickHandler));
            _ConteinsElements = new List<UIElement>();
            _builder = new FormBuild.ElementBuilder<FrameworkElement>();
            AddCommand = new Microsoft.Practices.Prism.Commands.DelegateCommand(RaiseAddEvent, CanExecuteAddAction);
        }


        // инициализация элеменета с проверкой на класс элемента
        private void Init() {
            // The template must be captured first, because the later add and delete paths clone
            // _TemplateElement.
            GetTemplateElement();
            InitElement();
            ItemsChange();
        }

        private void InitElement() {
            int? position = this.Position;

            if (Element is ISectionInfo) {
                ISectionInfo sectioninfo = Element as ISectionInfo;
                SetRestricsParams(sectioninfo);

                // When Position is null, the local position stays null and the link is disabled;
                // when it is set, the link takes the section's own Position instead.
                if (!this.Position.HasValue)
                    position = this.Position;
                else
                    position = sectioninfo.Position;

                ExHyperlink link;
                if (!this.Position.HasValue) {
                    link = new ExHyperlink() { Element = Element as UIElement, ViewMode = this.ViewMode, Position = position };
                    link.IsEnabled = false;
                }
                else
                    link = new ExHyperlink() { Element = Element as UIElement, ViewMode = this.ViewMode, Position = position };

                AddContainer(link);
            }

            if (Element is IEnumerable<Control>) {
                IEnumerable<Control> elements = Element as IEnumerable<Control>;

                // MinOccurs and MaxOccurs are taken from the first control only.
                if (elements.FirstOrDefault() is ISectionInfo) {
                    SetRestricsParams(elements.FirstOrDefault() as ISectionInfo);
                }

                // Example: with Position 1 and three controls, the links get 1, 2 and 3, Position
                // reaches 4 after the loop, and the decrement below leaves it at 3, the last
                // number used. A null Position stays null through the arithmetic, so every link
                // gets null.
                foreach (var el in elements) {
                    ExHyperlink link = new ExHyperlink() { Element = el, ViewMode = this.ViewMode, Position = this.Position };
                    AddContainer(link);
                    Position = Position + 1;
                }

                Position = Position - 1;
            }

            ItemsChange();
        }

        /// <summary>
        /// The initial IsEnabledAction is overwritten for every container the next time ItemsChange
        /// runs.
        /// </summary>
        private void AddContainer(ExHyperlink link) {
            Collection.Add(new ExContainer(link) 
            { 
                IsEnabledAction = !ViewMode
            });
        }

        private UIElement _TemplateElement;

        private void GetTemplateElement() {
            // For a sequence, the first control is the template source; an empty sequence passes
            // null to NavigationHelper.GetTemplate.
            if (Element is IEnumerable<Control>) {
                IEnumerable<Control> elements = Element as IEnumerable<Control>;
                _TemplateElement = NavigationHelper.GetTemplate(elements.FirstOrDefault(), ReferenceElement);
            }
            if (Element is UIElement)
                _TemplateElement = NavigationHelper.GetTemplate(Element as UIElement, ReferenceElement);
        }

        private void RegistrateElement(UIElement element) {
            ISectionInfo sectioninfo = element as ISectionInfo;

            if (sectioninfo != null) {

                if (sectioninfo.Position != null) {
                    if (Position == null)
                        Position = 1;
                    else
                        Position = Position + 1;
                }
            }

            ExHyperlink container = new ExHyperlink() { Element = element, Position = sectioninfo.Position };
            Collection.Add(container);
        }

        /// <summary>
        /// Copied from the section info by SetRestricsParams and 0 until then; with MaxOccurs 0,
        /// CanExecuteAddAction is false whenever Position is set.
        /// </summary>
        public int MaxOccurs;
        public int MinOccurs;
        public int position;

        private void SetRestricsParams(ISectionInfo info) {
            MinOccurs = info.MinOccurs;
            MaxOccurs = info.MaxOccurs;
        }

        private List<UIElement> _ConteinsElements;

        public IDynamicSection ReferenceElement;

        private FormBuild.IElementInitBuilder<FrameworkElement> _builder;
        /// <summary>
        /// On the first add, Position goes from null to 1 and Collection is cleared; later adds
        /// increment it. ReferenceElement must be a Control, otherwise the cast yields null and
        /// reading Name throws.
        /// </summary>
        private void AddElement() {
            FrameworkElement element = null;
            if (Position == null) {
                Position = 1;
                Collection.Clear();
            }
            else
                Position = Position + 1;

            element = _builder.InitBuilder(_TemplateElement)
                .Rename((ReferenceElement as Control).Name, Position.ToString())
                .FillSectionInfo(Position)
                .DropSelection()
                .GetResult();

            AddElement(element);
            ItemsChange();
        }

        /// <summary>
        /// Only ExTab and ExSection elements are wrapped here; the link is disabled while Position
        /// is null. The element is then handed to ReferenceElement.AddItem so the referenced
        /// section shows it too.
        /// </summary>
        private void AddElement(FrameworkElement el) {
            ExHyperlink container = null;

            if (el is ExTab) {
                if (Position == null)
                {
                    container = new ExHyperlink() { Element = el, ViewMode = this.ViewMode, Position = Position };
                    container.IsEnabled = false;
                }
                else  container = new ExHyperlink() { Element = el, ViewMode = this.ViewMode, Position = Position };
            }

            if (el is ExSection) {

                if (Position == null)
                {
                    container = new ExHyperlink() { Element = el, ViewMode = this.ViewMode, Position = Position };
                    container.IsEnabled = false;
                }
                else container = new ExHyperlink() { Element = el, ViewMode = this.ViewMode, Position = Position };
            }

            AddContainer(container);
            ReferenceElement.AddItem(el);
        }

        /// <summary>
        /// Removes the copy at CurrentPos from ReferenceElement. If RaiseDelCurrentEvent has reset
        /// Position to null, an unnumbered clone is added back, so the disabled placeholder link
        /// reappears.
        /// </summary>
        private void DelCurrentElement(int CurrentPos) {
            ReferenceElement.RemoveCurrent(_TemplateElement as FrameworkElement, CurrentPos);

            if (Position == null) {
                FrameworkElement element = _builder.InitBuilder(_TemplateElement)
                        .Rename((ReferenceElement as Control).Name, null)
                        .GetResult();

                AddElement(element);
            }
        }

        private void RaiseAddEvent() {
            // With a set Position, the add is blocked and only the state is refreshed when the
            // command cannot run. A null Position always adds. With MaxOccurs 3, three numbered
            // copies add nothing.
            if (Position != null && !CanExecuteAddAction()) {
                ItemsChange();
                return;
            }
            AddElement();
            // AddClick is raised only after the new copy is in Collection and ReferenceElement.
            RoutedEventArgs newEventArgs = new RoutedEventArgs(ExDynamicHyperlink.AddClickEvent, this);
            RaiseEvent(newEventArgs);
            ItemsChange();
        }

        // вызов события удаления элемента
        private void RaiseDelCurrentEvent(int position) {
            // DelCurrentHandler removes the container before calling this method, so a count of 0
            // means the last copy was just deleted.
            if (Collection.Count == 0) {
                Position = null;
            }

            DelCurrentElement(position);
            RoutedEventArgs newEventArgs = new RoutedEventArgs(ExDynamicHyperlink.DelClickEvent, this);
            RaiseEvent(newEventArgs);
            ItemsChange();
        }

        // Установка доступности элементов
        private void ItemsChange() {
            // Example: with MinOccurs 1, two numbered containers have their delete actions
            // enabled, while a single remaining one has them disabled, so a required copy cannot
            // be deleted.
            AddCommand.RaiseCanExecuteChanged();

            if (Collection.Count > MinOccurs && Position != null)
                foreach (var container in Collection.OfType<ExContainer>())
                    container.IsEnabledAction = true;
            else
                foreach (var container in Collection.OfType<ExContainer>())
                    container.IsEnabledAction = false;
        }
        /// <summary>
        /// Adding is never possible in ViewMode and always possible while Position is null.
        /// Otherwise it counts the containers whose position is above 0 and compares that count
        /// with MaxOccurs; with MaxOccurs 2 and positions 1 only, the count 1 allows one more add.
        /// </summary>
        private bool CanExecuteAddAction() => !ViewMode && (!this.Position.HasValue ? true : Collection.OfType<DependencyObject>()
            .Where(e => {
                var position = GetPositionFromItem(e);
                if (!position.HasValue)
                    return false;

                return (position.Value > 0);
            }).Count() < this.MaxOccurs);

        /// <summary>
        /// Reads the container's ItemProperty, then that item's Position. It throws
        /// InvalidOperationException when ExtensionManager rejects the item as a target, and
        /// because CanExecuteAddAction calls it for every item, such an item also makes that check
        /// throw.
        /// </summary>
        private static int? GetPositionFromItem(DependencyObject removed) {
            var dependencyObject = (DependencyObject)removed.GetValue(ExContainer.ItemProperty);
            int? position = null;

            if (Extensions.ExtensionManager.IsValidateTarget(ExHyperlink.PositionProperty, dependencyObject))
                position = (int?)dependencyObject.GetValue(ExHyperlink.PositionProperty);
            else throw new InvalidOperationException("Удаление элемента не поддерживается");
            return position;
        }
        /// <summary>
        /// Init runs here because it needs the applied template and the final values of Element and
        /// Position.
        /// </summary>
        public override void OnApplyTemplate() {
            base.OnApplyTemplate();
            // инициализация элемента
            Init();
        }

        #region Handlers
        // Пришло событие об удалении элемента
        private void DelCurrentHandler(object sender, RoutedEventArgs e) {
            // Marking the event handled stops it from bubbling further. The container is removed
            // before its position is read; an item without a position is removed without the
            // delete steps.
            e.Handled = true;
            var removed = (DependencyObject)e.OriginalSource;
            Collection.Remove(removed);
            int? position = GetPositionFromItem(removed);

            if (position.HasValue)
                RaiseDelCurrentEvent(position.Value);
        }


        private void HyperlinkClickHandler(object sender, RoutedEventArgs e) {
            // The cast throws InvalidCastException when the click did not come from a Button. Only
            // buttons tagged with ExHyperlink.Key let the click continue; every other click is
            // swallowed.
            var button = (Button)e.OriginalSource;
            // передать событие если нажатие было на кнопкку контейнера
            if (ExHyperlink.Key.Equals(button.Tag)) {
                e.Handled = false;
                return;
            }

            //отменит оьработку события
            e.Handled = true;
        }
        #endregion
    }
}
