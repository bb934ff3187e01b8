/*
 * Dialog that splits one daily-report grid row over several 作業指示書No values by percentage. The
 * constructor reads the row's start, end and number from the given cells. 追加 and 削除 change a
 * DataStorage list, and ShowItems recomputes every entry's minutes after each change. OK accepts
 * only ratios totalling exactly 100. It then walks the entries in storage order, chains their time
 * ranges from the row's start using the Allocation values ShowItems last set, and fills SpritData
 * keyed by seqno before closing with DialogResult.OK. The row's other IDs are copied unchanged
 * into every part.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using CommonProcessLib.Control.Data;

using DailyReportRegister.Data;
using DailyReportRegister.Static;
using DailyReportRegister.Types;

namespace DailyReportRegister
{
    /// <summary>
    /// 日報データ一行の時間を、割合に応じて複数の作業指示書Noに分割するフォーム
    /// </summary>
    public partial class SpritForm : Form
    {
        private const string DATETIME_FORMAT = "yyyy/MM/dd HH:mm";

        // 分割する行
        private readonly DataGridViewData[] row;
        // 分割する行の開始時刻と終了時刻
        private readonly DateTime startDate;
        private readonly DateTime endDate;
        // 分割の一覧
        private readonly DataStorage storage = new DataStorage();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="row">分割する行のセル</param>
        internal SpritForm(DataGridViewData[] row)
        {
            this.InitializeComponent();

            this.row = row;
            // DateTime.Parse uses the current culture and throws if the cell text is not a date,
            // so the form cannot be built for a row without valid times.
            this.startDate = DateTime.Parse(row[StaticClass.IDX_開始時刻].value);
            this.endDate = DateTime.Parse(row[StaticClass.IDX_終了時刻].value);

            this.lblWorkIndicationNoValue.Text = row[StaticClass.IDX_作業指示書No].value;
            this.lblPeriodValue.Text = string.Format("{0} ～ {1}", this.startDate.ToString(DATETIME_FORMAT), this.endDate.ToString(DATETIME_FORMAT));
            // With DropDownList style set in the designer, Text stays empty until an item from
            // this list is chosen.
            this.drpWorkIndicationNo.Items.AddRange(DailyReportRegister.Data.GetDataCells.GetWorkIndicationNoDataForList().ToArray());
        }

        /// <summary>
        /// 分割後の行（開始時刻の順）
        /// </summary>
        internal SortedList<int, SelectSpritBuffer> SpritData { get; private set; }

        /// <summary>
        /// 「追加」ボタン
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // An empty Text means nothing has been picked from the list.
            if (string.IsNullOrEmpty(this.drpWorkIndicationNo.Text))
            {
                MessageBox.Show("作業指示書Noを選択してください", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            SpritBuffer item = new SpritBuffer();
            item.workIndicationNo = this.drpWorkIndicationNo.Text;
            // numRatio has a designer minimum of 1, so every entry gets at least 1 percent.
            item.Ratio = (int)this.numRatio.Value;
            this.storage.AddItem(item);

            this.ShowItems();
        }

        /// <summary>
        /// 「削除」ボタン
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow line in this.gridItems.SelectedRows)
            {
                // Tag holds the entry's seqno, set in ShowItems, which links a grid row back to
                // its storage entry; the grid allows one selected row at a time.
                this.storage.RemoveItem((int)line.Tag);
            }

            this.ShowItems();
        }

        /// <summary>
        /// 「OK」ボタン
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            List<SpritBuffer> items = this.storage.GetBufferItem().Values.ToList();
            // An empty list, or any total other than 100 such as 50 + 30 = 80, is refused and the
            // dialog stays open.
            if (items.Count == 0 || items.Sum(item => item.Ratio) != 100)
            {
                MessageBox.Show("割合の合計が 100 になるように入力してください", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            this.SpritData = new SortedList<int, SelectSpritBuffer>();
            DateTime start = this.startDate;
            foreach (SpritBuffer item in items)
            {
                // Each part starts where the previous one ended; because the last part takes the
                // remainder, the final part ends exactly at endDate.
                DateTime end = start.AddMinutes(item.Allocation);

                SelectSpritBuffer buffer = new SelectSpritBuffer();
                buffer.Production = ToID(this.row[StaticClass.IDX_工程ID]);
                buffer.Work = ToID(this.row[StaticClass.IDX_作業ID]);
                buffer.WorkDetail = ToID(this.row[StaticClass.IDX_作業詳細ID]);
                buffer.WorkIndicationNo = item.workIndicationNo;
                buffer.Rank = ToID(this.row[StaticClass.IDX_訪問ランクID]);
                buffer.StartDate = start.ToString(DATETIME_FORMAT);
                buffer.EndDate = end.ToString(DATETIME_FORMAT);
                buffer.Allocation = item.Allocation;
                // SortedList.Add throws on a duplicate key, so each entry needs its own seqno.
                this.SpritData.Add(item.seqno, buffer);

                start = end;
            }

            // Setting DialogResult closes the modal dialog; the caller is expected to read
            // SpritData only after OK.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 分割の一覧に割当時間（分）を付けて表示する。端数は最後の分割に含め、終了時刻で終わるようにする
        /// </summary>
        private void ShowItems()
        {
            // Fractional minutes are dropped, e.g. 09:00 to 10:30:40 gives 90.
            int totalMinutes = (int)(this.endDate - this.startDate).TotalMinutes;
            int allocated = 0;

            this.gridItems.Rows.Clear();
            List<SpritBuffer> items = this.storage.GetBufferItem().Values.ToList();
            foreach (SpritBuffer item in items)
            {
                // Every part but the last gets totalMinutes * Ratio / 100, rounded down by integer
                // division, and the last gets the rest: 90 minutes at 33/33/34 gives 29, 29 and 90
                // − 58 = 32, and a single 50% entry shows all 90.
                item.Allocation = (item == items.Last()) ? totalMinutes - allocated : totalMinutes * item.Ratio / 100;
                allocated += item.Allocation;

                int index = this.gridItems.Rows.Add(item.workIndicationNo, item.Ratio, item.Allocation);
                this.gridItems.Rows[index].Tag = item.seqno;
            }
        }

        private static int? ToID(DataGridViewData cell)
        {
            // A missing cell leaves that ID null in every split row instead of 0.
            return cell == null ? (int?)null : Convert.ToInt32(cell.code);
        }
    }
}
