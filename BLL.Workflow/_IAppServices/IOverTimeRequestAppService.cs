/*
 * Contracts for the overtime request service: paged grid searches, one of them over requests of
 * users who delegated to the caller, the same search as a DataTable, a plain paged list and one
 * request by key; ILogData and ISendMailData declare no members.
 */
using System.Data;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using SST.ExtensionMethods.Paging;

namespace BLL.Workflow._IAppServices
{
    public interface ILogData { }

    public interface ISendMailData { }
}

namespace BLL.Workflow._IAppServices.AdministrativeRequests
{
    public interface IOverTimeRequestAppService
    {
        Task<PagingResult<OverTimeRequestGridDto>> Search(RequestSearchDto search);
        Task<PagingResult<OverTimeRequestGridDto>> SearchForDelegatedUser(RequestSearchDto search);
        Task<DataTable> SearchDataTable(RequestSearchDto search);
        Task<PagingResult<OverTimeRequestGridDto>> GetPagingData(PagingParams paging);
        Task<OverTimeRequestDto> GetById(PrimaryKeyParams keyParams);
    }
}
