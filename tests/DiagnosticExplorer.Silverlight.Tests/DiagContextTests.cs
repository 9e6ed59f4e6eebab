/*
 * Checks how the Silverlight DiagContext turns a DiagnosticResponse into categories, bags,
 * sub-bags, properties and event sinks, and how Merge folds a later response into an existing
 * context. Responses are built with small helpers, and First gives a fixed three-bag response. The
 * tests assert object identity as well as values, since Merge is expected to keep the existing
 * objects.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using DiagnosticExplorer.Silverlight.Controls;
using DiagnosticExplorer.Silverlight.WebServices;
using Xunit;

namespace DiagnosticExplorer.Silverlight.Tests
{
    public class DiagContextTests
    {
        private static readonly DiagGroup Group = new DiagGroup { Id = "p1" };

        private static ObservableCollection<T> Of<T>(params T[] items)
        {
            return new ObservableCollection<T>(items);
        }

        private static PropertyBag Bag(string category, string name, string opSet, params Category[] subBags)
        {
            return new PropertyBag { Category = category, Name = name, OperationSet = opSet, Categories = Of(subBags) };
        }

        private static Category Sub(string name, string opSet, params Property[] properties)
        {
            return new Category { Name = name, OperationSet = opSet, Properties = Of(properties) };
        }

        private static Property Prop(string name, string value, string opSet = null, string description = null)
        {
            // CanSet is true exactly when an operation set is named, so one argument sets both.
            return new Property { Name = name, Value = value, OperationSet = opSet, Description = description, CanSet = opSet != null };
        }

        private static EventResponse Sink(string category, string name, params SystemEvent[] events)
        {
            return new EventResponse { Category = category, Name = name, Events = Of(events) };
        }

        private static SystemEvent Event(int id, EventSeverity severity = EventSeverity.Low)
        {
            return new SystemEvent { Id = id, Severity = severity, Message = "event " + id };
        }

        private static DiagnosticResponse Response(string context, PropertyBag[] bags, params EventResponse[] sinks)
        {
            // Every response carries the same three operation sets in this order, so tests can
            // find them as OperationSets[0] to [2].
            return new DiagnosticResponse
            {
                Context = context,
                PropertyBags = Of(bags),
                Events = Of(sinks),
                OperationSets = Of(new OperationSet { Id = "serverOps" }, new OperationSet { Id = "cacheOps" }, new OperationSet { Id = "propOps" })
            };
        }

        private static DiagnosticResponse First()
        {
            // Two bags share the empty category, and the Jobs bag names an operation set "missing"
            // that no set has.
            return Response("ctx1",
                new[]
                {
                    Bag("", "Server", "serverOps",
                        Sub("Cache", "cacheOps", Prop("HitRate", "0.9", "propOps", "Share of hits"), Prop("Size", "10")),
                        Sub("Pool", null, Prop("Threads", "4"))),
                    Bag("", "Disk", null, Sub("Usage", null, Prop("Free", "1"))),
                    Bag("Jobs", "Queue", "missing", Sub("State", null, Prop("Length", "3")))
                },
                Sink("", "Log", Event(1), Event(2)));
        }

        [Fact]
        public void ResponseBecomesCategoriesBagsSubBagsAndPropertiesWithPaths()
        {
            var context = new DiagContext(Group, First());

            Assert.Equal("ctx1", context.RequestContext);
            // The empty category is expected to be shown as "General".
            Assert.Equal(new[] { "General", "Jobs" }, context.Categories.Select(x => x.Name));
            var general = context.Categories[0];
            Assert.Equal(new[] { "Server", "Disk" }, general.Bags.Select(x => x.Name));
            var server = general.Bags[0];
            // A path joins category, bag, sub-bag and property with '|', so the empty category
            // leaves a leading bar.
            Assert.Equal("|Server", server.Path);
            Assert.Equal(new[] { "Cache", "Pool" }, server.SubBags.Select(x => x.Name));
            Assert.Equal("|Server|Cache", server.SubBags[0].Path);
            var hitRate = server.SubBags[0].Props[0];
            Assert.Equal(new object[] { "HitRate", "0.9", true, "Share of hits", "|Server|Cache|HitRate" },
                new object[] { hitRate.Name, hitRate.Value, hitRate.CanSet, hitRate.Description, hitRate.Path });
            var size = server.SubBags[0].Props[1];
            // Size has no description and is expected to show its name instead. With no operation
            // set, it cannot be set.
            Assert.Equal(new object[] { "Size", false }, new object[] { size.Description, size.CanSet });
            Assert.Equal("Jobs|Queue|State|Length", context.Categories[1].Bags[0].SubBags[0].Props[0].Path);
        }

        [Fact]
        public void OperationSetsAreFoundById()
        {
            var response = First();
            var context = new DiagContext(Group, response);

            var server = context.Categories[0].Bags[0];
            Assert.Same(response.OperationSets[0], server.OpSet);
            Assert.Same(response.OperationSets[1], server.SubBags[0].OpSet);
            Assert.Same(response.OperationSets[2], server.SubBags[0].Props[0].OpSet);
            Assert.Null(server.SubBags[0].Props[1].OpSet);
            // An operation set id with no matching set, "missing" here, is expected to resolve to
            // null rather than fail.
            Assert.Null(context.Categories[1].Bags[0].OpSet);
        }

        [Fact]
        public void EventsGoToSinksOfTheirCategoryNewestFirst()
        {
            var context = new DiagContext(Group, First());

            var sink = context.Categories[0].Sinks.Single();
            Assert.Equal("Log", sink.Name);
            // Events arrive as 1 then 2 and are expected newest first by id, with the received
            // count at 2.
            Assert.Equal(new[] { 2, 1 }, sink.Events.Select(x => x.Id));
            Assert.Equal(2, sink.EventsReceived);
        }

        [Fact]
        public void MergeKeepsObjectsUpdatesValuesAndDropsThoseGone()
        {
            var context = new DiagContext(Group, First());
            var general = context.Categories[0];
            var server = general.Bags[0];
            var cache = server.SubBags[0];
            var hitRate = cache.Props[0];
            var log = general.Sinks[0];
            // The second response keeps only Server, drops its operation set and the Pool sub-bag,
            // and keeps Cache with HitRate changed to 0.5 and a new Misses. It also brings events
            // 3 and 4.
            var second = Response("ctx2",
                new[] { Bag("", "Server", null, Sub("Cache", "cacheOps", Prop("HitRate", "0.5", "propOps"), Prop("Misses", "7"))) },
                Sink("", "Log", Event(3), Event(4)));
            var changed = new System.Collections.Generic.List<string>();
            ((INotifyPropertyChanged)server).PropertyChanged += (s, e) => changed.Add(e.PropertyName);

            context.Merge(new DiagContext(Group, second));

            Assert.Equal("ctx2", context.RequestContext);
            Assert.Same(general, context.Categories.Single());
            Assert.Same(server, general.Bags.Single());
            // Only OpSet is expected to be notified on the kept Server bag, since its operation
            // set goes from serverOps to none.
            Assert.Equal(new[] { "OpSet" }, changed);
            Assert.Same(cache, server.SubBags.Single());
            Assert.Equal(new[] { "HitRate", "Misses" }, cache.Props.Select(x => x.Name));
            Assert.Same(hitRate, cache.Props[0]);
            Assert.Equal("0.5", hitRate.Value);
            // The new HitRate has no description, so it falls back to the name rather than keeping
            // the old text.
            Assert.Equal("HitRate", hitRate.Description);
            Assert.Same(log, general.Sinks.Single());
            // New events go in front of the old ones, newest first: 4, 3, 2, 1.
            Assert.Equal(new[] { 4, 3, 2, 1 }, log.Events.Select(x => x.Id));
        }

        [Fact]
        public void MergeReportsHighestSeverityOfArrivedEvents()
        {
            var context = new DiagContext(Group, First());
            EventSeverity? arrived = null;
            context.Categories[0].EventsArrived += (s, e) => arrived = e.MaxSeverity;

            // Events arrive at Medium, High and the default Low, and the category's EventsArrived
            // is expected to report High.
            context.Merge(new DiagContext(Group, Response("ctx2", new PropertyBag[0],
                Sink("", "Log", Event(3, EventSeverity.Medium), Event(4, EventSeverity.High), Event(5)))));

            Assert.Equal(EventSeverity.High, arrived);
        }
    }
}
