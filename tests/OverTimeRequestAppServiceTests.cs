/*
 * xUnit tests that run OverTimeRequestAppService against an in-memory SQLite WorkflowContext. The
 * constructor builds the schema, seeds the rows and creates the service, and each test checks
 * totals, rows, columns, edit rights or applied migrations.
 */
using BLL.Workflow.AppServices.AdministrativeRequests;
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Repositories.AdministrativeRequests;
using Microsoft.EntityFrameworkCore;
using SST.ExtensionMethods.Paging;
using Xunit;

public class OverTimeRequestAppServiceTests
{
    static readonly PreserveVariables U1 = new() { UserId = "u1" };
    readonly WorkflowContext context = new(new DbContextOptionsBuilder<WorkflowContext>()
        .UseSqlite("DataSource=:memory:", b => b.MigrationsAssembly("Migrations.Workflow")).Options);
    readonly OverTimeRequestAppService service;

    public OverTimeRequestAppServiceTests()
    {
        // An in-memory SQLite database lives only while its connection is open, so opening it
        // first keeps the schema and seed rows for the whole test.
        context.Database.OpenConnection();
        context.Database.EnsureCreated();
        context.Database.Migrate();
        // u1 owns requests 1 to 3, but request 3 has DTProcessCode 2 and is not active; request 4
        // is u2's, and u2 delegates to u1; request 1's one flow step is posted to u3, whom u4
        // covers.
        context.Database.ExecuteSqlRaw("""
            INSERT INTO RequestKind (RequestKindCode, RequestKindName) VALUES (1, 'New');
            INSERT INTO VwEmployee (UserId, UserName, JobName) VALUES ('u1', 'User One', 'Clerk');
            INSERT INTO VwDelegation (ID, UserId, PostUserId, FromDate, ToDate) VALUES
                (1, 'u3', 'u4', '2000-01-01', '2100-01-01'), (2, 'u2', 'u1', '2000-01-01', '2100-01-01');
            INSERT INTO AdministrativeRequest (ID, CreateUser, RequestDate, RequestKindCode, RequestType, DTProcessCode) VALUES
                (1, 'u1', '2025-03-10', 1, NULL, 1), (2, 'u1', '2025-06-01', NULL, 3, 1),
                (3, 'u1', '2025-03-11', NULL, NULL, 2), (4, 'u2', '2025-03-15', NULL, NULL, 1);
            INSERT INTO AdministrativeRequestRequestFlow (ID, AdministrativeRequestID, PostUserId, IsNewTask) VALUES (1, 1, 'u3', 1);
            """);
        service = new OverTimeRequestAppService(context, new OverTimeRequestRepository(context));
    }

    [Fact]
    public async Task GetPagingDataListsTheUsersActiveRequests()
    {
        var result = await service.GetPagingData(new PagingParams { PreserveVar = U1 });
        Assert.Equal(2, result.TotalCount);
        // The two rows are requests 1 and 2; request 2 has no kind, and the test expects an empty
        // string, not null, as its status.
        Assert.Equal(new[] { "New", "" }, result.Data.Select(r => r.RequestStatusName));
    }

    [Theory]
    [InlineData("u3", true)]
    [InlineData("u4", true)]
    [InlineData("u1", false)]
    public async Task GetByIdLetsTheTaskOwnerOrTheirDelegateEdit(string userId, bool canEdit)
    {
        // u3 holds request 1's flow step and u4 is u3's delegate, so both may edit, while u1
        // created the request yet may not.
        var request = await service.GetById(new() { ID = 1, PreserveVar = new() { UserId = userId } });
        Assert.Equal(canEdit, request.CanEdit);
        Assert.Equal("Clerk", request.Requester.JobName);
        Assert.Equal("u3", Assert.Single(request.RequestFlows).PostUserId);
        // Request 2 has no flow rows, and RequestFlows is expected to stay null rather than become
        // an empty list.
        Assert.Null((await service.GetById(new() { ID = 2, PreserveVar = U1 })).RequestFlows);
    }

    [Fact]
    public async Task SearchFiltersByHijriDatesAndReportType()
    {
        var row = Assert.Single((await service.Search(new() { PreserveVar = U1, FromDateHijri = "1446/09/01", ToDateHijri = "1446/09/29" })).Data);
        Assert.Equal(1, row.ID);
        // ShowUserName is unset here, so the employee columns stay null; the next search sets it
        // and gets the JobName.
        Assert.Null(row.JobName);
        row = Assert.Single((await service.Search(new() { PreserveVar = U1, ReportType = 3, ShowUserName = true })).Data);
        Assert.Equal(2, row.ID);
        Assert.Equal("Clerk", row.JobName);
    }

    /// <summary>
    /// u1 is u2's delegate over a window covering now, so u2's request 4 is the single row.
    /// </summary>
    [Fact]
    public async Task SearchForDelegatedUserListsTheDelegatorsRequests() =>
        Assert.Equal(4, Assert.Single((await service.SearchForDelegatedUser(new() { PreserveVar = U1 })).Data).ID);

    [Fact]
    public async Task SearchDataTableAddsTheUserColumnsOnlyWhenAsked()
    {
        Assert.Equal(3, (await service.SearchDataTable(new())).Columns.Count);
        // The first search has three columns from the grid's select list; 12 is those three plus
        // nine more, as many as EmployeeDetails has properties.
        Assert.Equal(12, (await service.SearchDataTable(new() { ShowUserName = true })).Columns.Count);
    }

    [Fact]
    public void BothMigrationsAreApplied() =>
        Assert.Equal(new[] { "20230731122602_updateJobOfferRequest", "20250422113209_FingerAreaProjectTables" }, context.Database.GetAppliedMigrations());
}
