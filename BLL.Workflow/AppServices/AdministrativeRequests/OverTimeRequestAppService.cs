/*
 * Reads overtime requests for display: a paged grid of the caller's active requests, and one
 * request with its flow and an edit flag. Both paths run no-tracking queries on the injected
 * repository's entities. The single-request path finds the open tasks to set the edit flag, then
 * builds the DTO through FillData.
 */
using BLL.Workflow._IAppServices;
using BLL.Workflow._IAppServices.AdministrativeRequests;
using DAL.Workflow;
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Repositories.AdministrativeRequests;
using Microsoft.EntityFrameworkCore;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using SharedKernel.Global;
using SST.ExtensionMethods.Paging;
using System;
using System.Linq;
using System.Threading.Tasks;
using static SharedKernel.Global.Enums;

namespace BLL.Workflow.AppServices.AdministrativeRequests
{
    public partial class OverTimeRequestAppService : WFCommonRequestFunctions, IOverTimeRequestAppService, ILogData, ISendMailData
    {
        private readonly IOverTimeRequestRepository _IOverTimeRequestRepository;

        /// <summary>
        /// The context goes to the base class; the repository is kept for the queries below.
        /// </summary>
        public OverTimeRequestAppService(WorkflowContext context, IOverTimeRequestRepository overTimeRequestRepository) : base(context)
        {
            _IOverTimeRequestRepository = overTimeRequestRepository;
        }

        public async Task<PagingResult<OverTimeRequestGridDto>> GetPagingData(PagingParams paging)
        {

            // Keeps rows with DTProcessCode 1 (active, not deleted) whose CreateUser matches the
            // caller's UserId through SQL LIKE. It projects to the grid DTO before paging, so only
            // ID, date and kind name are read, and a missing request kind gives an empty status
            // name.
            return await _IOverTimeRequestRepository
                                                                .Entities().Where(m => m.DTProcessCode == (int)GeneralEnums.DtProcess.A
                                                                    && EF.Functions.Like(m.CreateUser, paging.PreserveVar.UserId))
                                                                .AsNoTracking()
                                                                .Include(m => m.RequestKindCodeNavigation)
                                                                .Select(m => new OverTimeRequestGridDto
                                                                {
                                                                    ID = m.ID,
                                                                    RequestDate = m.RequestDate,
                                                                    RequestStatusName = m.RequestKindCodeNavigation != null ? m.RequestKindCodeNavigation.RequestKindName : ""
                                                                    
                                                                })
                                                                .GetPagingResult(paging);
        }

        /// <summary>
        /// Starts from ID and request date, then adds print data before any flow data.
        /// </summary>
        private async Task<OverTimeRequestDto> FillData(DAL.Workflow.AdministrativeRequest obj)
        {

            OverTimeRequestDto overTimeRequestDto = new OverTimeRequestDto
            {
                ID = obj.ID, 
                RequestDate = obj.RequestDate
            };

            await FullPrintData(overTimeRequestDto);

            switch (obj.RequestType)
            {

                // A RequestType of 3 skips the flow, so these requests come back without it.
                case (int)Enums.WFRequestStatus.Finalized:

                    break;
         

                default:
                    // Every other RequestType, including unknown values, loads the flow.
                    await FillRequestFlow(overTimeRequestDto);
                    break;
            }

            return overTimeRequestDto;
        }

        public async Task<OverTimeRequestDto> GetById(PrimaryKeyParams keyParams)
        {
            PreserveVariables preserveVar = keyParams.PreserveVar;
            bool canEdit = false;

            DAL.Workflow.AdministrativeRequest obj = await _IOverTimeRequestRepository.Entities()
                                                    .AsNoTracking()
                                                    .Where(m => m.ID == keyParams.ID)
                                                    .FirstOrDefaultAsync();
            // A missing ID gives the caller null rather than an exception.
            if (obj == null) return null;

            // Only open tasks count: those flagged new with no PostALActionDate. The caller may
            // edit if, for any such task, they are its assigned user or that user's current
            // delegate; one match is enough, and later tasks cannot clear it.
            foreach (var item in obj.AdministrativeRequestRequestFlows.Where(m => m.IsNewTask.Equals(true) && !m.PostALActionDate.HasValue))
            {

                // Delegation is checked at the current time, so editability changes as delegations
                // start and end.
                VwDelegation vwDelegation = await GetDelegation(item.PostUserId, DateTime.Now);

                if (preserveVar.UserId.Equals(item.PostUserId) || (vwDelegation != null && vwDelegation.PostUserId == preserveVar.UserId))
                {
                    canEdit = true;
                }
            }

            OverTimeRequestDto overTimeRequestDto = await FillData(obj);

            // These are set after FillData, so the print and flow helpers never see them.
            overTimeRequestDto.UserId = preserveVar.UserId;
            overTimeRequestDto.CanEdit = canEdit;

            return overTimeRequestDto;
        }
    }
}
