/*
 * Shared base for workflow request services over one WorkflowContext. BaseSearch builds an owner
 * and date filter, lets a report callback wrap it in a grid Query with a {0} slot and list extra
 * columns, splices those columns in, runs the SQL with Dapper on the context's connection and
 * pages the rows in memory. The other helpers each load one piece of a RequestDto, or a
 * delegation.
 */
using Dapper;
using DAL.Workflow;
using DAL.Workflow.ApplicationContext;
using GenericWorkflow.Models.Workflow;
using Microsoft.EntityFrameworkCore;
using Models.Workflow;
using SST.ExtensionMethods.Paging;
using static SharedKernel.Global.Enums;

namespace BLL.Workflow.AppServices
{
    public abstract class WFCommonRequestFunctions(WorkflowContext context)
    {
        protected async Task<PagingResult<T>> BaseSearch<T>(Func<string, List<string>, WFGridDto<T>> report, RequestSearchDto search, bool searchFromDelegationUser)
        {
            // With delegation, rows come from anyone who delegated to @UserId over a window
            // covering now; a null FromDate or ToDate turns that bound off.
            string query = (searchFromDelegationUser
                    ? "r.CreateUser IN (SELECT UserId FROM VwDelegation WHERE PostUserId = @UserId AND FromDate <= @Now AND ToDate >= @Now)"
                    : "r.CreateUser = @UserId")
                + " AND (@FromDate IS NULL OR r.RequestDate >= @FromDate) AND (@ToDate IS NULL OR r.RequestDate <= @ToDate)";
            var outputKeyWords = new List<string>();
            WFGridDto<T> grid = report(query, outputKeyWords);
            // Keywords e.UserName and e.JobName become ", e.UserName, e.JobName" after the fixed
            // columns, and an empty list leaves the slot blank.
            string sql = string.Format(grid.Query, string.Concat(outputKeyWords.Select(keyword => ", " + keyword)));
            List<T> rows = (await context.Database.GetDbConnection().QueryAsync<T>(sql, new { search.PreserveVar.UserId, Now = DateTime.Now, search.FromDate, search.ToDate, search.ReportType, DTProcessCode = (int)GeneralEnums.DtProcess.A })).ToList();
            // TotalCount counts all matched rows; PageNumber 2 with PageSize 10 skips 10 rows and
            // takes the next 10.
            return new() { TotalCount = rows.Count, Data = rows.Skip((search.PageNumber - 1) * search.PageSize).Take(search.PageSize).ToList() };
        }

        protected async Task FullPrintData(RequestDto request) =>
            request.Requester = await context.VwEmployee.FirstOrDefaultAsync(e => context.AdministrativeRequest.Any(r => r.ID == request.ID && r.CreateUser == e.UserId));

        protected async Task FillRequestFlow(RequestDto request) =>
            request.RequestFlows = await context.AdministrativeRequestRequestFlow.Where(f => f.AdministrativeRequestID == request.ID).ToListAsync();

        /// <summary>
        /// Matches the delegator (UserId), not the delegate, with both dates inclusive, and gives
        /// null when no window covers the date.
        /// </summary>
        protected Task<VwDelegation> GetDelegation(string userId, DateTime date) =>
            context.VwDelegation.FirstOrDefaultAsync(d => d.UserId == userId && d.FromDate <= date && d.ToDate >= date);
    }
}
