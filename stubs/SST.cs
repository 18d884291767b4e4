// A stand-in for the SST framework library, which no registry serves: only the members this project calls.
using System.Globalization;
using Microsoft.EntityFrameworkCore;

namespace SST.ExtensionMethods.Paging
{
    public class PreserveVariables { public string UserId { get; set; } }

    public class PrimaryKeyParams { public int ID { get; set; } public PreserveVariables PreserveVar { get; set; } }

    public class PagingParams
    {
        public int PageNumber { get; set; } = 1;
        public int PageSize { get; set; } = 10;
        public PreserveVariables PreserveVar { get; set; }
    }

    public class PagingResult<T> { public int TotalCount { get; set; } public List<T> Data { get; set; } }

    public static class PagingExtensions
    {
        public static async Task<PagingResult<T>> GetPagingResult<T>(this IQueryable<T> query, PagingParams paging) => new()
        {
            TotalCount = await query.CountAsync(),
            Data = await query.Skip((paging.PageNumber - 1) * paging.PageSize).Take(paging.PageSize).ToListAsync()
        };
    }
}

namespace SST.ExtensionMethods.DateTimeExtensionMethods
{
    public static class HijriDateExtensions
    {
        // An Umm al-Qura date written yyyy/MM/dd.
        public static DateTime ToGregorianDate(this string hijriDate)
        {
            int[] parts = hijriDate.Split('/').Select(int.Parse).ToArray();
            return new UmAlQuraCalendar().ToDateTime(parts[0], parts[1], parts[2], 0, 0, 0, 0);
        }
    }
}
