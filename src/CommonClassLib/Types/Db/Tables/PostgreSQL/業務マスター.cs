/*
 * Row type for 業務マスター, pairing 業務ID with two instruction-number strings and a job name.
 */
namespace CommonClassLib.Types.Db.Tables.PostgreSQL
{
    /// <summary>
    /// 業務マスターの一行（業務（作業指示書））
    /// </summary>
    public class 業務マスターTableDataSetType
    {
        public int 業務ID { get; set; }
        public string 指示書NO { get; set; }
        public string 集計用指示書no { get; set; }
        public string JOBname { get; set; }
    }
}
