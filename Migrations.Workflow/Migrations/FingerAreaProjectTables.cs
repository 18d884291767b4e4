using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using DAL.Workflow.ApplicationContext;

#nullable disable
namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20250422113209_FingerAreaProjectTables")]
    public partial class FingerAreaProjectTables : Migration
    {
        /// <summary>
        /// Neither table is mapped in WorkflowContext, so both exist only through this migration.
        /// FingerAreaID carries no foreign key.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateTable("FingerArea", t => new { ID = t.Column<int>() }, constraints: t => t.PrimaryKey("PK_FingerArea", x => x.ID));
            migrationBuilder.CreateTable("FingerAreaProject", t => new { ID = t.Column<int>(), FingerAreaID = t.Column<int>() }, constraints: t => t.PrimaryKey("PK_FingerAreaProject", x => x.ID));
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Tables are dropped in the reverse of Up's order.
            migrationBuilder.DropTable("FingerAreaProject");
            migrationBuilder.DropTable("FingerArea");
        }
    }
}
