namespace DailyReportRegister.Types{
    class SelectSpritBuffer{
        internal int? Production;
        internal int? Work;
        internal int? WorkDatel;
        internal string Inventor;
        internal int? Rank;
        internal string StartDate;
        internal string EndDate;
        internal int? Allocation;
    }
}
