using System.Collections.Generic;
using DailyReportRegister.Types;
namespace DailyReportRegister.Data {
    /// <summary>
    /// 時間分割用のバッファを管理するクラス
    /// </summary>
    class DataStorage {
        /// <summary>
        /// 現在存在している分割のうち最大の順序値
        /// </summary>
        private int MaxSequence;
        /// <summary>
        /// 分割アイテム
        /// </summary>
        private Dictionary<int, SpritBuffer> BufferItem = new Dictionary<int, SpritBuffer>();
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DataStorage() {
            MaxSequence = 0;
        }
        public void GridBuffer() {

        }
        /// <summary>
        /// バッファアイテムを取得する
        /// </summary>
        /// <param name="sequenceNo"></param>
        /// <returns></returns>
        public SpritBuffer GetBufferItem(int sequenceNo) {
            // Throws KeyNotFoundException for a removed or never-added number.
            return BufferItem[sequenceNo];
        }
        /// <summary>
        /// バッファアイテムを取得する
        /// </summary>
        /// <returns></returns>
        public Dictionary<int, SpritBuffer> GetBufferItem() {
            // Returns the live dictionary, so caller changes alter this storage.
            return BufferItem;
        }
        /// <summary>
        /// バッファアイテムを追加する
        /// </summary>
        /// <param name="addItem"></param>
        public void AddItem(SpritBuffer addItem) {
            // Numbers only grow and removal never lowers them, so keys are never reused and Add
            // cannot hit a duplicate key.
            MaxSequence += 1;
            // The item's own seqno is overwritten with its key, so it can later be passed to
            // RemoveItem or GetBufferItem.
            addItem.seqno = MaxSequence;
            BufferItem.Add(MaxSequence, addItem);
        }
        /// <summary>
        /// バッファアイテムを追加する
        /// </summary>
        /// <param name="addItems">追加するリスト</param>
        public void AddItem(List<SpritBuffer> addItems) {
            foreach(SpritBuffer item in addItems) {
                this.AddItem(item);
            }
        }
        /// <summary>
        /// バッファを削除する
        /// </summary>
        /// <param name="RemoveNo"></param>
        public void RemoveItem(int RemoveNo) {
            // An absent number is ignored.
            BufferItem.Remove(RemoveNo);
        }
    }
}
