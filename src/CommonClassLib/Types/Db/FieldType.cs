/*
 * Holds a table column name in an immutable object so column lists can be declared as static
 * fields.
 */
namespace CommonClassLib.Types.Db
{
    /// <summary>
    /// テーブルの列を表す
    /// </summary>
    public class FieldType
    {
        public FieldType(string name)
        {
            this.Name = name;
        }

        /// <summary>列名</summary>
        public string Name { get; private set; }
    }
}
