using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.Threading;
using log4net;

namespace DiagnosticExplorer
{
	/// <summary>
	/// Hosts DiagnosticService at the endpoint the application's config file gives it, and
	/// registers that endpoint with the IRegistrationService of the config's client endpoint.
	/// </summary>
	public static class DiagnosticHostingService
	{
		private static readonly TimeSpan RetryTime = TimeSpan.FromSeconds(30);
		private static readonly ILog _log = LogManager.GetLogger(typeof(DiagnosticHostingService));
		private static readonly object _lock = new object();
		private static ServiceHost _host;
		private static Timer _renewTimer;
		private static Registration _registration;

		public static void Start()
		{
			lock (_lock)
			{
				if (_host != null)
					return;
				_host = new ServiceHost(typeof(DiagnosticService));
				_host.Open();
				var endpoint = _host.Description.Endpoints.First(x => x.Contract.ContractType == typeof(IDiagnosticService));
				_registration = new Registration
				{
					ProcessName = GetProgramName(),
					InstanceName = AppDomain.CurrentDomain.FriendlyName,
					Uri = endpoint.Address.Uri.ToString(),
					ProcessId = Process.GetCurrentProcess().Id,
					UserName = Environment.UserName
				};
				_renewTimer = new Timer(Renew, null, Timeout.Infinite, Timeout.Infinite);
			}
			Renew(null);
		}

		public static void Stop()
		{
			lock (_lock)
			{
				if (_host == null)
					return;
				_renewTimer.Dispose();
				_renewTimer = null;
				try
				{
					CallRegistrationService(x => x.Deregister(_registration));
				}
				catch (Exception e)
				{
					_log.Error("Deregistration failed", e);
				}
				try
				{
					_host.Close();
				}
				catch (Exception e)
				{
					_log.Error("Closing the diagnostics host failed", e);
					_host.Abort();
				}
				_host = null;
			}
		}

		/// <summary>
		/// Registers again every RenewTime of the last response; after a failure, tries again later.
		/// </summary>
		private static void Renew(object state)
		{
			lock (_lock)
			{
				if (_renewTimer == null)
					return;
				var next = RetryTime;
				try
				{
					var response = CallRegistrationService(x => x.Register(_registration));
					if (response == null)
						return;
					next = response.RenewTime;
				}
				catch (Exception e)
				{
					_log.Error(string.Format("Registration of {0} failed", _registration.Uri), e);
				}
				_renewTimer.Change(next, Timeout.InfiniteTimeSpan);
			}
		}

		private static T CallRegistrationService<T>(Func<IRegistrationService, T> call)
		{
			using (var factory = new ChannelFactory<IRegistrationService>("*"))
			{
				var channel = factory.CreateChannel();
				try
				{
					return call(channel);
				}
				finally
				{
					((IClientChannel)channel).Abort();
				}
			}
		}

		private static void CallRegistrationService(Action<IRegistrationService> call)
		{
			CallRegistrationService<object>(x => { call(x); return null; });
		}

		/// <summary>
		/// Under Mono every managed program's process is named "mono", so the program is named by
		/// its entry assembly, or else its app domain.
		/// </summary>
		private static string GetProgramName()
		{
			var entry = Assembly.GetEntryAssembly();
			return entry != null ? entry.GetName().Name : AppDomain.CurrentDomain.FriendlyName;
		}
	}
}
