/*
 * Holds every kind of placed object for a room in separate typed lists and passes draw, select and
 * reset calls out to them. The loop order in draw is the order objects are rendered, so later
 * lists are painted after earlier ones. select walks the lists in the same order. roomNumber is
 * passed only to the kinds whose methods take it. stencilList is not visited by any of these three
 * methods.
 */
using System.Collections.Generic;
using Tao.OpenGl;

namespace ST3 {
    public class DungeonObjects {
        public List<CrackedTile> crackedTileList=new List<CrackedTile>();
        public List<Door> doorList=new List<Door>();
        public List<EarthquakeTile> earthquakeTileList=new List<EarthquakeTile>();
        public List<Ground> groundList=new List<Ground>();
        public List<InvisibleTile> invisibleTileList=new List<InvisibleTile>();
        public List<LightSwitch> lightSwitchList=new List<LightSwitch>();
        public List<Quicksand> quicksandList=new List<Quicksand>();
        public List<Passage> passageList=new List<Passage>();
        public List<SinkingTile> sinkingTileList=new List<SinkingTile>();
        public List<SinkingTimedTile> sinkingTimedTileList=new List<SinkingTimedTile>();
        public List<Stairs> stairsList=new List<Stairs>();
        public List<Stencil> stencilList=new List<Stencil>();
        public List<Tile> tileList=new List<Tile>();
        public List<TreasureChest> treasureChestList=new List<TreasureChest>();
        public List<TriggeredTile> triggeredTileList=new List<TriggeredTile>();
        public List<TriggerStep> triggerStepList=new List<TriggerStep>();
        public List<TriggerSwitch> triggerSwitchList=new List<TriggerSwitch>();
        public List<Water> waterList=new List<Water>();
        public List<Wall> wallList=new List<Wall>();

        /// <summary>
        /// Kinds whose draw takes roomNumber do per-frame work there; SinkingTile, for one,
        /// advances its sinking animation and changes water textures for that room while drawing.
        /// </summary>
        public void draw(int roomNumber) {
            for (int i=0; i<this.groundList.Count; i++) this.groundList[i].draw();
            for (int i=0; i<this.tileList.Count; i++) this.tileList[i].draw();
            for (int i=0; i<this.earthquakeTileList.Count; i++) this.earthquakeTileList[i].draw();
            for (int i=0; i<this.triggerStepList.Count; i++) this.triggerStepList[i].draw();
            for (int i=0; i<this.sinkingTileList.Count; i++) this.sinkingTileList[i].draw(roomNumber);
            for (int i=0; i<this.sinkingTimedTileList.Count; i++) this.sinkingTimedTileList[i].draw(roomNumber);
            for (int i=0; i<this.crackedTileList.Count; i++) this.crackedTileList[i].draw(roomNumber);
            for (int i=0; i<this.lightSwitchList.Count; i++) this.lightSwitchList[i].draw();
            for (int i=0; i<this.stairsList.Count; i++) this.stairsList[i].draw();
            for (int i=0; i<this.wallList.Count; i++) this.wallList[i].draw();
            for (int i=0; i<this.waterList.Count; i++) this.waterList[i].draw();
            for (int i=0; i<this.triggerSwitchList.Count; i++) this.triggerSwitchList[i].draw();
            for (int i=0; i<this.triggeredTileList.Count; i++) this.triggeredTileList[i].draw();
            for (int i=0; i<this.invisibleTileList.Count; i++) this.invisibleTileList[i].draw();
            // Doors are skipped entirely while a room transition runs. Since Door advances its
            // opening timers inside draw, a door that is opening pauses until the transition ends.
            if (!Game.roomTransitioning) {
                for (int i = 0; i < this.doorList.Count; i++) this.doorList[i].draw();
            }
            for (int i=0; i<this.treasureChestList.Count; i++) this.treasureChestList[i].draw();
            for (int i=0; i<this.passageList.Count; i++) this.passageList[i].draw();
            for (int i=0; i<this.quicksandList.Count; i++) this.quicksandList[i].draw();
        }

        /// <summary>
        /// Each object's select is called in the same list order as draw. SinkingTile's version,
        /// for example, wraps its drawing in an OpenGL name push and pop carrying its sprite value,
        /// so picking can report which sprite value was hit.
        /// </summary>
        public void select(int roomNumber) {
            for (int i=0; i<this.groundList.Count; i++) this.groundList[i].select();
            for (int i=0; i<this.tileList.Count; i++) this.tileList[i].select();
            for (int i=0; i<this.earthquakeTileList.Count; i++) this.earthquakeTileList[i].select();
            for (int i=0; i<this.triggerStepList.Count; i++) this.triggerStepList[i].select();
            for (int i=0; i<this.sinkingTileList.Count; i++) this.sinkingTileList[i].select(roomNumber);
            for (int i=0; i<this.sinkingTimedTileList.Count; i++) this.sinkingTimedTileList[i].select(roomNumber);
            for (int i=0; i<this.crackedTileList.Count; i++) this.crackedTileList[i].select(roomNumber);
            for (int i=0; i<this.lightSwitchList.Count; i++) this.lightSwitchList[i].select();
            for (int i=0; i<this.stairsList.Count; i++) this.stairsList[i].select();
            for (int i=0; i<this.wallList.Count; i++) this.wallList[i].select();
            for (int i=0; i<this.waterList.Count; i++) this.waterList[i].select();
            for (int i=0; i<this.triggerSwitchList.Count; i++) this.triggerSwitchList[i].select();
            for (int i=0; i<this.triggeredTileList.Count; i++) this.triggeredTileList[i].select();
            for (int i=0; i<this.invisibleTileList.Count; i++) this.invisibleTileList[i].select();
            // Unlike in draw, doors are selected even during a room transition.
            for (int i=0; i<this.doorList.Count; i++) this.doorList[i].select();
            for (int i=0; i<this.treasureChestList.Count; i++) this.treasureChestList[i].select();
            for (int i=0; i<this.passageList.Count; i++) this.passageList[i].select();
            for (int i=0; i<this.quicksandList.Count; i++) this.quicksandList[i].select();
        }

        /// <summary>
        /// Only kinds that hold changing state are reset; ground, plain tiles, stairs, water,
        /// passages, quicksand and stencils are left alone. InvisibleTile and SinkingTile use
        /// roomNumber to restore the water texture they alter.
        /// </summary>
        public void reset(int roomNumber) {
            for (int i=0; i<this.earthquakeTileList.Count; i++) this.earthquakeTileList[i].reset();
            for (int i=0; i<this.triggerStepList.Count; i++) this.triggerStepList[i].reset();
            for (int i=0; i<this.triggerSwitchList.Count; i++) this.triggerSwitchList[i].reset(roomNumber);
            for (int i=0; i<this.triggeredTileList.Count; i++) this.triggeredTileList[i].reset(roomNumber);
            for (int i=0; i<this.invisibleTileList.Count; i++) this.invisibleTileList[i].reset(roomNumber);
            for (int i=0; i<this.sinkingTileList.Count; i++) this.sinkingTileList[i].reset(roomNumber);
            for (int i=0; i<this.sinkingTimedTileList.Count; i++) this.sinkingTimedTileList[i].reset(roomNumber);
            for (int i=0; i<this.crackedTileList.Count; i++) this.crackedTileList[i].reset(roomNumber);
            // Each LightSwitch.reset also calls the static turnOnLights, so with several switches
            // the lights are restored once per switch; the repeated calls set the same texture.
            for (int i=0; i<this.lightSwitchList.Count; i++) this.lightSwitchList[i].reset();
            for (int i=0; i<this.wallList.Count; i++) this.wallList[i].reset();
            for (int i=0; i<this.doorList.Count; i++) this.doorList[i].reset();
            for (int i=0; i<this.treasureChestList.Count; i++) this.treasureChestList[i].reset();
        }
    }
}
