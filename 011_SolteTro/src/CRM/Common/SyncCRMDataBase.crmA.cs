// The recovery switches of the CRM sync that the advanced settings set when they are saved.
namespace CRM.Common
{
    public partial class SyncCRMDataBase
    {
        /// <summary>The agents' and the server's client recovery are on.</summary>
        public bool IsOpenAgentRecovery, IsOpenServerRecovery;
    }
}
