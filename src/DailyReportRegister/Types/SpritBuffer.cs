/*
 * Plain data holder for one time-split entry, whose fields are set directly by code in the same
 * assembly.
 */
namespace DailyReportRegister.Types {
    /// <summary>
    /// 分割バッファを表す
    /// </summary>
    class SpritBuffer {
        internal bool sharecheck;
        internal string workIndicationNo;
        internal string customer;
        internal int Ratio;
        internal int Allocation;
        internal int seqno;
        internal int Color;
    }
}
