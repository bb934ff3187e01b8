/*
 * ComboBox whose entries are Item objects, each pairing an id string with a display name. Create
 * builds the list by reading two named properties from any row objects, and items are then looked
 * up and selected by id. While the list is rebuilt or cleared, the isUpdating flag suppresses
 * SelectedIndexChanged, so handlers only see selections made afterwards.
 */
using System.Windows.Forms;

namespace CommonControlsLib.Controls
{
    /// <summary>
    /// ID と名前の組を選ぶコンボボックス
    /// </summary>
    public class CustomComboBox : ComboBox
    {
        /// <summary>
        /// コンボボックスの一項目
        /// </summary>
        public class Item
        {
            public Item(string id, string name)
            {
                this.Id = id;
                this.Name = name;
            }

            public string Id { get; private set; }
            public string Name { get; private set; }

            /// <summary>
            /// The ComboBox shows ToString, so the name is displayed and the id stays hidden.
            /// </summary>
            public override string ToString()
            {
                return this.Name;
            }
        }

        // 一覧を作り直している間は選択変更を通知しない
        private bool isUpdating = false;

        /// <summary>未選択を入力エラーとするか</summary>
        public bool CheckOfNotSelect { get; set; }
        /// <summary>項目の ID にする行のプロパティ名</summary>
        public string IdField { get; set; }
        /// <summary>項目の名前にする行のプロパティ名</summary>
        public string NameField { get; set; }
        /// <summary>入力欄の役割（メッセージ用）</summary>
        public string Role { get; set; }

        /// <summary>選択中の項目（項目でなければ null）</summary>
        public new Item SelectedItem
        {
            // Any entry that is not an Item reads as null.
            get { return base.SelectedItem as Item; }
            set { base.SelectedItem = value; }
        }

        /// <summary>行の IdField と NameField から一覧を作る</summary>
        /// <param name="rows">行</param>
        /// <param name="withBlank">先頭に空の項目を置くか</param>
        public void Create(object[] rows, bool withBlank)
        {
            // Set before calling Clear, which saves and restores this flag, so suppression lasts
            // through the whole rebuild.
            this.isUpdating = true;
            try
            {
                this.Clear();
                if (withBlank)
                {
                    // The blank item has the id "", which ItemSelect(null) selects.
                    this.Items.Add(new Item(string.Empty, string.Empty));
                }
                foreach (object row in rows)
                {
                    // IdField and NameField must name public properties of each row, or
                    // GetProperty returns null and the call throws. Convert.ToString turns 5 into
                    // "5" and null into "", so a null id collides with the blank item.
                    this.Items.Add(new Item(System.Convert.ToString(row.GetType().GetProperty(this.IdField).GetValue(row)),
                                            System.Convert.ToString(row.GetType().GetProperty(this.NameField).GetValue(row))));
                }
            }
            finally
            {
                this.isUpdating = false;
            }
        }

        /// <summary>ID の項目があるか</summary>
        public bool ItemExist(string id)
        {
            // Matches the id by exact, case-sensitive string equality.
            return this.IndexOf(id) >= 0;
        }

        /// <summary>ID の項目を選ぶ（null は空の項目）</summary>
        public void ItemSelect(string id)
        {
            // No match gives -1 and clears the selection. Because this runs outside an update,
            // SelectedIndexChanged is raised.
            this.SelectedIndex = this.IndexOf(id ?? string.Empty);
        }

        /// <summary>一覧を空にする</summary>
        public void Clear()
        {
            // Restores the caller's value instead of false, so a Clear called from Create does not
            // end suppression early.
            bool updating = this.isUpdating;
            this.isUpdating = true;
            try
            {
                this.Items.Clear();
                // Reset while suppressed, so emptying the list raises no selection event.
                this.SelectedIndex = -1;
            }
            finally
            {
                this.isUpdating = updating;
            }
        }

        protected override void OnSelectedIndexChanged(System.EventArgs e)
        {
            if (!this.isUpdating)
            {
                base.OnSelectedIndexChanged(e);
            }
        }

        /// <summary>
        /// Linear scan that returns the first entry with the id and skips entries that are not
        /// Items. Returns -1 when nothing matches.
        /// </summary>
        private int IndexOf(string id)
        {
            for (int i = 0; i < this.Items.Count; i++)
            {
                Item item = this.Items[i] as Item;
                if (item != null && item.Id == id)
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
