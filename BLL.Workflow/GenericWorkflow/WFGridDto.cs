/*
 * Grid definitions for Dapper searches: each grid fixes its select list and joined sources,
 * ReportDataRepository.Search writes the full Query with a {0} slot and optional filters, and
 * GetSelect turns the select list into empty DataTable columns.
 */
using System.Data;
using GenericWorkflow.Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;

namespace GenericWorkflow.Models.Workflow
{
    public abstract class WFGridDto<T>(string select, string from)
    {
        public string Select => select;
        public string From => from;
        public string Query { get; set; }

        public DataTable GetSelect()
        {
            var table = new DataTable();
            foreach (string item in Select.Split(','))
                table.Columns.Add(item.Trim().Split(' ', '.').Last());
            return table;
        }
    }

    public class WFOverTimeRequestGridDto() : WFGridDto<OverTimeRequestGridDto>(
        "r.ID, r.RequestDate, k.RequestKindName RequestStatusName",
        "AdministrativeRequest r LEFT JOIN RequestKind k ON k.RequestKindCode = r.RequestKindCode LEFT JOIN VwEmployee e ON e.UserId = r.CreateUser");
}

namespace GenericWorkflow.DAL.Base.Repositories
{
    public static class ReportDataRepository
    {
        // {0} is where the caller puts its output keyword columns.
        public static WFGridDto<T> Search<T>(WFGridDto<T> grid, string query, int? reportType, bool activeOnly)
        {
            // The doubled braces put a literal {0} in the Query; reportType 3 adds the RequestType
            // filter and activeOnly adds the DTProcessCode one, and the caller binds both
            // parameters.
            grid.Query = $"SELECT {grid.Select}{{0}} FROM {grid.From} WHERE {query}"
                + (reportType.HasValue ? " AND r.RequestType = @ReportType" : "")
                + (activeOnly ? " AND r.DTProcessCode = @DTProcessCode" : "");
            return grid;
        }
    }
}
