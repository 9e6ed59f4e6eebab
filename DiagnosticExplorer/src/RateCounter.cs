/*
 * Keeps a lock-guarded total and a queue of timestamped counts no older than the window. Both
 * Register and Rate drop expired entries first, so Rate is the sum of the counts within the last
 * window divided by its length in seconds.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DiagnosticExplorer
{
	/// <summary>
	/// Counts events: a running total, and a rate per second over the last few seconds.
	/// </summary>
	public class RateCounter
	{
		private readonly object _lock = new object();
		private readonly Queue<KeyValuePair<DateTime, int>> _recent = new Queue<KeyValuePair<DateTime, int>>();
		private readonly TimeSpan _window;
		private long _total;

		public RateCounter(int seconds)
		{
			_window = TimeSpan.FromSeconds(seconds);
		}

		public void Register(int count)
		{
			lock (_lock)
			{
				_total += count;
				_recent.Enqueue(new KeyValuePair<DateTime, int>(DateTime.UtcNow, count));
				Prune();
			}
		}

		public long Total
		{
			get { lock (_lock) return _total; }
		}

		public double Rate
		{
			get
			{
				lock (_lock)
				{
					Prune();
					// With a 10 second window and counts of 5 and 20 inside it, Rate is 25 / 10 =
					// 2.5.
					return _recent.Sum(x => x.Value) / _window.TotalSeconds;
				}
			}
		}

		private void Prune()
		{
			var oldest = DateTime.UtcNow - _window;
			while (_recent.Count > 0 && _recent.Peek().Key < oldest)
				_recent.Dequeue();
		}
	}
}
