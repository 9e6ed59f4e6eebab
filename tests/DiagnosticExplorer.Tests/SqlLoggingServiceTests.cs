/*
 * Writes messages through SqlLoggingService and reads them back with GetMessages, tagging each
 * with a per-instance random Machine value. Every query filters on that value, so only this test's
 * rows count in a shared database. The tests check newest-first order with all fields kept,
 * filtering by date range and minimum level, and the MaxRecords cut keeping the newest rows.
 */
using System;
using System.Linq;
using DiagnosticExplorer;
using Xunit;

namespace DiagnosticExplorer.Tests
{
	public class SqlLoggingServiceTests
	{
		private readonly SqlLoggingService _service = new SqlLoggingService();
		private readonly string _machine = "test-" + Guid.NewGuid().ToString("N");

		private void Write(DateTime date, int level, string message)
		{
			_service.WriteMessage(new DiagnosticMsg
			{
				Date = date, Category = "Tests", Level = level, Process = "tests",
				User = "tester", Machine = _machine, Message = message
			});
		}

		private LogQuery Query(DateTime start, DateTime end)
		{
			// Filtering on _machine hides rows written by other tests or runs.
			return new LogQuery { StartDate = start, EndDate = end, Machine = _machine, MaxRecords = 100 };
		}

		[Fact]
		public void WrittenMessagesAreReadBackNewestFirst()
		{
			// Noon today keeps every offset used (up to two hours either way) inside today.
			var now = DateTime.Today.AddHours(12);
			Write(now, 40000, "first");
			Write(now.AddSeconds(1), 70000, "second");

			var messages = _service.GetMessages(Query(now.AddMinutes(-1), now.AddMinutes(1)));

			Assert.Equal(new[] { "second", "first" }, messages.Select(x => x.Message));
			var msg = messages[0];
			Assert.Equal(now.AddSeconds(1), msg.Date);
			Assert.Equal(70000, msg.Level);
			Assert.Equal("Tests", msg.Category);
			Assert.Equal("tests", msg.Process);
			Assert.Equal("tester", msg.User);
			Assert.Equal(_machine, msg.Machine);
		}

		[Fact]
		public void QueryFiltersByDateRangeAndMinimumSeverity()
		{
			var now = DateTime.Today.AddHours(12);
			// Each row breaks one condition except "kept", whose level equals MinSeverity, so the
			// minimum is inclusive.
			Write(now.AddHours(-2), 70000, "too early");
			Write(now, 30000, "too low");
			Write(now, 60000, "kept");
			Write(now.AddHours(2), 70000, "too late");

			var query = Query(now.AddHours(-1), now.AddHours(1));
			query.MinSeverity = 60000;

			Assert.Equal(new[] { "kept" }, _service.GetMessages(query).Select(x => x.Message));
		}

		[Fact]
		public void QueryIsCutAtMaxRecords()
		{
			var now = DateTime.Today.AddHours(12);
			for (int i = 0; i < 5; i++)
				Write(now.AddSeconds(i), 40000, "message " + i);

			var query = Query(now.AddMinutes(-1), now.AddMinutes(1));
			query.MaxRecords = 3;

			// Five messages one second apart cut to three: the newest three come back, newest
			// first.
			Assert.Equal(new[] { "message 4", "message 3", "message 2" }, _service.GetMessages(query).Select(x => x.Message));
		}
	}
}
