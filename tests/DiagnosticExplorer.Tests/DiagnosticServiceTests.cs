/*
 * Registers sample objects with DiagnosticManager and calls this process's hosted diagnostic
 * service through a client from the shared Hosting fixture. Sample offers read-only and settable
 * properties and two operations, one throwing; AttributedSample reports only attributed properties
 * and exposes rate counters; StaticSample is registered by its type so static members are reached.
 * The tests check what GetDiagnostics and GetProperties report, how SetProperty and
 * ExecuteOperation convert text, and what they answer on failure.
 */
using System;
using System.Linq;
using DiagnosticExplorer;
using Xunit;

namespace DiagnosticExplorer.Tests
{
	public class Sample
	{
		public Sample()
		{
			Greeting = "Hello";
		}

		/// <summary>
		/// The private setter is why Count reports CanSet false and why setting it over the service
		/// fails.
		/// </summary>
		public int Count { get; private set; }
		public string Greeting { get; set; }
		public TimeSpan Interval { get; set; }

		public void Add(int amount, string greeting)
		{
			Count += amount;
			Greeting = greeting;
		}

		public void Fail()
		{
			// ExecuteOperation answers exactly this text as ErrorMessage.
			throw new InvalidOperationException("failed on purpose");
		}
	}

	/// <summary>
	/// With AttributedPropertiesOnly, the unattributed Hidden property is left out of the bag.
	/// </summary>
	[DiagnosticClass(AttributedPropertiesOnly = true)]
	public class AttributedSample
	{
		public AttributedSample()
		{
			Written = new RateCounter(10);
			Errors = new RateCounter(10);
		}

		public string Hidden { get { return "hidden"; } }

		[Property(Category = "State")]
		public string Status { get { return "Running"; } }

		/// <summary>
		/// Gives two properties, Written for the total and WrittenRate for the rate; after
		/// Register(20) the test expects "20" and "2", with WrittenRate in Counters.
		/// </summary>
		[RateProperty(Category = "Counters", ExposeTotal = true, ExposeRate = true)]
		public RateCounter Written { get; private set; }

		/// <summary>
		/// With ExposeRate false only the Errors total is reported, under no category.
		/// </summary>
		[RateProperty(ExposeTotal = true, ExposeRate = false)]
		public RateCounter Errors { get; private set; }
	}

	public static class StaticSample
	{
		public static int Level { get; set; }

		public static void Reset()
		{
			Level = 0;
		}
	}

	/// <summary>
	/// The Hosting collection shares one HostingFixture with WebSiteTests, and xUnit does not run
	/// tests of one collection in parallel.
	/// </summary>
	[Collection("Hosting")]
	public class DiagnosticServiceTests
	{
		private readonly HostingFixture _hosting;
		/// <summary>
		/// xUnit makes a new instance per test, so each test registers under its own name and bags
		/// from earlier tests do not collide.
		/// </summary>
		private readonly string _name = Guid.NewGuid().ToString("N");

		public DiagnosticServiceTests(HostingFixture hosting)
		{
			_hosting = hosting;
		}

		private PropertyBag GetBag(DiagnosticResponse response, string category, string name)
		{
			// Single throws on zero or several matches, so a bag registered twice under the same
			// category and name also fails here.
			return response.PropertyBags.Single(x => x.Category == category && x.Name == name);
		}

		private string Value(PropertyBag bag, string name)
		{
			return bag.Properties.Single(x => x.Name == name).Value;
		}

		[Fact]
		public void GetDiagnosticsAnswersTheRegisteredBagTheEnvironmentAndOperations()
		{
			var sample = new Sample();
			sample.Add(3, "Hi");
			DiagnosticManager.Register(sample, _name, "Tests");

			using (var client = _hosting.CreateClient())
			{
				var response = client.GetDiagnostics("ctx");

				Assert.Equal("ctx", response.Context);
				Assert.Empty(response.Events);
				var bag = GetBag(response, "Tests", _name);
				Assert.Equal("3", Value(bag, "Count"));
				Assert.Equal("Hi", Value(bag, "Greeting"));
				Assert.True(bag.Properties.Single(x => x.Name == "Greeting").CanSet);
				Assert.False(bag.Properties.Single(x => x.Name == "Count").CanSet);

				var environment = GetBag(response, "System", "Environment");
				// The environment bag's PID equals this process's, showing the service runs in the
				// test process.
				Assert.Equal(System.Diagnostics.Process.GetCurrentProcess().Id.ToString(), Value(environment, "PID"));

				// The bag's OperationSet holds the id of its entry in OperationSets.
				var operations = response.OperationSets.Single(x => x.Id == bag.OperationSet).Operations;
				// Signatures are sorted before comparing, so the order in the response does not
				// matter.
				Assert.Equal(new[] { "Void Add(Int32 amount, String greeting)", "Void Fail()" }, operations.Select(x => x.Signature).OrderBy(x => x));
				var add = operations.Single(x => x.Signature.Contains("Add"));
				Assert.Equal(new[] { "amount:Int32", "greeting:String" }, add.Parameters.Select(x => x.Name + ":" + x.Type));
			}
		}

		[Fact]
		public void SetPropertyConvertsTheTextOrAnswersAnError()
		{
			var sample = new Sample();
			DiagnosticManager.Register(sample, _name, "Tests");
			DiagnosticManager.Register(typeof(StaticSample), _name, "Static");

			using (var client = _hosting.CreateClient())
			{
				// "00:01:30" converts to a 90-second TimeSpan.
				Assert.True(client.SetProperty("Tests|" + _name + "||Interval", "00:01:30").IsSuccess);
				Assert.Equal(TimeSpan.FromSeconds(90), sample.Interval);
				// Registration by type sets the static property, so no instance is needed.
				Assert.True(client.SetProperty("Static|" + _name + "||Level", "7").IsSuccess);
				Assert.Equal(7, StaticSample.Level);

				var unknown = client.SetProperty("Tests|" + _name + "||Missing", "1");
				Assert.False(unknown.IsSuccess);
				Assert.Contains("Missing", unknown.ErrorMessage);
				// Setting the read-only Count fails, and so does an unknown category.
				Assert.False(client.SetProperty("Tests|" + _name + "||Count", "1").IsSuccess);
				Assert.False(client.SetProperty("Nowhere|" + _name + "||Interval", "1").IsSuccess);

				// Text that cannot convert fails with ErrorDetail set and leaves Interval at its
				// earlier 90 seconds.
				var bad = client.SetProperty("Tests|" + _name + "||Interval", "soon");
				Assert.False(bad.IsSuccess);
				Assert.NotNull(bad.ErrorDetail);
				Assert.Equal(TimeSpan.FromSeconds(90), sample.Interval);
			}
		}

		[Fact]
		public void ExecuteOperationInvokesWithConvertedArgumentsOrAnswersAnError()
		{
			var sample = new Sample();
			DiagnosticManager.Register(sample, _name, "Tests");
			DiagnosticManager.Register(typeof(StaticSample), _name, "Static");
			var path = "Tests|" + _name;

			using (var client = _hosting.CreateClient())
			{
				// Strings are converted in parameter order: "5" to Int32 amount, "Hey" to
				// greeting.
				Assert.True(client.ExecuteOperation(path, "Void Add(Int32 amount, String greeting)", new[] { "5", "Hey" }).IsSuccess);
				Assert.Equal(5, sample.Count);
				Assert.Equal("Hey", sample.Greeting);
				StaticSample.Level = 3;
				Assert.True(client.ExecuteOperation("Static|" + _name, "Void Reset()", new string[0]).IsSuccess);
				Assert.Equal(0, StaticSample.Level);

				// An unknown signature fails, and so do arguments that cannot convert.
				Assert.False(client.ExecuteOperation(path, "Void Remove(Int32 amount)", new[] { "1" }).IsSuccess);
				Assert.False(client.ExecuteOperation(path, "Void Add(Int32 amount, String greeting)", new[] { "x", "y" }).IsSuccess);
				// An exception thrown by the operation itself comes back as a failed result
				// carrying its message.
				var failed = client.ExecuteOperation(path, "Void Fail()", new string[0]);
				Assert.False(failed.IsSuccess);
				Assert.Equal("failed on purpose", failed.ErrorMessage);
			}
		}

		[Fact]
		public void AttributesChooseThePropertiesAndCounterValues()
		{
			var sample = new AttributedSample();
			sample.Written.Register(20);
			sample.Errors.Register(2);
			DiagnosticManager.Register(sample, _name, "Tests");

			using (var client = _hosting.CreateClient())
			{
				var bag = GetBag(client.GetProperties(), "Tests", _name);

				// Hidden is absent and Errors has no rate entry, giving exactly these four names.
				Assert.Equal(new[] { "Errors", "Status", "Written", "WrittenRate" }, bag.Properties.Select(x => x.Name).OrderBy(x => x));
				Assert.Equal("State", bag.Properties.Single(x => x.Name == "Status").Category);
				Assert.Equal("20", Value(bag, "Written"));
				Assert.Equal("2", Value(bag, "WrittenRate"));
				Assert.Equal("Counters", bag.Properties.Single(x => x.Name == "WrittenRate").Category);
				Assert.Equal("2", Value(bag, "Errors"));
			}
		}
	}
}
