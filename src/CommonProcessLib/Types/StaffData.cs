/*
 * StaffData holds one 社員マスター row. LoginUserData keeps the logged-in staff member in a static
 * field, which must be assigned before getID is called.
 */
using CommonClassLib.Types.Db.Tables.PostgreSQL;

namespace CommonProcessLib.Types
{
    /// <summary>
    /// 一人の社員の情報
    /// </summary>
    public class StaffData
    {
        private readonly 社員マスターTableDataSetType staff;

        public StaffData(社員マスターTableDataSetType staff)
        {
            this.staff = staff;
        }

        /// <summary>社員マスターの行</summary>
        public 社員マスターTableDataSetType Get社員()
        {
            // Both getters return the same row instance, so a change made through one is visible
            // through the other.
            return this.staff;
        }

        /// <summary>権限コードなど社員の情報（社員マスターの行）</summary>
        public 社員マスターTableDataSetType Get社員情報()
        {
            return this.staff;
        }
    }

    /// <summary>
    /// ログインしている社員
    /// </summary>
    public static class LoginUserData
    {
        public static StaffData StaffData;

        /// <summary>ログインしている社員の社員ID</summary>
        public static int getID()
        {
            // If StaffData has not been assigned, this throws NullReferenceException.
            return StaffData.Get社員().社員ID;
        }
    }
}
