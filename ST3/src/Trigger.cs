/*
 * Describes one room trigger as a type, a target object kind and several numbers, and can copy
 * itself.
 */
using System;

namespace ST3
{
    public class Trigger : ICloneable
    {
        #region Structs, Enums

        public enum TriggerType : int
        {
            Tile = 0,
            Enemy,
            AllEnemies,
            RandomEnemy,
            RandomEnemyOfType,
            AllEnemiesOfType,
            SpecificEnemy,
            NewArea,
        }
        public enum TriggerObject : int
        {
            Door = 0,
            TreasureChest,
            ExplodingWall,
            TriggerTile,
            Item,
            AreaTrigger,
        }
        #endregion

        #region Public Member Variable

        public TriggerType triggerType;
        /// <summary>
        /// Number fields stay -1 until set; Room.Load leaves triggerEnemyNumber at -1 when the
        /// saved trigger lacks it.
        /// </summary>
        public int triggerStepNumber = -1;
        public int triggerSwitchNumber = -1;
        public TriggerObject triggerObject;
        public int triggerObjectNumber = -1;
        public int triggerEnemyNumber = -1;
        public int tileNumber = -1;
        /// <summary>
        /// Room.reset clears this flag on every trigger in the room, and Room.GetRoomXml does not
        /// save it.
        /// </summary>
        public bool hasBeenTriggered = false;
        public string areaName = "";

        #endregion

        #region Public Methods

        /// <summary>
        /// Copies every field except hasBeenTriggered, so a clone always starts untriggered.
        /// Room.GetRoomXml does not save tileNumber or areaName, so those values exist only in
        /// memory.
        /// </summary>
        public object Clone()
        {
            Trigger t = new Trigger();
            t.triggerType = this.triggerType;
            t.triggerStepNumber = this.triggerStepNumber;
            t.triggerSwitchNumber = this.triggerSwitchNumber;
            t.triggerObject = this.triggerObject;
            t.triggerObjectNumber = this.triggerObjectNumber;
            t.triggerEnemyNumber = this.triggerEnemyNumber;
            t.tileNumber = this.tileNumber;
            t.areaName = this.areaName;
            return t;
        }

        #endregion
    }
}
