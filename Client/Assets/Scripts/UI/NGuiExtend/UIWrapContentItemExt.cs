using System.Collections.Generic;
using UnityEngine;
using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;

namespace Assets.Scripts.UI.NGuiExtend
{
    /// <summary>
    /// A scrolling list that reuses a fixed set of cells, its children named Item0, Item1, ...
    /// Cells wrap as in NGUI's wrap content: with n cells, cell c shows the item i in view for which
    /// i % n == c, so moving by one item gives new data to one cell only. Every cell is in view.
    /// </summary>
    public class UIWrapContentItemExt : ExtendedMonoBehaviour
    {
        public delegate void ItemUpdateHandler(int cellIndex, int itemIndex);

        /// <summary>
        /// Raised for each cell whose item changed; the item index is -1 for a cell left without
        /// one, which is then hidden.
        /// </summary>
        public event ItemUpdateHandler ItemUpdateEvent;

        /// <summary>
        /// The number of cells built when the list comes without any (a prefab made at run time).
        /// </summary>
        public int CellCount = 6;

        private readonly List<GameObject> _cells = new List<GameObject>();

        private int _itemCount;

        /// <summary>
        /// The first item in view.
        /// </summary>
        private int _firstItem;

        private void Awake()
        {
            if (transform.childCount == 0)
            {
                for (int i = 0; i < CellCount; i++)
                {
                    transform.Find("Item" + i);
                }
            }

            for (int i = 0; i < transform.childCount; i++)
            {
                _cells.Add(transform.GetChild(i).gameObject);
            }
        }

        /// <summary>
        /// Shows the first items of a list of itemCount items, from the top.
        /// </summary>
        public void Init(int itemCount)
        {
            _itemCount = itemCount;
            _firstItem = 0;
            for (int cell = 0; cell < _cells.Count; cell++)
            {
                UpdateCell(cell);
            }
        }

        public int GetCellNum()
        {
            return _cells.Count;
        }

        public GameObject GetChildItem(int cellIndex)
        {
            return _cells[cellIndex];
        }

        /// <summary>
        /// The item a cell shows, or -1 for a cell with none.
        /// </summary>
        public int GetItemIndexByCell(int cellIndex)
        {
            int count = _cells.Count;
            int item = _firstItem + ((cellIndex - _firstItem) % count + count) % count;
            return item < _itemCount ? item : -1;
        }

        public int GetItemIndexMaxInView()
        {
            return System.Math.Min(_firstItem + _cells.Count, _itemCount) - 1;
        }

        public void MoveToPrevItem()
        {
            if (_firstItem == 0)
            {
                return;
            }

            _firstItem--;
            UpdateCell(_firstItem % _cells.Count);
        }

        public void MoveToNextItem()
        {
            if (_firstItem + _cells.Count >= _itemCount)
            {
                return;
            }

            _firstItem++;
            UpdateCell((_firstItem + _cells.Count - 1) % _cells.Count);
        }

        private void UpdateCell(int cellIndex)
        {
            int item = GetItemIndexByCell(cellIndex);
            _cells[cellIndex].SetActive(item != -1);
            if (ItemUpdateEvent != null)
            {
                ItemUpdateEvent(cellIndex, item);
            }
        }
    }
}
