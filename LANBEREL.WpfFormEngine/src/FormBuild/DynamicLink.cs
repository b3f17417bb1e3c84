/*
 * Works as a container for repeatable items. It builds new child links through an ILinkBuilder and
 * uses Position to count the children added so far. The add command is enabled only outside view
 * mode, while the link is enabled and while that count is below maxOccurs. The base class
 * recomputes this by calling UpdateCanExecuteCommands after changes to mode, enabled state,
 * position or children. OnAdd and OnRemove keep the count in step, and every removal is also
 * passed to the builder.
 */
using System;
using Microsoft.Practices.Prism.Commands;
using System.Windows;

namespace LANBEREL.WpfFormEngine.FormBuild
{
    internal class DynamicLink : BaseNavigationLink
    {
        private DelegateCommand _addCommand;
        private ILinkBuilder _builder;

        public DynamicLink(int maxOccurs, ILinkBuilder linkBuilder)
        {
            _builder = linkBuilder;
            _maxOccurs = maxOccurs;
            // The command's CanExecute reads the cached _canAdd field, so that field must be
            // refreshed before RaiseCanExecuteChanged is called.
            _addCommand = new DelegateCommand(AddComandHandler, () => _canAdd);
            AddCommand = _addCommand;
            // This runs only after _addCommand exists, because UpdateCanExecuteCommands raises
            // CanExecuteChanged on it.
            UpdateCanExecuteCommands();
        }

        public override bool? CanAdd { get { return _canAdd; } }

        /// <summary>
        /// Метод обновления доступности управления командами
        /// </summary>
        public override void UpdateCanExecuteCommands()
        {
            // For example, with maxOccurs 3 and Position 3, the check 3 > 3 is false and adding
            // stops; when Position is null the limit is not checked at all.
            _canAdd = !IsViewMode && IsEnabled && (!Position.HasValue || _maxOccurs > Position.Value);
            RaisePropertyChanged(() => CanAdd);
            _addCommand.RaiseCanExecuteChanged();
        }

        protected override void OnRemove(INavigationLink link)
        {
            // A null count stays null, otherwise it goes down by one, for example from 2 to 1.
            Position = Position == null ? null : Position - 1;
            _builder.RemoveLink(link);
        }

        protected override void OnAdd(INavigationLink link)
        {
            if (Position == null || Position == 0)
            {
                // A disabled first child leaves the count at 0, so the next add takes this branch
                // again.
                Position = link.IsEnabled ? 1 : 0;
                // стандартные связи идущие первыми в коллекции мешают UpdateViewMode (режим работы), а вот для секционных мешает MinOccurs
                if (_links.IndexOf(link) == 0) return;
                // At this point the new link follows an earlier entry, which is taken out at index
                // 0 directly, without OnRemove, the builder or clearing its Parent; the view is
                // then refreshed and any error is ignored.
                _links.RemoveAt(0);
                try
                {
                    System.Windows.Data.CollectionViewSource.GetDefaultView(_links).Refresh();
                }
                catch { }
            }
            else
                Position = Position + 1;
        }

        /// <summary>
        /// Unlike the add command, this path adds the link directly without a dialog and returns
        /// the new link, or null.
        /// </summary>
        public INavigationLink BuildNewLink()
        {
            // The builder receives the 1-based number of the next item; for example, Position 2
            // asks for item 3, and a null result adds nothing.
            INavigationLink newLink = _builder.BuildLink(Position.HasValue ? Position.Value + 1 : 1);
            if (newLink != null)
                AddLink(newLink);
            return newLink;
        }

        /// <summary>
        /// Нахождение родительского контейнера динамических секций
        /// </summary>
        /// <param name="section">Секция, контейнер около которой надо искать</param>
        public void AddToParentDynamicSection(FrameworkElement section)
        {
            (_builder as SectionLinkBuilder).AddToParentDynamicSection(section);
        }

        private void AddComandHandler()
        {
            INavigationLink link = _builder.BuildLink(Position.HasValue ? Position.Value + 1 : 1);
            if (link != null)
            {
                // A section link is added inside the ShowDialog callback rather than right away,
                // and then its built control is placed through the section builder.
                if (link is SectionNavigationLink)
                {
                    var secLink = (SectionNavigationLink)link;
                    secLink.ShowDialog(() =>
                        {
                            AddLink(link);
                            FrameworkElement _section = secLink.ControlFromLinkBuilded;
                            AddToParentDynamicSection(_section);

                        });
                }
                else
                    AddLink(link);
            }

        }

        private bool _canAdd;
        private int _maxOccurs;
    }
}
