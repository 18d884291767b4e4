/*
 * EF Core entities and view rows for workflow requests: a request with its kind and flow steps,
 * delegation windows and employee details. Navigations are virtual so the context's lazy-loading
 * proxies can load them, and EmployeeDetails is also the base of the grid row, so the same
 * employee columns map onto both.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAL.Workflow
{
    public class AdministrativeRequest
    {
        public int ID { get; set; }
        public DateTime RequestDate { get; set; }
        public int? RequestKindCode { get; set; }
        public int? RequestType { get; set; }
        /// <summary>
        /// Compared with DtProcess.A (1) to pick active rows; other values, such as 2 in the tests,
        /// are left out of active-only searches.
        /// </summary>
        public int DTProcessCode { get; set; }
        public string CreateUser { get; set; }
        /// <summary>
        /// Ties the optional kind to RequestKindCode; a null code leaves this navigation null, and
        /// the grid's LEFT JOIN still keeps the row.
        /// </summary>
        [ForeignKey(nameof(RequestKindCode))]
        public virtual RequestKind RequestKindCodeNavigation { get; set; }
        public virtual ICollection<AdministrativeRequestRequestFlow> AdministrativeRequestRequestFlows { get; set; }
    }

    public class AdministrativeRequestRequestFlow
    {
        public int ID { get; set; }
        public int AdministrativeRequestID { get; set; }
        public string PostUserId { get; set; }
        public bool? IsNewTask { get; set; }
        public DateTime? PostALActionDate { get; set; }
    }

    public class RequestKind
    {
        /// <summary>
        /// Needed because RequestKindCode fits neither the Id nor the RequestKindId naming that EF
        /// Core uses to find keys.
        /// </summary>
        [Key]
        public int RequestKindCode { get; set; }
        public string RequestKindName { get; set; }
    }

    // UserId hands their tasks to PostUserId between FromDate and ToDate.
    public class VwDelegation
    {
        public int ID { get; set; }
        public string UserId { get; set; }
        public string PostUserId { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
    }

    public class EmployeeDetails
    {
        public string UserName { get; set; }
        public string SecondUserName { get; set; }
        public string ThirdUserName { get; set; }
        public int? EmployeeId { get; set; }
        public string JobName { get; set; }
        public string ManagementName { get; set; }
        public string DepartmentName { get; set; }
        public string SectorName { get; set; }
        public string WorkPlace { get; set; }
    }

    public class VwEmployee : EmployeeDetails
    {
        [Key]
        public string UserId { get; set; }
    }
}
