/*
 * Serves overtime-request searches for a grid and supplies a matching DataTable layout. Both
 * public search methods funnel into one private BaseSearch, which fills in Hijri dates on the
 * search input. It then hands an inherited BaseSearch a callback that adds user-detail keywords on
 * request and runs the report repository query. SearchDataTable mirrors the same optional
 * user-detail columns on a table built from the grid DTO.
 */
using Models.Workflow;
using SharedKernel.Global;
using Models.Workflow.AdministrativeRequests.Dto;
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using SST.ExtensionMethods.DateTimeExtensionMethods;
using SST.ExtensionMethods.Paging;
using System.Data;
using Dapper;
using BLL.Workflow._IAppServices;
using BLL.Workflow._IAppServices.AdministrativeRequests;
using GenericWorkflow.Models.Workflow;


namespace BLL.Workflow.AppServices.AdministrativeRequests
{
    public partial class OverTimeRequestAppService : WFCommonRequestFunctions, IOverTimeRequestAppService, ILogData, ISendMailData
    {
        #region Search

        public async Task<PagingResult<OverTimeRequestGridDto>> Search(RequestSearchDto search)
        {
            return await BaseSearch(search, false);
        }

        /// <summary>
        /// Identical to Search except that the delegation flag passed on is true.
        /// </summary>
        public async Task<PagingResult<OverTimeRequestGridDto>> SearchForDelegatedUser(RequestSearchDto search)
        {
            return await BaseSearch(search, true);
        }

        async Task<PagingResult<OverTimeRequestGridDto>> BaseSearch(RequestSearchDto search, bool searchFromDelegationUser)
        {
            // set hijri dates
            search.SetHijriDates();

            // Dates are set first so the search object already carries them when the inherited
            // BaseSearch and this callback read it.
            return await BaseSearch((query, outputKeyWords) =>
            {
                // Only an explicit true counts, so an unset or false ShowUserName adds no
                // keywords.
                bool displayUserName = search.ShowUserName == true;

                //set extra keywords

                if (displayUserName)
                {
                    // Keep these nine names in step with the nine columns SearchDataTable adds
                    // under the same flag.
                    outputKeyWords.Add("UserName");
                    outputKeyWords.Add("SecondUserName");
                    outputKeyWords.Add("ThirdUserName");
                    outputKeyWords.Add("EmployeeId");
                    outputKeyWords.Add("JobName");
                    outputKeyWords.Add("ManagementName");
                    outputKeyWords.Add("DepartmentName");
                    outputKeyWords.Add("SectorName");
                    outputKeyWords.Add("WorkPlace");
                }
                return GenericWorkflow.DAL.Base.Repositories.ReportDataRepository.Search(new WFOverTimeRequestGridDto(), query,  search.ReportType, true);
            }, search, searchFromDelegationUser);
        }

        /// <summary>
        /// Reads only ShowUserName from the search input and ignores its filters, returning the
        /// GetSelect table with nine user-detail columns added when that flag is true.
        /// </summary>
        public async Task<DataTable> SearchDataTable(RequestSearchDto search)
        {
            bool displayUserName = search.ShowUserName == true;

            var dataTable = new WFOverTimeRequestGridDto().GetSelect();



            if (displayUserName)
            {
                dataTable.Columns.Add("UserName");
                dataTable.Columns.Add("SecondUserName");
                dataTable.Columns.Add("ThirdUserName");
                dataTable.Columns.Add("EmployeeId");
                dataTable.Columns.Add("JobName");
                dataTable.Columns.Add("ManagementName");
                dataTable.Columns.Add("DepartmentName");
                dataTable.Columns.Add("SectorName");
                dataTable.Columns.Add("WorkPlace");
            }


            return dataTable;
        }

        #endregion
    }
}
