/*
 * Keeps a linear history of editor snapshots for undo and redo. addUndoState copies the object and
 * item arrays and the two lists into an UndoList and appends it to UndoArrayList, whose
 * currentLocation marks the snapshot in use. undo and redo move that index back or forward and
 * return the snapshot there, or null at either end. Adding a state after undoing first discards
 * every snapshot past currentLocation, so that redo history is lost.
 */
using System.Collections;
using System.Collections.Generic;

namespace ST3LE
{
    public class Undo
    {
        #region vars
        public UndoArrayList undoList = new UndoArrayList();
        #endregion

			#region public methods
        public void addUndoState(ushort[] objectArray, ushort[] itemArray, ref List<ushort> treasureChestLocations, ref List<int> earthquakeTileOrder)
        {
            undoList.Add(new UndoList((ushort[])objectArray.Clone(), (ushort[])itemArray.Clone(), ref treasureChestLocations, ref earthquakeTileOrder));
        }
        public UndoList undo()
        {
            return undoList.undo();
        }
        public UndoList redo()
        {
            return undoList.redo();
        }
        #endregion

        #region Undo's Containers

        #region UndoList
        public class UndoList
        {
            #region vars
            public ushort[] objectArray;
            public ushort[] itemArray;
            public List<ushort> treasureChestLocations = new List<ushort>();
            public List<int> earthquakeTileOrder = new List<int>();
            #endregion
            #region Constructor
            /// <summary>
            /// The arrays are cloned and the lists copied element by element, so later edits to the
            /// caller's collections leave this snapshot unchanged.
            /// </summary>
            public UndoList(ushort[] objectArray, ushort[] itemArray, ref List<ushort> treasureChestLocations, ref List<int> earthquakeTileOrder)
            {
                this.objectArray = (ushort[])objectArray.Clone();
                this.itemArray = (ushort[])itemArray.Clone();
                this.treasureChestLocations.AddRange(treasureChestLocations);
                this.earthquakeTileOrder.AddRange(earthquakeTileOrder);
            }
            #endregion
        }
        #endregion

        #region UndoArrayList
        public class UndoArrayList : ArrayList
        {
            #region vars
            public int currentLocation = -1;
            #endregion

            #region Overrided Methods
            public override int Add(object value)
            {
                // currentLocation is -1 only before the first Add, when there is nothing to trim.
                if (currentLocation != -1)
                    Trim(); // Calling trim as it will entirly destroy the 'child' data, instead of the data being referenced but inaccessable.
                currentLocation = base.Add(value);
                return currentLocation;
            }
            #endregion

            #region public methods
            public UndoList undo()
            {
                if (currentLocation <= 0)
                    return null;
                // Example: with three snapshots and currentLocation 2, undo returns index 1, then
                // index 0, then null, because index 0 is the oldest state.
                return (UndoList)this[--currentLocation];
            }
            public UndoList redo()
            {
                // Returns null when currentLocation already points at the newest entry.
                if (currentLocation >= this.Count - 1)
                    return null;
                return (UndoList)this[++currentLocation];
            }
            public void Trim()
            {
                // Example: with Count 5 and currentLocation 2, indices 4 then 3 are removed,
                // leaving 3 entries so the next Add lands at index 3.
                if (currentLocation + 1 == Count)
                    return;
                for (int i = this.Count - 1; i > currentLocation; i--)
                {
                    this.RemoveAt(i);
                }
            }
            #endregion
        }
        #endregion
        #endregion
    }
}
