/*
 * Holds plain selection values with no behavior; nullable ints let an unset number differ from
 * zero.
 */
namespace DailyReportRegister.Types{
    class SelectSpritBuffer{
        internal int? Production;
        internal int? Work;
        internal int? WorkDetail;
        internal string WorkIndicationNo;
        internal int? Rank;
        /// <summary>
        /// Dates stay as unparsed strings here.
        /// </summary>
        internal string StartDate;
        internal string EndDate;
        internal int? Allocation;
    }
}
