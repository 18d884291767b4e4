#pragma warning disable 1591

namespace Migrations.Workflow.Migrations
{
    [global::Microsoft.EntityFrameworkCore.Infrastructure.DbContext(typeof(global::DAL.Workflow.ApplicationContext.WorkflowContext))]
    [global::Microsoft.EntityFrameworkCore.Migrations.Migration("20230731122602_updateJobOfferRequest")]
    public partial class updateJobOfferRequest : global::Microsoft.EntityFrameworkCore.Migrations.Migration
    {
    }
}
#pragma warning restore 1591
