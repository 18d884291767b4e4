/*
 * Exposes the request table as a composable query, so filters that callers add run in the database
 * when it is enumerated.
 */
using DAL.Workflow.ApplicationContext;

namespace DAL.Workflow.Repositories.AdministrativeRequests
{
    public interface IOverTimeRequestRepository
    {
        IQueryable<AdministrativeRequest> Entities();
    }

    public class OverTimeRequestRepository(WorkflowContext context) : IOverTimeRequestRepository
    {
        public IQueryable<AdministrativeRequest> Entities() => context.AdministrativeRequest;
    }
}
