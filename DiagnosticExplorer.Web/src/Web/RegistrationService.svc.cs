/*
 * Receives registration and deregistration calls from monitored processes and passes each straight
 * to the static Diagnostics methods, which update the shared process tree.
 */
using System.ServiceModel.Activation;

namespace DiagnosticExplorer.Web {
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class RegistrationService : IRegistrationService {
        public RegistrationResponse Register(Registration registration) {
            return Diagnostics.Register(registration);
        }

        public void Deregister(Registration registration) {
            Diagnostics.Deregister(registration);
        }
    }
}
