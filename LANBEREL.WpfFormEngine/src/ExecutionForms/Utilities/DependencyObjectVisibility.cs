/*
 * Fluent checker that decides whether a dependency object counts as visible. For binds the object
 * and clears the rule flags. Each rule method ORs in one VisibilityRules flag and returns this
 * under the next interface, so the interface chain fixes the order of calls. Result then evaluates
 * the selected flags in a fixed order. For dynamic sections, the position test is delegated to the
 * CheckPosition strategy.
 */
using System.Windows;
using System.Windows.Documents;

using LANBEREL.Utility.Extensions;

namespace LANBEREL.WpfFormEngine.ExecutionForms.Utilities
{
  /// <summary>
  /// представляет видимость элемента
  /// </summary>
  public class DependencyObjectVisibility : IInitVisibilityObject, IDependencyObjectVisibility
  {
    private DependencyObject _dependencyObject;
    private VisibilityRules _rules;
    public IPositionCheckStrategy CheckPosition { get; set; }
    public DependencyObjectVisibility()
    {
      // FullPositionCheck is the default; callers can swap in another strategy, such as
      // ResourcePositionCheck.
      CheckPosition = new FullPositionCheck();
    }
    IDependencyObjectVisibility IInitVisibilityObject.For(DependencyObject dependencyObject)
    {
      _dependencyObject = dependencyObject;
      // Clears the flags so an instance reused for another object does not keep the rules of its
      // previous chain.
      _rules = 0;
      return this;
    }
    IVisibilityWithResult IInInline.InlineRule()
    {
      _rules |= VisibilityRules.Inline;
      return this;
    }
    ISectionParantVisibility IVisibilityObject.VisibilityRule()
    {
      _rules |= VisibilityRules.Visibility;
      return this;
    }
    IVisibleSection IHasParent.HasParentRule()
    {
      _rules |= VisibilityRules.HasParent;
      return this;
    }
    IFillSectionInfo IVisibleSection.SectionVisibilityRule()
    {
      _rules |= VisibilityRules.SectionVisibility;
      return this;
    }
    IGetVisibility IFillSectionInfo.FillSectionRule()
    {
      _rules |= VisibilityRules.FillSectionInfo;
      return this;
    }
    bool IGetVisibility.Result()
    {
      // With the Inline rule, an InlineUIContainer is reported visible immediately and skips every
      // later check.
      if ((_rules & VisibilityRules.Inline) == VisibilityRules.Inline && CheckInline())
      {
        return true;
      }
      // With the Visibility rule, anything that is not a UIElement, or is Collapsed, is reported
      // invisible.
      if ((_rules & VisibilityRules.Visibility) == VisibilityRules.Visibility && !CheckVisibility())
      {
        return false;
      }
      // Objects that are neither FrameworkElement nor ISectionInfo cannot take the parent or
      // section checks, so they pass here.
      if (!(_dependencyObject is FrameworkElement) && !(_dependencyObject is ISectionInfo))
      {
        return true;
      }
      // With the HasParent rule, an element detached from any parent counts as invisible.
      if ((_rules & VisibilityRules.HasParent) == VisibilityRules.HasParent && !CheckParent())
      {
        return false;
      }
      if ((_rules & VisibilityRules.SectionVisibility) == VisibilityRules.SectionVisibility && !CheckSectionInfo())
      {
        return false;
      }
      return true;
    }
    private bool CheckInline()
    {
      return _dependencyObject is InlineUIContainer;
    }
    private bool CheckVisibility()
    {
      var visibleUIElement = _dependencyObject as UIElement;
      // Only Collapsed fails this check; a Hidden element still counts as visible.
      return visibleUIElement != null && !(visibleUIElement.Visibility == Visibility.Collapsed);
    }

    /// <summary>
    /// форма видна
    /// </summary>
    /// <returns></returns>
    private bool CheckParent()
    {
      // Checks only the direct logical parent, not the visibility of the whole chain.
      return (_dependencyObject as FrameworkElement).Parent != null;
    }


    /// <summary>
    /// есть скрытые элементы вверх по дереву
    /// </summary>
    /// <param name="frameworkElement">элемент </param>
    /// <returns></returns>
    private bool CheckVisibilityWithParents(FrameworkElement frameworkElement)
    {

      // Walks up the Parent chain, stopping at an element whose type name is "ExTab". A chain that
      // ends without reaching ExTab returns false. For example, a visible Button in a visible Grid
      // inside an ExTab gives true; any Collapsed element on the way gives false.
      if (frameworkElement.Parent.IsNotNull())
      {

        bool current = (!(frameworkElement.Visibility == Visibility.Collapsed));
        if (frameworkElement.DependencyObjectType.Name == "ExTab")
        {
          return current;
        }
        var parentVisibility = CheckVisibilityWithParents(frameworkElement.Parent as FrameworkElement);
        return current && parentVisibility;

      }
      return false;
    }

    private bool CheckSectionInfo()
    {
      var sectionInfo = _dependencyObject as ISectionInfo;
      if (sectionInfo == null)
      {
        return true;
      }
      // With FillSectionInfo set, a section whose Tag is still null is treated as visible.
      if ((_rules & VisibilityRules.FillSectionInfo) == VisibilityRules.FillSectionInfo && sectionInfo.Tag == null)
      {
        return true;
      }
      // Static sections are always visible; only dynamic sections are tested by position.
      if (!sectionInfo.IsDynamic)
      {
        return true;
      }
      // For example, Position 0 fails FullPositionCheck but passes ResourcePositionCheck, while a
      // null Position fails both.
      if (CheckPosition.Check(sectionInfo))
      {
        return true;
      }
      return false;
    }
  }
}
