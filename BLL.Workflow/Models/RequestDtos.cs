/*
 * Request and search DTOs passed between services and callers. RequestDto carries an edit flag,
 * the requester and flow rows; RequestSearchDto adds date and type filters to paging;
 * OverTimeRequestGridDto is one grid row and inherits the employee columns that a search may add.
 */
using DAL.Workflow;
using SST.ExtensionMethods.DateTimeExtensionMethods;
using SST.ExtensionMethods.Paging;

namespace Models.Workflow
{
    public class RequestDto
    {
        public int ID { get; set; }
        public DateTime RequestDate { get; set; }
        public string UserId { get; set; }
        public bool CanEdit { get; set; }
        public VwEmployee Requester { get; set; }
        public List<AdministrativeRequestRequestFlow> RequestFlows { get; set; }
    }

    public class RequestSearchDto : PagingParams
    {
        public string FromDateHijri { get; set; }
        public string ToDateHijri { get; set; }
        public DateTime? FromDate { get; set; }
        public DateTime? ToDate { get; set; }
        public int? ReportType { get; set; }
        public bool? ShowUserName { get; set; }

        /// <summary>
        /// Overwrites both Gregorian dates, so a null Hijri string clears any FromDate or ToDate
        /// already set.
        /// </summary>
        public void SetHijriDates()
        {
            FromDate = FromDateHijri?.ToGregorianDate();
            ToDate = ToDateHijri?.ToGregorianDate();
        }
    }
}

namespace Models.Workflow.AdministrativeRequests.Dto
{
    public class OverTimeRequestDto : RequestDto { }

    public class OverTimeRequestGridDto : EmployeeDetails
    {
        public int ID { get; set; }
        public DateTime RequestDate { get; set; }
        public string RequestStatusName { get; set; }
    }
}
