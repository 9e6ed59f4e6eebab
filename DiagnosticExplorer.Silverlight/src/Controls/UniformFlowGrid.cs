/*
 * Lays children out in rows of a fixed number of equal-width columns, filling each row left to
 * right. Measure gives each child one column's width, then splits the children with nonzero
 * desired size into rows. Arrange rebuilds those rows from the stored desired sizes, so it relies
 * on measure having run first. Each row is as tall as its tallest child.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace DiagnosticExplorer.Silverlight.Controls
{
    public class UniformFlowGrid : Panel
    {
        public static readonly DependencyProperty ColumnsProperty =
          DependencyProperty.Register("Columns", typeof(int), typeof(UniformFlowGrid),
          new PropertyMetadata(1, OnIntegerDependencyPropertyChanged));

        public int Columns
        {
            get { return (int)GetValue(ColumnsProperty); }
            set { SetValue(ColumnsProperty, value); }
        }

        /// <summary>
        /// A value that is not an int, or is below 1, is put back to the old value, so Columns
        /// never divides by zero. Layout is invalidated either way.
        /// </summary>
        private static void OnIntegerDependencyPropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            if (!(e.NewValue is int) || (int)e.NewValue < 1)
            {
                o.SetValue(e.Property, e.OldValue);
            }

            ((UIElement)o).InvalidateArrange();
            ((UIElement)o).InvalidateMeasure();
        }

        protected override Size MeasureOverride(Size constraint)
        {
            var childDesiredSize = new Size(constraint.Width / Columns, constraint.Height);
            foreach (UIElement child in Children)
                child.Measure(childDesiredSize);

            List<UIElement[]> controlArray = GetControlArray();
            if (controlArray.Count == 0)
                return new Size(0, 0);

            // Rows are stacked, so heights add up. With Columns=2 and children 30x10, 50x20,
            // 40x15, the rows are {30x10, 50x20} and {40x15}. Height is 20+15=35, and width is the
            // widest child times Columns, 50*2=100.
            var height = controlArray.Select(row => row.Max(child => child.DesiredSize.Height)).Sum();
            var width = controlArray.SelectMany(row => row).Max(child => child.DesiredSize.Width);

            return new Size(width * Columns, height);
        }

        private List<UIElement[]> GetControlArray()
        {
            // let's only work off of desired sizes of not 0
            IList<UIElement> nonZeroSizeControls = Children.Where(x => x.DesiredSize.Width != 0 && x.DesiredSize.Height != 0).ToArray();

            var resultControls = new List<UIElement[]>();
            // Takes Columns children per row, so the last row may be short; five children in 2
            // columns give rows of 2, 2 and 1.
            while (resultControls.Count * Columns < nonZeroSizeControls.Count)
            {
                resultControls.Add(nonZeroSizeControls.Skip(resultControls.Count * Columns).Take(Columns).ToArray());
            }

            return resultControls;
        }

        protected override Size ArrangeOverride(Size arrangeSize)
        {
            var controlArray = GetControlArray();

            var childWidth = arrangeSize.Width / Columns;

            var startRect = new Rect(0, 0, childWidth, 0);
            foreach (UIElement[] row in controlArray)
            {
                startRect.X = 0;
                var maxHeight = row.Max(child => child.DesiredSize.Height);
                startRect.Height = maxHeight;
                foreach (UIElement child in row)
                {
                    child.Arrange(startRect);
                    startRect.X += childWidth;
                }

                startRect.Y += maxHeight;
            }

            // startRect.Y has by now added up every row height.
            return new Size(childWidth * Columns, startRect.Y);
        }
    }
}
