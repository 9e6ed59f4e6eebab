/*
 * Feeds an indented timing trace to TraceParser.Parse and checks the tree it builds. BEGIN lines
 * with a matching END become TraceParent scopes, and other timed lines become leaves. Indented
 * untimed lines join the previous leaf's Detail, and each scope's own END line comes back as a
 * last child named End. Other tests check that timings read the same under a comma-decimal
 * culture, and that interest levels and expansion follow each child's timing. They also check that
 * a malformed trace yields an error node and that text with no timed lines yields null.
 */
using System;
using System.Globalization;
using System.Linq;
using Xunit;

namespace DiagnosticExplorer.Silverlight.Tests
{
    public class TraceParserTests
    {
        /// <summary>
        /// A one second request holding a plain line with a two line detail, a Query scope with a
        /// High child, a BEGIN/END line, a Save scope of Low children and a BEGIN/END* line.
        /// </summary>
        private static readonly string Trace = string.Join(Environment.NewLine,
            "log preamble",
            "[0.000] [0.000] BEGIN Request (1.000 seconds)",
            "    [0.010] [0.010] plain step",
            "          detail one",
            "          detail two",
            "    [0.200] [0.190] BEGIN Query (0.300 seconds)",
            "        [0.450] [0.250] rows read",
            "    [0.480] [0.030] END Query (0.300 seconds)",
            "    [0.560] [0.060] BEGIN/END Cache (0.001 seconds)",
            "    [0.570] [0.010] BEGIN Save (0.020 seconds)",
            "        [0.580] [0.010] write",
            "    [0.590] [0.010] END Save (0.020 seconds)",
            "    [0.600] [0.010] BEGIN/END* Lookup",
            "[1.000] [0.400] END Request (1.000 seconds)",
            "[1.100] [0.100] after the root");

        [Fact]
        public void NestedTraceBecomesTreeOfScopesAndLeaves()
        {
            // The untimed preamble and the line after END Request lie outside the Request scope,
            // and the result is that scope alone, so neither line appears among its children.
            var root = (TraceParent)TraceParser.Parse(Trace);

            Assert.Equal("Request", root.Text);
            Assert.Equal(TimeSpan.FromSeconds(1), root.Total);
            // The parenthesised duration is dropped from BEGIN scope names (Query, Save) but kept
            // on the BEGIN/END Cache line, and the root's END line appears as a last child named
            // End.
            Assert.Equal(new[] { "plain step", "Query", "Cache (0.001 seconds)", "Save", "Lookup", "End" },
                root.Children.Select(x => x.Text));
            // Both indented untimed lines under "plain step" are joined with Environment.NewLine,
            // without their leading spaces.
            Assert.Equal("detail one" + Environment.NewLine + "detail two", root.Children[0].Detail);
            var query = Assert.IsType<TraceParent>(root.Children[1]);
            Assert.Equal(new[] { "rows read", "End" }, query.Children.Select(x => x.Text));
            // TimeTotal is the first bracket of the BEGIN Query line (0.200), not the 0.300 in
            // parentheses; EndTimeDelta is the second bracket of END Query (0.030).
            Assert.Equal(TimeSpan.FromSeconds(0.2), query.TimeTotal);
            Assert.Equal(TimeSpan.FromSeconds(0.03), query.EndTimeDelta);
            // BEGIN/END and BEGIN/END* lines give leaves, not scopes, since nothing follows them
            // to close.
            Assert.IsNotType<TraceParent>(root.Children[2]);
            Assert.IsNotType<TraceParent>(root.Children[4]);
            // The End child's TimeDelta is the second bracket of END Request: 0.400.
            Assert.Equal(TimeSpan.FromSeconds(0.4), root.Children[5].TimeDelta);
        }

        [Fact]
        public void TimingsReadTheSameUnderACommaDecimalCulture()
        {
            var culture = CultureInfo.CurrentCulture;
            // de-DE writes decimals with a comma, so these assertions hold only if Parse reads the
            // dotted timings independently of the current culture.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                var root = (TraceParent)TraceParser.Parse(Trace);

                Assert.Equal("Request", root.Text);
                Assert.Equal(TimeSpan.FromSeconds(1), root.Total);
                Assert.Equal(TimeSpan.FromSeconds(0.2), root.Children[1].TimeTotal);
            }
            finally
            {
                // The previous culture is restored even when an assertion fails, so later tests on
                // this thread are unaffected.
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void InterestIsShareOfRootTotalAndScopesOpenOnHighChild()
        {
            var root = (TraceParent)TraceParser.Parse(Trace);
            var query = (TraceParent)root.Children[1];
            var save = (TraceParent)root.Children[3];

            // The order follows the children: plain step, Query, Cache, Save, Lookup, End.
            Assert.Equal(new[] { InterestLevel.Low, InterestLevel.High, InterestLevel.Medium, InterestLevel.Low, InterestLevel.Low, InterestLevel.High },
                root.Children.Select(x => x.InterestLevel).ToArray());
            Assert.Equal(new[] { InterestLevel.High, InterestLevel.Low }, query.Children.Select(x => x.InterestLevel).ToArray());
            // Root and Query each hold a High child and open; Save holds only Low children and
            // stays collapsed.
            Assert.True(root.Expanded);
            Assert.True(query.Expanded);
            Assert.False(save.Expanded);
        }

        [Fact]
        public void MalformedTraceGivesErrorNode()
        {
            // An untimed line comes right after a BEGIN line with no leaf before it to attach to,
            // which makes parsing fail.
            var text = "[0.000] [0.000] BEGIN Request (1.000 seconds)" + Environment.NewLine + "text before any item";

            // The failure is caught inside Parse and turned into a childless TraceParent, whose
            // Detail holds its Text and the exception's type name.
            var node = Assert.IsType<TraceParent>(TraceParser.Parse(text));

            Assert.Empty(node.Children);
            Assert.False(string.IsNullOrEmpty(node.Text));
            Assert.Contains(node.Text, node.Detail);
            Assert.Contains("InvalidOperationException", node.Detail);
        }

        [Fact]
        public void TextWithoutTraceLinesIsNoTrace()
        {
            // Text with no timed line at all gives null rather than a node.
            Assert.Null(TraceParser.Parse("Connection refused" + Environment.NewLine + "at Foo()"));
        }
    }
}
