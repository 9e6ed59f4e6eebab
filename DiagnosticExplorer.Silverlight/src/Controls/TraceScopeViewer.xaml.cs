/*
 * Displays parsed trace text as a tree. Setting TraceText parses it into a single-root TraceItems
 * array and sets IsShowingTrace. The control's own XAML binds to both, because the control is its
 * own data context. ExpandTree then opens the paths that lead to interesting items, found by a
 * recursive search of TraceParent children, while the expand and collapse buttons act on the whole
 * tree.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace DiagnosticExplorer.Silverlight.Controls
{
    public partial class TraceScopeViewer : UserControl
    {
        public static DependencyProperty TraceTextProperty =
            DependencyProperty.Register("TraceText", typeof(string), typeof(TraceScopeViewer),
                                        new PropertyMetadata(null, OnTraceTextChanged));

        public static DependencyProperty IsShowingTraceProperty =
            DependencyProperty.Register("IsShowingTrace", typeof(bool), typeof(TraceScopeViewer),
                                        new PropertyMetadata(false));

        public static DependencyProperty TraceItemsProperty =
            DependencyProperty.Register("TraceItems", typeof(TraceItem[]), typeof(TraceScopeViewer),
                                        new PropertyMetadata(null));

        public TraceScopeViewer()
        {
            InitializeComponent();

            DataContext = this;
        }

        private void ParseText()
        {
            TraceItem ti = TraceParser.Parse(TraceText);
            // A null parse result clears the items and hides the trace.
            if (ti == null)
            {
                TraceItems = null;
                IsShowingTrace = false;
            }
            else
            {
                TraceItems = new TraceItem[]
                {
                    ti
                };

                IsShowingTrace = true;
            }
        }

        /// <summary>
        /// Force the tree to refresh its visual layout and auto-expand
        /// relevant nodes.
        /// </summary>
        public void ExpandTree()
        {
            tree.UpdateLayout();

            if (TraceItems != null && TraceItems.Length > 0)
            {
                var options = GetExpandable(TraceItems[0]);

                // When no path qualifies, only the root is expanded, so the first level is still
                // shown.
                foreach (TraceItem[] path in options.DefaultIfEmpty(new TraceItem[] { TraceItems[0] }))
                {
                    tree.ExpandPath(path);
                }
            }
        }

        /// <summary>
        /// Yields root-to-node paths, each ending at a parent that has a child not at Low interest
        /// and no descendant parent that qualifies. E.g. root R has a parent child A that holds a
        /// High item: GetExpandable(A) yields [A], so R yields [R, A] and, having counted one path,
        /// does not yield [R] itself. Items that are not TraceParent, or that have null Children,
        /// yield nothing.
        /// </summary>
        private IEnumerable<TraceItem[]> GetExpandable(TraceItem item)
        {
            TraceParent parent = item as TraceParent;
            if (parent != null && parent.Children != null)
            {
                int count = 0;

                foreach (TraceItem child in parent.Children)
                {
                    foreach (TraceItem[] otherExpand in GetExpandable(child))
                    {
                        count++;
                        // Putting this item in front of each descendant path builds the full path
                        // from the item being searched.
                        yield return Enumerable.Repeat(item, 1).Concat(otherExpand).ToArray();
                    }
                }

                // special case: no child needs expanding, but some children are of interest
                if (count == 0 && parent.Children.Any(x => x.InterestLevel != InterestLevel.Low))
                {
                    yield return new TraceItem[] {item};
                }
            }
        }

        private static void OnTraceTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TraceScopeViewer u = (TraceScopeViewer)d;
            u.ParseText();
        }

        public string TraceText
        {
            get { return (string)GetValue(TraceTextProperty); }
            set { SetValue(TraceTextProperty, value); }
        }

        public bool IsShowingTrace
        {
            get { return (bool)GetValue(IsShowingTraceProperty); }
            set { SetValue(IsShowingTraceProperty, value); }
        }

        public TraceItem[] TraceItems
        {
            get { return (TraceItem[])GetValue(TraceItemsProperty); }
            set { SetValue(TraceItemsProperty, value); }
        }

        private void HandleExpandAll(object sender, RoutedEventArgs e)
        {
            tree.ExpandAll();
        }

        private void HandleCollapseAll(object sender, RoutedEventArgs e)
        {
            tree.CollapseAll();
            // After everything is collapsed, the tree is re-expanded to depth 1 so it is not left
            // fully closed.
            tree.ExpandToDepth(1);
        }
    }
}
