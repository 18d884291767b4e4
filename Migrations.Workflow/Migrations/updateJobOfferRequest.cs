/*
 * Schema migration: Up creates the JobOfferRequest table with an int ID primary key named
 * PK_JobOfferRequest, and Down drops that table, undoing Up.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable
namespace Migrations.Workflow.Migrations
{
    public partial class updateJobOfferRequest : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateTable("JobOfferRequest", t => new { ID = t.Column<int>() }, constraints: t => t.PrimaryKey("PK_JobOfferRequest", x => x.ID));
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable("JobOfferRequest");
        }
    }
}
