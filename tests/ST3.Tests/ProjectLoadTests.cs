/*
 * Checks that Project.Load builds areas and rooms from .st3 files written by TestFiles, and how
 * area triggers that lead to a dungeon are linked. Game.areas is cleared before each load so the
 * asserts count only what the file holds.
 */
using System.IO;
using System.Text;
using ST3;
using Xunit;

namespace ST3.Tests
{
    public class ProjectLoadTests
    {
        [Fact]
        public void LoadBuildsTheAreasAndRoomsTheFileNames()
        {
            string name = "project_load_test";
            // Going by the asserts, code 2 makes a wall, 100 an enemy and 36 water: three walls
            // and one enemy in First, one water cell in Second.
            TestFiles.WriteDungeon(name, TestFiles.AreaXml("Cave", "Dungeon", "First", "Second",
                TestFiles.RoomXml("First", 0, 1, "2, 2, 2", "0, 100, 0")
                + TestFiles.RoomXml("Second", 1, -1, "2, 36, 2", "0, 0, 0")));

            Game.areas.Clear();
            Assert.True(Project.Load(name + ".st3", true));

            Area area = Assert.Single(Game.areas);
            Assert.Equal("Cave", area.areaName);
            Assert.Equal(2, area.rooms.Count);
            // The ending room's name "Second" is resolved to its index, 1.
            Assert.Equal(1, area.EndingRoomIndex);
            Assert.Equal(3, area.rooms[0].dungeonObjects.wallList.Count);
            Assert.Single(area.rooms[0].dungeonEnemies.enemyList);
            Assert.Single(area.rooms[1].dungeonObjects.waterList);
        }

        [Fact]
        public void ADungeonThatThreeDoorsLeadToLinksTheFirstTwo()
        {
            // Three triggers named Door1 to Door3, each leading to the area Cave with an empty
            // destination trigger.
            StringBuilder doors = new StringBuilder("<AreaTriggers>");
            for (int door = 1; door <= 3; door++)
                doors.Append("<AreaTrigger><TileLocation value=\"" + door + "\"/><TriggerName value=\"Door" + door
                    + "\"/><DestinationAreaName value=\"Cave\"/><DestinationTrigger value=\"\"/></AreaTrigger>");
            string room = TestFiles.RoomXml("Shore", -1, -1, "2, 2, 2", "0, 0, 0").Replace("<Triggers/>", doors + "</AreaTriggers><Triggers/>");
            TestFiles.WriteDungeon("three_doors", TestFiles.AreaXml("Island", "Dungeon", "Shore", "Shore", room)
                + TestFiles.AreaXml("Cave", "Dungeon", "", "", ""));

            Game.areas.Clear();
            Assert.True(Project.Load("three_doors.st3", true));

            // Cave, the second area, gets area triggers for the first two doors, in their order.
            Assert.Equal("Door1", Game.areas[1].dungeonAreaTriggers[0].triggerName);
            Assert.Equal("Door2", Game.areas[1].dungeonAreaTriggers[1].triggerName);
        }
    }
}
