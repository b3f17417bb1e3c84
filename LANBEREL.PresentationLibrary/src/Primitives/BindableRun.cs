/*
 * Makes a run's text a dependency property that binds two-way by default, so the text shown in the
 * run can follow a bound value. On each Text change, and once on the first Loaded event, the run's
 * whole content is replaced inside one change block on its internal text container. Non-public
 * framework members are reached by reflection and bound once in the static constructors. A
 * per-instance counter stops a second rewrite from starting while one is running.
 */
using System;
using System.Linq;
using System.Windows.Automation.Peers;
using System.Windows.Documents;
using System.Windows.Automation;
using System.Windows.Markup;
using System.Windows;

namespace LANBEREL.PresentationLibrary.Primitives
{
    #region using declarations
    using System.Reflection;
    #endregion

    /// <summary>
    /// XAML child content of this element is assigned to Text.
    /// </summary>
    [ContentProperty("Text")]
    public class BindableRun : Run
    {
        /// <summary>
        /// Wrappers for methods of the framework's internal text container type; each delegate
        /// invokes the resolved method on the container object passed to it.
        /// </summary>
        private static class TextContainer
        {
            public static readonly DeleteContentInternalDelegate DeleteContentInternal;
            public static readonly BeginChangeDelegate BeginChange;
            public static readonly EndChangeDelegate EndChange;

            static TextContainer()
            {
                // Finds the type by simple name in the framework assembly; First throws if no
                // match exists, and the type initializer then fails.
                var textContainerType = typeof(Run).Assembly.GetTypes().First(x => x.Name == "TextContainer");

                var deleteContentInternalMethod = textContainerType.GetMethod("DeleteContentInternal", BindingFlags.Instance | BindingFlags.NonPublic);
                DeleteContentInternal = (o, startPosition, endPosition) =>
                {
                    deleteContentInternalMethod.Invoke(o, new object[] { startPosition, endPosition });
                };

                var iTextContainerType = textContainerType.GetInterface("ITextContainer");
                var iTextContainerInterfaceMap = textContainerType.GetInterfaceMap(iTextContainerType.GetMethod("BeginChange").DeclaringType);
                var targetMethods = iTextContainerInterfaceMap.TargetMethods;

                // BeginChange is implemented explicitly, so its mapped method's name is the
                // interface's full name, a dot, and the method name.
                var beginChangeMethod = targetMethods.First(x => x.Name == String.Format("{0}.{1}", iTextContainerType.FullName, "BeginChange"));
                BeginChange = (o) =>
                {
                    beginChangeMethod.Invoke(o, null);
                };

                var endChangeMethod = targetMethods.First(x => x.Name == String.Format("{0}.{1}", iTextContainerType.FullName, "EndChange"));
                EndChange = (o) =>
                {
                    endChangeMethod.Invoke(o, null);
                };
            }

            public delegate void DeleteContentInternalDelegate(object d, TextPointer startPosition, TextPointer endPosition);
            public delegate void BeginChangeDelegate(object d);
            public delegate void EndChangeDelegate(object d);
        }

        /// <summary>
        /// Built once over a non-public Run getter; the Run is passed as the first argument on each
        /// call.
        /// </summary>
        private static readonly GetIsEmptyDelegate GetIsEmpty;
        private delegate bool GetIsEmptyDelegate(Run d);


        private static readonly GetTextContainerDelegate GetTextContainer;

        private delegate object GetTextContainerDelegate(Run d);


        /// <summary>
        /// Above zero while this instance is rewriting its content; OnTextPropertyChanged returns
        /// early during that time.
        /// </summary>
        private int _changeEventNestingCount;

        static BindableRun()
        {
            // Null values are coerced to an empty string, so Text never reads null.
            TextProperty = DependencyProperty.Register(
                 "Text",
                 typeof(string),
                 typeof(BindableRun),
                 new FrameworkPropertyMetadata(
                     String.Empty,
                     FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                     OnTextPropertyChanged,
                     CoerceText));

            GetIsEmpty = (GetIsEmptyDelegate)Delegate.CreateDelegate(
                 typeof(GetIsEmptyDelegate),
                 typeof(Run).GetProperty("IsEmpty", BindingFlags.Instance | BindingFlags.NonPublic).GetGetMethod(true));

            GetTextContainer = (GetTextContainerDelegate)Delegate.CreateDelegate(
                typeof(GetTextContainerDelegate),
                typeof(Run).GetProperty("TextContainer", BindingFlags.Instance | BindingFlags.NonPublic).GetGetMethod(true));
        }

        public BindableRun()
        {
            // Declared before the lambda is assigned so the lambda can refer to itself and
            // unsubscribe.
            RoutedEventHandler handler = null;

            // Pushes the current Text into the content once, when the run is first loaded.
            handler = (s, e) =>
            {
                var run = (BindableRun)s;
                var text = run.Text;

                run._changeEventNestingCount++;
                try
                {
                    var textContainer = GetTextContainer(run);
                    // Delete and insert run inside one change block; the finally calls EndChange
                    // to match BeginChange even if a step throws.
                    TextContainer.BeginChange(textContainer);
                    try
                    {
                        // The start position is taken before deleting, and the new text is
                        // inserted there.
                        var position = run.ContentStart;

                        // Deletion is skipped on an empty run, so only the insert happens.
                        if (!GetIsEmpty(run))
                        {
                            TextContainer.DeleteContentInternal(textContainer, run.ContentStart, run.ContentEnd);
                        }

                        position.InsertTextInRun(text);
                    }
                    finally
                    {
                        TextContainer.EndChange(textContainer);
                    }
                }
                finally
                {
                    run._changeEventNestingCount--;
                }

                // After this, later Loaded events leave the content alone.
                run.Loaded -= handler;
            };

            Loaded += handler;
        }

        #region Text Property

        private static object CoerceText(DependencyObject d, object baseValue)
        {
            var value = baseValue;

            return value ?? String.Empty;
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public static readonly DependencyProperty TextProperty;

        private static void OnTextPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var run = (BindableRun)d;

            // A change raised during this instance's own rewrite is ignored, so the content is not
            // rewritten recursively.
            if (run._changeEventNestingCount > 0)
            {
                return;
            }

            // Example: setting Text to "abc" with the counter at 0 raises it to 1, replaces the
            // content with "abc", then brings it back to 0.
            var newText = (string)e.NewValue ?? String.Empty;

            run._changeEventNestingCount++;
            try
            {
                var textContainer = GetTextContainer(run);
                TextContainer.BeginChange(textContainer);
                try
                {
                    var position = run.ContentStart;

                    if (!GetIsEmpty(run))
                    {
                        TextContainer.DeleteContentInternal(textContainer, run.ContentStart, run.ContentEnd);
                    }

                    position.InsertTextInRun(newText);
                }
                finally
                {
                    TextContainer.EndChange(textContainer);
                }
            }
            finally
            {
                // Decrementing in finally keeps the counter balanced when a reflected call throws;
                // otherwise the guard above would skip every later change.
                run._changeEventNestingCount--;
            }
        }

        #endregion
    }

}
