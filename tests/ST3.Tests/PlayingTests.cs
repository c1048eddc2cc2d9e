/*
 * Checks play in the example dungeon that TestFiles.LoadExample loads: start arguments, a door
 * opened by enemy triggers, picking up a heart and the example cutscene, plus two checks that need
 * no dungeon. The dungeon tests set Game.startingRoom from the first area's StartingRoomIndex
 * before Main.LoadLevel. With -1 they work on room 0; with 1 the player starts in the room named
 * Hall.
 */
using System.Linq;
using ST3;
using Xunit;

namespace ST3.Tests
{
    public class PlayingTests
    {
        Room RoomAt(int index)
        {
            // Reads from the current area, so it depends on Game.currentArea, which LoadExample
            // sets to 0.
            return Game.areas[Game.currentArea].rooms[index];
        }

        [Fact]
        public void StartArgumentsStartInTheGivenRoomWhichThenLeadsOnlyToItself()
        {
            // As the editor's Play Room starts the game: example 0 1.
            TestFiles.LoadExample();
            Game.startingRoom = Game.areas[0].StartingRoomIndex;
            Main.LoadLevel(1);

            Assert.Equal(GameState.Dungeon, Game.gameState);
            Assert.Equal("Hall", RoomAt(Game.currentRoom).roomName);
            Room.AdjacentRooms adjacent = RoomAt(1).adjacentRooms;
            // The order is up, down, left, right; each 1 means that leaving room 1 in any
            // direction leads back to it.
            Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { adjacent.up, adjacent.down, adjacent.left, adjacent.right });
            Assert.Equal(1, Game.lastCheckpoint);
        }

        [Fact]
        public void TheFirstRoomsDoorOpensOnceBothItsEnemiesAreDead()
        {
            TestFiles.LoadExample();
            Game.startingRoom = Game.areas[0].StartingRoomIndex;
            Main.LoadLevel(-1);
            Door door = RoomAt(0).dungeonObjects.doorList.Single();
            Enemy[] enemies = RoomAt(0).dungeonEnemies.enemyList.ToArray();
            Assert.Equal(2, enemies.Length);

            // A hit equal to the enemy's Health kills it, and the trigger is run by hand after
            // each kill; with one of the two enemies dead, the door must stay shut.
            enemies[0].Hit(enemies[0].Health, Direction.Up, Game.mike);
            TriggerActions.enemyTriggerAction(enemies[0]);
            Assert.False(door.isOpening);
            enemies[1].Hit(enemies[1].Health, Direction.Up, Game.mike);
            TriggerActions.enemyTriggerAction(enemies[1]);

            Assert.True(door.isOpening);
        }

        [Fact]
        public void MikePicksUpTheHeartHeWalksOnto()
        {
            TestFiles.LoadExample();
            Game.startingRoom = Game.areas[0].StartingRoomIndex;
            Main.LoadLevel(-1);
            // Five total hearts let the pickup be checked as health reaching 5.
            InventoryManager.TotalHearts = 5;
            Item heart = RoomAt(0).items.itemList.Single();

            Game.mike.Location.Set(heart.Location.X, heart.Location.Y);
            // The box has to follow the new Location before the collision check reads it.
            Game.mike.updateBoundingBox();
            Game.mike.checkForItemCollisions();

            Assert.True(heart.retrieved);
            Assert.Equal(5f, InventoryManager.Health);
        }

        [Fact]
        public void TheExampleCutsceneShowsItsDialogueAndEndsWhenTheWindowCloses()
        {
            TestFiles.LoadExample();
            Cutscene cutscene = Game.cutscenes.Single();

            cutscene.start();
            Assert.True(Game.chatWindow.chatWindowActive);
            Assert.Equal("Mike! The tunnel ahead", Game.chatWindow.currentDialog[0].line[0]);
            // Two steps through the example's dialogue close the chat window.
            Game.chatWindow.nextDialog();
            Game.chatWindow.nextDialog();
            Assert.False(Game.chatWindow.chatWindowActive);
            // After one 10 ms update with the window closed, the cutscene is finished and the fade
            // time is back at 0.
            Game.elapsedTimeMilliseconds = 10;
            cutscene.update();

            Assert.True(cutscene.isFinished());
            Assert.Equal(0f, Game.fadeTime);
        }

        [Fact]
        public void ABoxThatSpansAnotherIntersectsIt()
        {
            Sprite.BoundingBox wide = new Sprite.BoundingBox(), small = new Sprite.BoundingBox();
            // wide keeps its default min and ends at (63, 31), so it contains small, from (16, 8)
            // to (31, 23); containment has to count as an intersection from either side.
            wide.max.Set(63, 31);
            small.min.Set(16, 8);
            small.max.Set(31, 23);

            Assert.True(wide.Intersects(small));
            Assert.True(small.Intersects(wide));
        }

        [Fact]
        public void ACutsceneWhoseSceneHasNoFramesPlaysToItsEnd()
        {
            TestFiles.StartGame();
            Cutscene cutscene = new Cutscene();
            cutscene.scenes.Add(new Scene { SceneLength = 100 });

            cutscene.start();
            // Two 60 ms updates make 120 ms, more than the scene's 100 ms length, so even a scene
            // with no frames ends.
            Game.elapsedTimeMilliseconds = 60;
            cutscene.update();
            cutscene.update();

            Assert.True(cutscene.isFinished());
        }
    }
}
