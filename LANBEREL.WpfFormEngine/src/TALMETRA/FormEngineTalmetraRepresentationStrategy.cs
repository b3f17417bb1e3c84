using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.TalmetraCheck;
using LANBEREL.TalmetraCore.Entities;
using LANBEREL.TalmetraCore.Enums;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.WPF;
using LANBEREL.WpfFormEngine.Extensions;
using EXMODEL = LANBEREL.WpfFormEngine.ExecutionForms;


using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using Tax = LANBEREL.Resources.Tax;

using TabControl = LANBEREL.WpfFormEngine.ExecutionForms.BaseTabControl;

namespace LANBEREL.WpfFormEngine.TALMETRA
{
    // Класс-представление ошибок на объекте "Форма". По контролам раскидывает флк ошибки по тегам. Для всех остальных элементов работает по имени Tag.
    internal class FormEngineTalmetraRepresentationStrategy : ITalmetraRepresentationStrategy
    {
        #region Constants

        /// <summary>
        /// Matches any bracketed range or predicate, greedily from the first '[' to the last ']' on
        /// the tag, so "A[1]/B[2]" loses everything between the first '[' and the final ']'.
        /// ProcessTag strips these before comparing with error tags.
        /// </summary>
        private const string regEx_TagWithRangeValues = "\\[.*\\]";

        /// <summary>
        /// Prefix that marks a control's Tag as an ancestor condition. GetAncesterState only checks
        /// the start of the tag, while ProcessTag removes every occurrence.
        /// </summary>
        private const string ancestor = "ancestor::";

        #endregion

        #region Fields

        private IMergeTalmetraErrorToControlService _updaterService;

        private IList<FrameworkElement> _controlList;

        /// <summary>
        /// Pairs are kept in insertion order and the same error may appear more than once, once per
        /// matched control. Only the ExTab branch skips errors already registered.
        /// </summary>
        private IList<KeyValuePair<ITalmetraError, NavigateToTalmetraErrorDelegate>> _navigateActions;

        #endregion

        public FormEngineTalmetraRepresentationStrategy()
        {
            _updaterService = new MergeTalmetraErrorToControlService();
            _controlList = new List<FrameworkElement>();
            _navigateActions = new List<KeyValuePair<ITalmetraError, NavigateToTalmetraErrorDelegate>>();
        }

        public IEnumerable<KeyValuePair<ITalmetraError, NavigateToTalmetraErrorDelegate>> LinkTalmetraErrorsOnForm(IList<ITalmetraError> talmetraErrors, TabControl baseTabControl)
        {
            // Сначала биндим UI контролы на форме
            ThreadExtensions.Invoke(baseTabControl.Dispatcher, () =>
            {
                // Only XSD errors are mapped to controls; errors from other sources are ignored
                // here and get no navigation action.
                var xsdErrors = talmetraErrors.Where(e => e.TalmetraErrorSource == TalmetraErrorSource.CommonByXSD).ToList();
                // если ошибок ФЛК нет - выходим из метода
                if (xsdErrors == null || xsdErrors.Count == 0)
                {
                    return;
                }

                // Идея построения. 
                // 1) Парсим список ошибок на иерархический граф, где вершина имеет тег, индекс тега и может содержать в себе ошибку. Вершина определяется как ITagPath.
                // 2) Проходим граф от корня и связываем теги с контролами
                // 3) Добавлям действия навигации к сформированным контролам и вершинам графа

                // парсим ошибки в граф
                TalmetraTagNode hierarchicalErrorsTagsGroup = TalmetraErrorsToHierarchicalGroups(xsdErrors);

                // связываем контролы на форме с обработанными ошибками
                var uiControls = new List<FrameworkElementWithTagProgress>() { new FrameworkElementWithTagProgress(baseTabControl) };
                // The root wrapper starts with the tab control's own Tag as the remaining path,
                // and recursion narrows it one tag per tree level.
                ProcessPathNodeWithControls(hierarchicalErrorsTagsGroup, uiControls);
                return;
            }, DispatcherPriority.Normal);

            // Runs after the dispatcher call returns and hands back the shared list itself.
            // Actions accumulate across calls until CleanTalmetraErrorsOnForm clears them.
            return _navigateActions;
        }

        public void CleanTalmetraErrorsOnForm(TabControl baseTabControl)
        {
            ThreadExtensions.Invoke(baseTabControl.Dispatcher, () =>
            {
                // Clearing marks must come before the list is emptied, since _controlList is the
                // only record of which controls were marked.
                _updaterService.ClearTalmetraError(_controlList);
                _navigateActions.Clear();
                _controlList.Clear();
                return;
            }, DispatcherPriority.Normal);
        }

        #region Data processor

        /// <summary>
        /// Рекурсивный обход ошибок с целью их связывания с UI
        /// </summary>
        /// <param name="node"></param>
        /// <param name="uiControls"></param>
        private void ProcessPathNodeWithControls(TalmetraTagNode node, IList<FrameworkElementWithTagProgress> uiControls)
        {
            // прогоняем контролы с ancestor условиями
            var ancesteredControls = GetControlsWithAncestor(uiControls);
            // Ancestor controls are checked at every node before the tag filter, so an ancestor
            // match can be marked even when no control carries this node's plain tag.
            ProcessAncesteredControls(ancesteredControls, node);
            // получаем списки контролов для данного тега, чтоб в дальнейшем не тащить всю коллекцию вниз...
            var controlsForTag = SelectControlsForTag(node, uiControls);
            // No control for this tag means no control for any descendant either, so the whole
            // subtree is skipped and its errors stay unmarked.
            if (controlsForTag.Count == 0)
            {
                return;
            }

            // разрешаем ошибку от ФЛК для данного тега на form-side
            if (node.Error != null)
            {
                // фильтрация по условиям
                var filteredElems = FiltrateBeforeMerge(node, controlsForTag);
                // Marking must come before navigation setup. FiltrateBeforeMerge may already have
                // swapped an ExGroup source for its parent, so both steps see the same element.
                MergTalmetraErrorInfoToControl(node, filteredElems);
                FormNavigationActions(node, filteredElems);
            }

            // сдвигаем селекционный тайтл в сложных контролах
            foreach (var source in controlsForTag.Where(e => !e.IsRemainSimpleTag && e.ContainsInStart(node.Tag)))
            {
                // Consumes the matched leading tag from the remaining path. For example, "A/B/C"
                // at node "A" becomes "B/C" for the children.
                source.AddTagProgress(node.Tag);
            }

            // разматываем дальше ошибки в ти. Передаём списки контролов по ссылке как контекст "попадания" в данный тег, дабы не тащить всю коллекцию по всему дереву
            foreach (var item in node.ChildNodes)
            {
                // Клонируем, т.к. для каждой итерации порождаем новую коллекцию контролов. Иначе, обработка для второго дочернего контрола наервнётся на обработку предыдущего.
                ProcessPathNodeWithControls(item, controlsForTag.Select(e => e.Clone()).ToList());
            }
        }

        #region Проработка ancestor условий

        // ancestor условия проттаскиваем сверху
        private void ProcessAncesteredControls(IList<FrameworkElementWithTagProgress> ancesteredControls, TalmetraTagNode currentNode)
        {
            // ключ - ancester-элемент, родитель которого удовлетворяет условию, значение - текущая нода.
            foreach (var anc in SelectNodeWithError(ancesteredControls, currentNode))
            {
                // если нашли ноду - она определеннно будет листом - добавляем флк и навигацию
                MergTalmetraErrorInfoToControl(anc.Value, new List<FrameworkElementWithTagProgress> { anc.Key });
                // The ancestor match is treated as a leaf, so it gets both the mark and a
                // navigation action straight away.
                FormNavigationActions(anc.Value, new List<FrameworkElementWithTagProgress> { anc.Key });
            }
        }

        /// <summary>
        /// Returns, for each ancestor control whose condition chain fits the error tree above
        /// currentNode, the child node with the control's last tag and an error. A control appears
        /// at most once as a key.
        /// </summary>
        private Dictionary<FrameworkElementWithTagProgress, TalmetraTagNode> SelectNodeWithError(IList<FrameworkElementWithTagProgress> ancesteredControls, TalmetraTagNode currentNode)
        {
            var validNodes = new Dictionary<FrameworkElementWithTagProgress, TalmetraTagNode>();
            var startNode = currentNode;
            // currentNode is reassigned inside the loop and reset for each control, so every
            // control starts its search from the same node.
            foreach (var ancestered in ancesteredControls)
            {
                currentNode = startNode;
                // текущий тэг элемента
                var targetTag = ancestered.GetLastTag();
                // уровень ancestor-родителя
                var parentLvl = 1;
                // тэг условия
                var parentTag = ancestered.GetAncesteredParentTag(parentLvl);
                // The first condition tag is searched for upward among the ancestors; the
                // remaining ones are then matched downward, one level per tag.
                bool foundLocation = false;
                // идем по рекурсии вверх, ищем элемент равный тегу условия... если находим - далее идем вниз без рекурсии (точно знаем где искать)
                while (currentNode.ParentNode != null)
                {
                    // Compares only tags and ignores node Position, so the nearest ancestor with a
                    // matching name wins.
                    if (currentNode.ParentNode.Tag != parentTag)
                    {
                        // без рекурсии идем дальше по ноде
                        currentNode = currentNode.ParentNode;
                        continue;
                    }
                    // иначе - переставляем ноду, выходим из рекурсии
                    currentNode = currentNode.ParentNode;
                    foundLocation = true;
                    break;
                }
                // проверка вспомогательного условия "нашли?"
                if (foundLocation)
                {
                    // Conditions are numbered from 1. With RemainTag "ancestor::P/Q/T", level 1
                    // gives "P", level 2 gives "Q", and level 3 gives empty, which ends the walk
                    // down.
                    parentLvl++;
                    parentTag = ancestered.GetAncesteredParentTag(parentLvl);
                    // проходим вниз чтобы убедиться, что остальные условия выполняются
                    while (!parentTag.IsNullEmpty())
                    {
                        // Takes the first child with this tag, whatever its Position, so only the
                        // first sibling of repeated elements is tried.
                        var validDiveNode = currentNode.ChildNodes.Where(n => n.Tag == parentTag).FirstOrDefault();
                        if (validDiveNode == null)
                        {
                            // A missing level leaves parentTag non-empty, which makes the check
                            // below reject this control.
                            break;
                        }
                        // переустановка
                        currentNode = validDiveNode;
                        parentLvl++;
                        parentTag = ancestered.GetAncesteredParentTag(parentLvl);
                    }
                    // проверка условий. все прошли
                    if (parentTag.IsNullEmpty())
                    {
                        // вывести ошибки над ancestor'ами
                        var localNode =  currentNode.ChildNodes.Where(n => n.Tag == targetTag).FirstOrDefault();
                        // если действительно - то добавляем к валидным
                        if (localNode != null && localNode.Error != null)
                        {
                            // Dictionary.Add requires distinct keys. Each wrapper is visited once
                            // per call, so keys do not repeat here.
                            validNodes.Add(ancestered, localNode);
                        }
                    }
                }
            }
            return validNodes;
        }

        #endregion

        #region Выборка контролов на форме для данного тега

        /// <summary>
        /// Выбор всех подходящих контролов агрументированных тегом 
        /// </summary>
        private IList<FrameworkElementWithTagProgress> SelectControlsForTag(TalmetraTagNode node, IList<FrameworkElementWithTagProgress> uiControls)
        {
            // Complex controls pass through unchanged. Simple ones either match the tag themselves
            // or get replaced by tagged descendants whose first segment matches.
            IList<FrameworkElementWithTagProgress> controlsForTag = new List<FrameworkElementWithTagProgress>();
            foreach (var control in uiControls)
            {
                // если source простой
                if (control.IsRemainSimpleTag)
                {
                    // если в этом контроле мы добили тег до конца - добавляем его к item'ам к проверке, иначе вытаскиваем элементы с одинаковыми тегами и добавляем
                    if (control.RemainTag == node.Tag)
                    {
                        // The control has consumed its whole path down to this tag, so it is kept
                        // as is and its children are not searched.
                        controlsForTag.Add(control);
                        continue;
                    }
                    foreach (var nextSrc in control.Source.FilterChildControlsOfType<FrameworkElement>((child) =>
                    {
                        // The cast throws if a child's Tag holds a non-string object; null passes
                        // through to the emptiness check.
                        var childTag = (string)child.Tag;
                        if (childTag.IsNullEmptyOrWhiteSpace())
                        {
                            // Untagged children are not candidates.
                            return false;
                        }
                        // пропускаем ancestor элементы
                        if (FrameworkElementWithTagProgress.GetAncesterState(childTag))
                        {
                            // Ancestor-conditioned children are left out here because
                            // GetControlsWithAncestor handles them separately.
                            return false;
                        }
                        // With withCut only the first path segment is compared, so a child tagged
                        // "X/Y" is picked up at node "X" and keeps "X/Y" as its remaining path.
                        var processed = FrameworkElementWithTagProgress.ProcessTag(childTag, true);
                        return processed == node.Tag;
                    }))
                    {
                        // A fresh wrapper starts from the child's full tag and does not inherit
                        // the parent's progress.
                        controlsForTag.Add(new FrameworkElementWithTagProgress(nextSrc));
                    }
                    // The simple parent itself is not added; only its matching descendants stand
                    // in for it.
                    continue;
                }
                // если сложный - добавляем просто к проверке
                controlsForTag.Add(control);
            }
            // выделяем простые элементы (они гарантированно технически являются листами)
            var simpleElems = controlsForTag.Where(e => e.IsRemainSimpleTag).ToList();
            // если кол-во простых эл-ов > 0, то, если находится такой простой эл-т, который является сложным в ином контексте, он должен быть исключен
            if (simpleElems.Count > 0)
            {
                // для простых элементов: position является синонимом индекса элемента (всех, не только форматно совпадающих (иначе - see SBS.Helpers)
                foreach(var excludedElem in simpleElems.Where(e => simpleElems.IndexOf(e) != node.Position && !e.IsComplicatedSource).ToList())
                {
                    // Simple controls are told apart by order: the one whose list index equals
                    // node.Position stays. For example, with three simple matches and Position 1,
                    // only the second stays, along with any that started as complex.
                    controlsForTag.Remove(excludedElem);
                }
            }
            return controlsForTag;
        }

        
        #endregion

        #region Фильтрация перед вставкой ошибки в контрол

        private IList<FrameworkElementWithTagProgress> FiltrateBeforeMerge(TalmetraTagNode node, IList<FrameworkElementWithTagProgress> controlsForTag)
        {
            // если простой контрол - ищем точное совпадение
            var simpleMatch = controlsForTag.FirstOrDefault(e => e.IsRemainSimpleTag);
            // Only the first simple match is used, so a single simple control gets the error even
            // if several are left.
            IList<FrameworkElementWithTagProgress> res = new List<FrameworkElementWithTagProgress>();
            if (simpleMatch != null)
            {
                res.Add(simpleMatch);
            }
            // иначе - выборка контролов, в которых селектор данного тега - по тегу находится в начале остаточной части-тега
            else
            {
                // When nothing simple remains, every complex control whose path begins with this
                // tag gets the error.
                res = controlsForTag.Where(e => e.ContainsInStart(node.Tag)).ToList();
            }

            foreach (var element in res)
            {
                if (element.Source is EXMODEL.ExGroup)
                {
                    // ExGroup is replaced by its logical parent, so the mark and the scroll target
                    // land on the container. This also changes the wrapper that the caller's
                    // controlsForTag still holds.
                    element.UpdateSource((FrameworkElement)element.Source.Parent);
                }
            }
            return res;
        }

        #endregion

        #region Инфо вставка TALMETRA ошибки на UI

        private void MergTalmetraErrorInfoToControl(TalmetraTagNode node, IEnumerable<FrameworkElementWithTagProgress> targetElems)
        {
            // The sources are recorded before marking so that CleanTalmetraErrorsOnForm can undo every
            // mark. A control matched twice appears twice.
            _controlList.AddRange(targetElems.Select(e => e.Source));
            foreach (var targetElem in targetElems)
            {
                // Every target gets the same node error; several errors on one control are merged
                // by the updater service.
                _updaterService.SetTalmetraError(node, targetElem.Source);
            }
        }

        #endregion

        #region Получение ancester-контролов

        /// <summary>
        /// Получение контролов, являющихся ancestered'.
        /// В случае с простым контролом в любом случае это возвращаемый элемент.
        /// В случае с сложным контролом: т.к. он может лежать в сложной иерархии, просто из коллекции фильтровать мало что тянет - ancestor-control'ы могут быть спрятаны
        /// в дочерних "простых" контролах. Решение - получить тотальную вложенность эти контейнеров и определить какие из них требуются.
        /// Итоговая выборка - решение/упрощение задачи.
        /// </summary>
        /// <param name="uiControls"></param>
        /// <returns></returns>
        private IList<FrameworkElementWithTagProgress> GetControlsWithAncestor(IList<FrameworkElementWithTagProgress> uiControls)
        {
            // Controls found here are not left out even if they already carry an error, since two
            // ancestor controls with the same tag and conditions each need their own mark.
            IList<FrameworkElementWithTagProgress> res = new List<FrameworkElementWithTagProgress>();
            // чуть меняем логику, не отдаём контролы с флк ошибками: могут быть элементы, с идентичными тегами и с идентичными условиями во вложенности. В один контрол вставить ошибки для обоих - нельзя.
            // Следовательно, все что нашлось - нужно заносить в список, в любом случае
            foreach (var control in uiControls)
            {
                // если просто селекторный элемент - добавляем к текущей коллекции
                if (control.IsAncesteredSource)
                {
                    // An ancestor control passed down the recursion is kept as it is, and its
                    // children are not searched.
                    res.Add(control);
                    continue;
                }

                var itemsToAdd = control.Source.FilterChildControlsOfType<FrameworkElement>((child) =>
                {
                    // An untagged child is never an ancestor control. The cast throws on a
                    // non-string Tag.
                    return ((string)child.Tag).IsNullEmpty() ? false : FrameworkElementWithTagProgress.GetAncesterState((string)child.Tag);
                }).Select(c => new FrameworkElementWithTagProgress(c));
                // Complex controls are searched too, so nested ancestor controls are found at
                // every level of recursion, and the same control may be gathered again at deeper
                // nodes.
                res.AddRange(itemsToAdd);
            }

            return res;
        }

        #endregion

        #region Добавление действий навигации по форме

        private void FormNavigationActions(TalmetraTagNode node, IList<FrameworkElementWithTagProgress> controlsForTag)
        {
            foreach (var elem in controlsForTag)
            {
                // Each control gets its own navigation action, even when they share one error.
                ConfigurateNavigateAction(elem, node);
            }
        }

        private void ConfigurateNavigateAction(FrameworkElementWithTagProgress elem, TalmetraTagNode node)
        {
            // если сам контрол - TabItem, регистрируем случай без скрола и выделения
            if (elem.Source is EXMODEL.ExTab)
            {
                var tab = elem.Source as EXMODEL.ExTab;
                // A tab gets one action per error, because every control in it would lead to the
                // same "fill section" message.
                if (!_navigateActions.Any(x => x.Key == node.Error))
                {
                    // The delegate's argument is a callback that shows a message; the tab is not
                    // selected or scrolled.
                    NavigateToTalmetraErrorDelegate nav = (showDialogAction) =>
                    {
                        // The header is captured by the closure, so the message uses the header
                        // current when the action runs.
                        showDialogAction.Invoke(String.Format(global::LANBEREL.Resources.Tax.Text.NeedFillSection, tab.Header)); // разворачиваем строку сообщения
                    };
                    // иначе: просто селекция и выход
                    _navigateActions.Add(new KeyValuePair<ITalmetraError, NavigateToTalmetraErrorDelegate>(node.Error, nav));
                }
            }
            else
            {
                // ищем тот корневой UI элемент до которого можно продться по drill-up поиску. ExTab.
                var rootUiElement = GetRootVisualParent(elem.Source);
                // Controls with no ExTab above them in the logical tree get no action and cannot
                // be navigated to.
                var rootExTab = rootUiElement as EXMODEL.ExTab;
                if (rootExTab != null)
                {
                    // получаем элемент скрола вертикального
                    var scrollViewer = GetScrollViewer(rootExTab);
                    // регистрируем делегат для данного рендер узла и назначем кнопочку
                    NavigateToTalmetraErrorDelegate nav = (infoDialog) =>
                    {
                        // селектим данный
                        rootExTab.IsSelected = true;
                        // скроллим до необходимого элемента
                        ScrollToControl(elem.Source, scrollViewer, rootExTab);
                    };
                    // "регистрируем" метод навигации и саму ошибку
                    _navigateActions.Add(new KeyValuePair<ITalmetraError, NavigateToTalmetraErrorDelegate>(node.Error, nav));
                }
            }
        }

        private ScrollViewer GetScrollViewer(FrameworkElement root)
        {
            // Climbs logical parents until an ExTabControl is found, and takes the scroller from
            // its template. A null Parent before that point makes the recursive call throw.
            if (root.Parent != null && root.Parent is EXMODEL.ExTabControl)
            {
                var tab = root.Parent as EXMODEL.ExTabControl;
                // Needs an applied template part named "ScrollViewer"; with no template applied or
                // no part, null is returned and later scrolling fails.
                var result = tab.Template.FindName("ScrollViewer", tab);
                if (result == null)
                {
                    return null;
                }
                return result as ScrollViewer;
            }
            // если нам попался элемент, чей предок - не является ExTab-элементом - рекурсия вниз + вставка отследит корректность элемента
            return GetScrollViewer((FrameworkElement)root.Parent);
        }

        private void ScrollToControl(FrameworkElement control, ScrollViewer scrollViewer, EXMODEL.ExTab root)
        {
            // получаем относительное расстояние до нужного нам эл-а
            var offset = control.TranslatePoint(new Point(0, 0), root);
            // TranslatePoint gives the offset relative to the tab, not to the scroller content, so
            // this compares two different frames of reference.
            if (scrollViewer.ContentVerticalOffset != offset.Y)
            {
                // Leaves 50 units of margin above the control. For example, a control at Y=300
                // scrolls to offset 250.
                scrollViewer.ScrollToVerticalOffset(offset.Y - 50);
            }
        }

        /// <summary>
        /// Получение корня, который относится к классу ExTab>
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        private FrameworkElement GetRootVisualParent(FrameworkElement source)
        {
            // Reaching the top of the tree without finding an ExTab returns null.
            if (source == null)
            {
                return null;
            }
            if (source is EXMODEL.ExTab)
            {
                return source;
            }
            if (source.Parent != null && source.Parent is EXMODEL.ExTab)
            {
                return (FrameworkElement)source.Parent;
            }

            // Walks logical parents only; a parent that is not a FrameworkElement ends the walk.
            return GetRootVisualParent(source.Parent as FrameworkElement);
        }

        #endregion

        #endregion

        #region Парсинг XML документа в граф

        /// <summary>
        /// Метод перевода списка ошибок (тегов, позиций, путей до) в иерархическую структуру, позволяющую
        /// в дальнейшем ассоциировать ошибки с визуальными контролами
        /// </summary>
        /// <param name="talmetraErrors"></param>
        /// <returns></returns>
        private TalmetraTagNode TalmetraErrorsToHierarchicalGroups(IList<ITalmetraError> talmetraErrors)
        {
            // сначала записываем все ошибки в более удобную структуру - одну на тег
            IList<ErrorInfo> errorInfos = new List<ErrorInfo>();
            // Assumes every XSD error implements IXsdTalmetraError; otherwise Cast throws when
            // enumerated.
            foreach (var xsdError in talmetraErrors.Where(e => e.TalmetraErrorSource == TalmetraErrorSource.CommonByXSD).Cast<IXsdTalmetraError>())
            {
                foreach (var tag in xsdError.TagPathes)
                {
                    // An error with several tag paths gets one entry per path, so the same error
                    // may mark several branches.
                    errorInfos.Add(new ErrorInfo(xsdError, tag));
                }
            }

            // в цикле проходим все ошибки и добавляем их в дерево
            var unwinderiveTree = new TalmetraTagNode();
            // Errors sharing a path prefix share tree nodes. A node is the same only if both Tag
            // and Position match, so "A[1]" and "A[2]" branch apart.
            for (int i = 0; i < errorInfos.Count; i++)
			{
             // текущая ошибка
                var currentErrorInfo = errorInfos[i];
                // устанавливаем переменные, с которыми пройдёмся по рекурсии (currentNode - использовалась в рекурсивной форме, переписывать трудоемко)
                var currentNodeCacheForUnwind = 1;
                var targetTreeNodeToUnwind = unwinderiveTree;
                var currentTagPathToUnwind = currentErrorInfo.TagPath;
                // The walk ends at the last tag's depth. A path of depth 3 sets the error on the
                // third node.
                var depthToUnwind = currentErrorInfo.TagPath.LastTag.Depth;
                while(true)
                {
                    var targetNode = targetTreeNodeToUnwind;
                    var currentTagPath = currentTagPathToUnwind;
                    var currentNode = currentNodeCacheForUnwind;

                    // задание тега для контейнера, куда будут включены ошибочные элементы
                    if (targetTreeNodeToUnwind.Tag.IsNullEmptyOrWhiteSpace())
                    {
                        // The root tree has no tag until the first error names it. Later errors
                        // are assumed to share that root tag, because it is never compared.
                        targetNode.Tag = currentTagPath.Tag;
                    }
                    // если key-уровень имеются все необходимые данные для записи блока
                    if (currentNodeCacheForUnwind == depthToUnwind)
                    {
                        // задаём ошибку тега
                        targetNode.Error = currentErrorInfo.Error;
                        // задаём позицию тега
                        targetNode.Position = currentTagPath.Position;
                        break;
                    }
                    // создаём подгруппы elements
                    // если нужного узла не существует
                    else if (!targetTreeNodeToUnwind.ChildNodes.Any(n => n.Tag == currentTagPathToUnwind.NextTag.Tag && n.Position == currentTagPathToUnwind.NextTag.Position))
                    {
                        var node = new TalmetraTagNode();
                        node.Tag = currentTagPath.NextTag.Tag;
                        node.Position = currentTagPath.NextTag.Position;
                        node.ParentNode = targetNode;
                        targetNode.ChildNodes.Add(node);
                        // targetNode - локальная переменная, меняем её
                        targetNode = node;
                    }
                    // иначе существующий
                    else
                    {
                        targetNode = targetTreeNodeToUnwind.ChildNodes.FirstOrDefault(n => n.Tag == currentTagPathToUnwind.NextTag.Tag && n.Position == currentTagPathToUnwind.NextTag.Position);
                    }


                    // уровень узла
                    currentNode++;
                    // сдвигаем тег
                    currentTagPath = currentTagPath.NextTag;

                    // шир. передача
                    currentNodeCacheForUnwind = currentNode;
                    targetTreeNodeToUnwind = targetNode;
                    currentTagPathToUnwind = currentTagPath;
                    continue;
                }
			}
            return unwinderiveTree;
        }

        #region Вспомогательный класс-пара Ошибка + тег пат

        internal class ErrorInfo
        {
            public ErrorInfo(ITalmetraError error, ITagPath tagPath)
            {
                Error = error;
                TagPath = tagPath;
            }

            public ITalmetraError Error { get; private set; }

            public ITagPath TagPath { get; private set; }
        }

        #endregion

        #endregion

        #region Вспомогательный класс - для упрощения проходов по иерархии тегов

        internal class FrameworkElementWithTagProgress
        {
            public FrameworkElementWithTagProgress(FrameworkElement source)
            {
                var tag = (string)source.Tag;
                Source = source;
                IsAncesteredSource = GetAncesterState(tag);
                RemainTag = ProcessTag(tag);
                IsComplicatedSource = !IsRemainSimpleTag;
            }

            /// <summary>
            /// The copy does not carry IsAncesteredSource, so clones passed down the recursion
            /// report false even for ancestor controls.
            /// </summary>
            private FrameworkElementWithTagProgress(FrameworkElementWithTagProgress elem)
            {
                Source = elem.Source;
                RemainTag = elem.RemainTag;
                IsComplicatedSource = elem.IsComplicatedSource;
            }

            public FrameworkElement Source { get; private set; }

            // остаток тега
            public string RemainTag { get; private set; }

            // простой тег - есть ли там синтаксис иерархия
            public bool IsRemainSimpleTag { get { return !RemainTag.Contains("/"); } }

            // тег сложный
            public bool IsComplicatedSource { get; private set; }

            // тег с ancestor префиксом
            public bool IsAncesteredSource { get; private set; }

            public bool ContainsInStart(string tagPart)
            {
                if (!IsRemainSimpleTag)
                {
                    return RemainTag.StartsWith(tagPart + "/");
                }
                return RemainTag.StartsWith(tagPart);
            }

            public void AddTagProgress(string tagPart)
            {
                // Cuts the prefix by length only and then trims every leading '/', so the caller
                // has to check ContainsInStart first.
                RemainTag = RemainTag.Remove(0, tagPart.Length).TrimStart(new char[] { '/' });
            }

            public string GetLastTag()
            {
                // если простой - возвращаем тот же остаток. Если составной - возвращаем последний контекст в иерархии тегов.
                if (IsRemainSimpleTag)
                {
                    return RemainTag;
                }
                // With RemainTag "A/B/C" this returns "C".
                return RemainTag.Split(new char[] { '/' }).Last();
            }

            public FrameworkElementWithTagProgress Clone()
            {
                return new FrameworkElementWithTagProgress(this);
            }

            public FrameworkElementWithTagProgress UpdateSource(FrameworkElement newSource)
            {
                Source = newSource;
                return this;
            }

            // Добавляем обработку ancesteradted префиксов
            // Опять-таки - см. Помощник импорта, может использоваться для реверса депрекейтед тегов в валидные
            public static string ProcessTag(string tag, bool withCut = false)
            {
                // Выкидываем позиционные элементы, если это необходимо
                if (withCut)
                {
                    var cut = tag.IndexOf("/");
                    if (cut > -1)
                    {
                        tag = tag.Remove(cut);
                    }
                    
                }
                // Ancestor prefixes are removed anywhere in the tag. Brackets are stripped first,
                // so "ancestor::P/T[2]" becomes "P/T".
                return tag.ReplaceByRegEx(regEx_TagWithRangeValues, "").Replace(ancestor, "");
            }

            public static bool GetAncesterState(string tag)
            {
                if (tag.StartsWith(ancestor))
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Метод получения значения ancestor-родителя для ancestor-element
            /// </summary>
            /// <param name="parentLvl">Уровень родителя начиная с 1</param>
            /// <returns></returns>
            public string GetAncesteredParentTag(int parentLvl)
            {
                if (!IsAncesteredSource)
                {
                    // Only valid for ancestor controls; the clone copy constructor resets this
                    // flag, so calling it on a cloned wrapper throws.
                    throw new Exception("Попытка получить родителя для ancestered элемента коим данный элемент не является!");
                }

                // получаем уровни иерархии
                var levels = RemainTag.Split(new char[] { '/' }).ToList();
                // возможность удаления последнего уровня: удаляем "себя"
                levels.Remove(levels.Last());
                if (levels.Count < parentLvl)
                {
                    return string.Empty;
                }

                // The first segment still includes the "ancestor::" prefix, since RemainTag is
                // cleaned only when a wrapper is created.
                return levels.ElementAt(parentLvl - 1);
            }
        }

        #endregion
    }
}
