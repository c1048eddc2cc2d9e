/*
 * Fills the object palette with one entry per object. Each entry is built from a screen point, a
 * TextureValue and a SpriteValue, and goes into the list for its kind: walls, ground, water,
 * stairs or one of seven special tile kinds. The points form a grid. Columns are 38 pixels apart
 * from x = 4, and rows are 44 pixels apart, counted down from objectsOpenGL.Height starting 36
 * below it. The control should therefore have its final height before CreateObjectsPanel runs. The
 * method only appends, so the lists must already exist, and a second call adds every entry again.
 */
using System.Windows.Forms;
using System.IO.Compression;
using ST3;
using Tao.Platform.Windows.Controls;
using Tao.OpenGl;

namespace ST3LE
{
    public partial class SpritesForm : Form
    {
        /// <summary>
        /// Adds 119 entries in all: 48 to wallList, 32 to groundList, 27 to waterList, 3 to
        /// stairsList, 3 to sinkingTimedTileList, and one each to tileList, triggerStepList,
        /// lightSwitchList, sinkingTileList, earthquakeTileList and crackedTileList. Checked cell
        /// by cell, no two entries share the same grid point, and every entry is a freshly built
        /// object.
        /// </summary>
        private void CreateObjectsPanel()
        {
            // Column k (from 0) sits at x = 4 + 38k, so the tenth column is 4 + 342 = 346. Row r
            // (from 0, the numbering the comments below use) sits at y = Height - (36 + 44r), so
            // row 13 is Height - 608. With Height 640, that is y = 32. Each PointF is computed
            // once here, so the stored points do not move if the control is resized later.
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(4.0F, objectsOpenGL.Height - 36.0F), TextureValue.wall_empty, SpriteValue.wall_empty, false));
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(42.0F, objectsOpenGL.Height - 36.0F), TextureValue.wall_up, SpriteValue.wall_up, false));
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(80.0F, objectsOpenGL.Height - 36.0F), TextureValue.wall_left, SpriteValue.wall_left, false));
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(118.0F, objectsOpenGL.Height - 36.0F), TextureValue.wall_right, SpriteValue.wall_right, false));
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(156.0F, objectsOpenGL.Height - 36.0F), TextureValue.wall_upper_left, SpriteValue.wall_upper_left, false));
            // The order in the list does not follow the order on screen. wall_upper_right comes
            // before wall_lower_left_corner, yet it sits one column further right (232 against 194).
            // Code that finds an entry by its position in the list must not assume it is the column.
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(232.0F, objectsOpenGL.Height - 36.0F), TextureValue.wall_upper_right, SpriteValue.wall_upper_right, false));
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(194.0F, objectsOpenGL.Height - 36.0F), TextureValue.wall_lower_left_corner, SpriteValue.wall_lower_left_corner, false));
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(270.0F, objectsOpenGL.Height - 36.0F), TextureValue.wall_lower_right_corner, SpriteValue.wall_lower_right_corner, false));
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(308.0F, objectsOpenGL.Height - 36.0F), TextureValue.wall_lower_left_full, SpriteValue.wall_lower_left_full, false));
            // Each wall here takes the texture of its own name, as LoadRoom builds it. Only the
            // exploding walls in row 7 pair their sprite with a texture of another name.
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(346.0F, objectsOpenGL.Height - 36.0F), TextureValue.wall_lower_right_full, SpriteValue.wall_lower_right_full, false));
            // Second wall row, also ten cells wide. The two tunnel_bricks pieces at 308 and 346 go
            // into wallList. The tunnel entrance and exit pieces at offset 300 go into groundList
            // instead.
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(4.0F, objectsOpenGL.Height - 80.0F), TextureValue.wall_down_full, SpriteValue.wall_down_full, false));
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(42.0F, objectsOpenGL.Height - 80.0F), TextureValue.wall_full, SpriteValue.wall_full, false));
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(80.0F, objectsOpenGL.Height - 80.0F), TextureValue.wall_broken_top_left, SpriteValue.wall_broken_top_left, false));
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(118.0F, objectsOpenGL.Height - 80.0F), TextureValue.wall_broken_top_right, SpriteValue.wall_broken_top_right, false));
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(156.0F, objectsOpenGL.Height - 80.0F), TextureValue.wall_broken_bottom_left, SpriteValue.wall_broken_bottom_left, false));
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(194.0F, objectsOpenGL.Height - 80.0F), TextureValue.wall_broken_bottom_right, SpriteValue.wall_broken_bottom_right, false));
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(232.0F, objectsOpenGL.Height - 80.0F), TextureValue.wall_up_and_down, SpriteValue.wall_up_and_down, false));
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(270.0F, objectsOpenGL.Height - 80.0F), TextureValue.wall_left_and_right, SpriteValue.wall_left_and_right, false));
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(308.0F, objectsOpenGL.Height - 80.0F), TextureValue.tunnel_bricks_light, SpriteValue.tunnel_bricks_light, false));
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(346.0F, objectsOpenGL.Height - 80.0F), TextureValue.tunnel_bricks_dark, SpriteValue.tunnel_bricks_dark, false));

            // Ground entries take no flag argument. Most of them name their texture with a
            // TextureValue member that walls also use. For example, wall_up here is also used by a
            // wall, the trigger step, an exploding wall and water_shadow. A texture value alone
            // therefore does not tell which kind an entry is. The list it sits in and its sprite
            // value do.
            objectsTabAllObjects.groundList.Add(new Ground(new PointF(4.0F, objectsOpenGL.Height - 124.0F), TextureValue.wall_empty, SpriteValue.ground_normal));
            objectsTabAllObjects.groundList.Add(new Ground(new PointF(42.0F, objectsOpenGL.Height - 124.0F), TextureValue.wall_up, SpriteValue.ground_black_up));
            objectsTabAllObjects.groundList.Add(new Ground(new PointF(80.0F, objectsOpenGL.Height - 124.0F), TextureValue.wall_left, SpriteValue.ground_black_down));
            objectsTabAllObjects.groundList.Add(new Ground(new PointF(118.0F, objectsOpenGL.Height - 124.0F), TextureValue.wall_right, SpriteValue.ground_black_left));
            objectsTabAllObjects.groundList.Add(new Ground(new PointF(156.0F, objectsOpenGL.Height - 124.0F), TextureValue.wall_upper_left, SpriteValue.ground_black_right));
            objectsTabAllObjects.groundList.Add(new Ground(new PointF(194.0F, objectsOpenGL.Height - 124.0F), TextureValue.wall_upper_right, SpriteValue.ground_black_lower_left));
            objectsTabAllObjects.groundList.Add(new Ground(new PointF(232.0F, objectsOpenGL.Height - 124.0F), TextureValue.wall_lower_left_corner, SpriteValue.ground_black_lower_right));
            // This row stops after eight cells, at 270. ground_black takes wall_lower_right_full,
            // while wall_lower_right_corner and wall_lower_left_full turn up one row down on the
            // two passage grounds.
            objectsTabAllObjects.groundList.Add(new Ground(new PointF(270.0F, objectsOpenGL.Height - 124.0F), TextureValue.wall_lower_right_full, SpriteValue.ground_black));

            // Second ground row, seven cells from 4 to 232. None of its textures repeats one
            // already used in groundList, and that holds across the whole list.
            objectsTabAllObjects.groundList.Add(new Ground(new PointF(4.0F, objectsOpenGL.Height - 168.0F), TextureValue.wall_down_full, SpriteValue.ground_brown));
            objectsTabAllObjects.groundList.Add(new Ground(new PointF(42.0F, objectsOpenGL.Height - 168.0F), TextureValue.wall_up_and_down, SpriteValue.ground_brown_up));
            objectsTabAllObjects.groundList.Add(new Ground(new PointF(80.0F, objectsOpenGL.Height - 168.0F), TextureValue.wall_left_and_right, SpriteValue.ground_brown_down));
            objectsTabAllObjects.groundList.Add(new Ground(new PointF(118.0F, objectsOpenGL.Height - 168.0F), TextureValue.wall_full, SpriteValue.ground_brown_left));
            objectsTabAllObjects.groundList.Add(new Ground(new PointF(156.0F, objectsOpenGL.Height - 168.0F), TextureValue.wall_broken_top_left, SpriteValue.ground_brown_right));
            objectsTabAllObjects.groundList.Add(new Ground(new PointF(194.0F, objectsOpenGL.Height - 168.0F), TextureValue.wall_lower_right_corner, SpriteValue.ground_passage_left));
            objectsTabAllObjects.groundList.Add(new Ground(new PointF(232.0F, objectsOpenGL.Height - 168.0F), TextureValue.wall_lower_left_full, SpriteValue.ground_passage_right));


            // Water row at offset 212, eight cells. Its first entry uses wall_empty, the same
            // texture as the first wall, ground_normal, tile_normal and earthquake_tile. The seven
            // broken-tile pieces after it take the texture of their own name.
            objectsTabAllObjects.waterList.Add(new Water(new PointF(4.0F, objectsOpenGL.Height - 212.0F), TextureValue.wall_empty, SpriteValue.water_normal));
            objectsTabAllObjects.waterList.Add(new Water(new PointF(42.0F, objectsOpenGL.Height - 212.0F), TextureValue.broken_tile_water_upper_left, SpriteValue.broken_tile_water_upper_left));
            objectsTabAllObjects.waterList.Add(new Water(new PointF(80.0F, objectsOpenGL.Height - 212.0F), TextureValue.broken_tile_water_top, SpriteValue.broken_tile_water_top));
            objectsTabAllObjects.waterList.Add(new Water(new PointF(118.0F, objectsOpenGL.Height - 212.0F), TextureValue.broken_tile_water_upper_right, SpriteValue.broken_tile_water_upper_right));
            objectsTabAllObjects.waterList.Add(new Water(new PointF(156.0F, objectsOpenGL.Height - 212.0F), TextureValue.broken_tile_water_left, SpriteValue.broken_tile_water_left));
            objectsTabAllObjects.waterList.Add(new Water(new PointF(194.0F, objectsOpenGL.Height - 212.0F), TextureValue.broken_tile_water_right, SpriteValue.broken_tile_water_right));
            objectsTabAllObjects.waterList.Add(new Water(new PointF(232.0F, objectsOpenGL.Height - 212.0F), TextureValue.broken_tile_water_lower_left, SpriteValue.broken_tile_water_lower_left));
            objectsTabAllObjects.waterList.Add(new Water(new PointF(270.0F, objectsOpenGL.Height - 212.0F), TextureValue.broken_tile_water_bottom, SpriteValue.broken_tile_water_bottom));


            // This row of nine cells spreads over seven lists, so no single list holds the whole
            // row. After this method, each of the single-entry lists holds only the one entry
            // added in this row.
            objectsTabAllObjects.tileList.Add(new Tile(new PointF(4.0F, objectsOpenGL.Height - 256.0F), TextureValue.wall_empty, SpriteValue.tile_normal));
            // The trigger step uses wall_up and the light switch uses wall_lower_left_corner. Both
            // are texture values that plain walls in the first row also use.
            objectsTabAllObjects.triggerStepList.Add(new TriggerStep(new PointF(42.0F, objectsOpenGL.Height - 256.0F), TextureValue.wall_up, SpriteValue.tile_step));
            objectsTabAllObjects.lightSwitchList.Add(new LightSwitch(new PointF(80.0F, objectsOpenGL.Height - 256.0F), TextureValue.wall_lower_left_corner, SpriteValue.tile_light));
            // This is the plain sinking tile, tile_sinking, so it goes into sinkingTileList, not
            // sinkingTimedTileList.
            objectsTabAllObjects.sinkingTileList.Add(new SinkingTile(new PointF(118.0F, objectsOpenGL.Height - 256.0F), TextureValue.wall_lower_right_corner, SpriteValue.tile_sinking));
            // The three timed sinking tiles share the wall_lower_left_full texture, and only their
            // sprite value differs (tile_sinking_timed_1, _2, _3). Changing the texture on one of
            // them breaks that shared value.
            objectsTabAllObjects.sinkingTimedTileList.Add(new SinkingTimedTile(new PointF(156.0F, objectsOpenGL.Height - 256.0F), TextureValue.wall_lower_left_full, SpriteValue.tile_sinking_timed_1));
            objectsTabAllObjects.sinkingTimedTileList.Add(new SinkingTimedTile(new PointF(194.0F, objectsOpenGL.Height - 256.0F), TextureValue.wall_lower_left_full, SpriteValue.tile_sinking_timed_2));
            objectsTabAllObjects.sinkingTimedTileList.Add(new SinkingTimedTile(new PointF(232.0F, objectsOpenGL.Height - 256.0F), TextureValue.wall_lower_left_full, SpriteValue.tile_sinking_timed_3));
            // The earthquake tile shares the wall_empty texture with tile_normal at x = 4 in this
            // same row. Only the list and the sprite value tell the two apart.
            objectsTabAllObjects.earthquakeTileList.Add(new EarthquakeTile(new PointF(270.0F, objectsOpenGL.Height - 256.0F), TextureValue.wall_empty, SpriteValue.earthquake_tile));
            // The cracked tile at 308 is the last cell of this row, so the column at 346 stays
            // empty here.
            objectsTabAllObjects.crackedTileList.Add(new CrackedTile(new PointF(308.0F, objectsOpenGL.Height - 256.0F), TextureValue.wall_full, SpriteValue.tile_cracked));

            // The row at offset 300 mixes kinds: walls at 4, 42 and 232, and grounds from 80 to
            // 194. Unlike the earlier ground rows, these four grounds take the texture of their
            // own name.
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(4.0F, objectsOpenGL.Height - 300.0F), TextureValue.wall_spike, SpriteValue.wall_spike, false));
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(42.0F, objectsOpenGL.Height - 300.0F), TextureValue.wall_full_different, SpriteValue.wall_full_different, false));
            objectsTabAllObjects.groundList.Add(new Ground(new PointF(80.0F, objectsOpenGL.Height - 300.0F), TextureValue.tunnel_entrance_left, SpriteValue.tunnel_entrance_left));
            objectsTabAllObjects.groundList.Add(new Ground(new PointF(118.0F, objectsOpenGL.Height - 300.0F), TextureValue.tunnel_entrance_right, SpriteValue.tunnel_entrance_right));
            objectsTabAllObjects.groundList.Add(new Ground(new PointF(156.0F, objectsOpenGL.Height - 300.0F), TextureValue.tunnel_exit_left, SpriteValue.tunnel_exit_left));
            objectsTabAllObjects.groundList.Add(new Ground(new PointF(194.0F, objectsOpenGL.Height - 300.0F), TextureValue.tunnel_exit_right, SpriteValue.tunnel_exit_right));
            // The wall_beams_horizontal texture is used again at offset 432 by
            // ground_blue_pipes_lower_right_corner, which sits in groundList.
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(232.0F, objectsOpenGL.Height - 300.0F), TextureValue.wall_beams_horizontal, SpriteValue.wall_beams_horizontal, false));

            // The exploding walls in this row pass true as the last argument, as LoadRoom builds
            // them, whereas every other wall passes false. The first one pairs the wall_up texture
            // with the wall_exploding_top sprite.
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(4.0F, objectsOpenGL.Height - 344.0F), TextureValue.wall_up, SpriteValue.wall_exploding_top, true));
            // Within wallList, the textures wall_up, wall_left, wall_right and wall_full each
            // appear twice. One entry passes false with the plain sprite, and the other passes
            // true with the exploding sprite. A wall's texture alone therefore does not tell plain
            // from exploding; the sprite and the flag do.
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(42.0F, objectsOpenGL.Height - 344.0F), TextureValue.wall_left, SpriteValue.wall_exploding_left, true));
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(80.0F, objectsOpenGL.Height - 344.0F), TextureValue.wall_right, SpriteValue.wall_exploding_right, true));
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(118.0F, objectsOpenGL.Height - 344.0F), TextureValue.wall_full, SpriteValue.wall_exploding_full, true));
            // The stairs pieces sit in the same row as the exploding walls but go into stairsList.
            // They pair the stairs sprites with the corner textures that LoadRoom gives them.
            objectsTabAllObjects.stairsList.Add(new Stairs(new PointF(156.0F, objectsOpenGL.Height - 344.0F), TextureValue.wall_lower_left_corner, SpriteValue.stairs_down));
            // Stairs take no flag argument. wall_lower_right_corner, used here, is also the
            // texture of ground_passage_left, the plain sinking tile and water_bone, each in a
            // different list.
            objectsTabAllObjects.stairsList.Add(new Stairs(new PointF(194.0F, objectsOpenGL.Height - 344.0F), TextureValue.wall_lower_right_corner, SpriteValue.stairs_up_left));
            objectsTabAllObjects.stairsList.Add(new Stairs(new PointF(232.0F, objectsOpenGL.Height - 344.0F), TextureValue.wall_lower_left_full, SpriteValue.stairs_up_right));
            // The breakable wall passes true, like the exploding walls before it. It comes after
            // the stairs in both the list and the column order.
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(270.0F, objectsOpenGL.Height - 344.0F), TextureValue.wall_breakable, SpriteValue.wall_breakable, true));

            // The row at offset 388 holds six cells, from 4 to 194: three grounds, then three
            // walls. ground_walkway takes wall_upper_right_corner, the same texture as the wall at
            // 194 in this row.
            objectsTabAllObjects.groundList.Add(new Ground(new PointF(4.0F, objectsOpenGL.Height - 388.0F), TextureValue.wall_upper_right_corner, SpriteValue.ground_walkway));
            objectsTabAllObjects.groundList.Add(new Ground(new PointF(42.0F, objectsOpenGL.Height - 388.0F), TextureValue.wall_broken_top_right, SpriteValue.ground_blue_pipes_vertical));
            objectsTabAllObjects.groundList.Add(new Ground(new PointF(80.0F, objectsOpenGL.Height - 388.0F), TextureValue.wall_broken_bottom_left, SpriteValue.ground_blue_pipes_horiztonal));
            // The three walls in this row pass false like every plain wall. Here their texture
            // matches their own name, unlike the grounds before them.
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(118.0F, objectsOpenGL.Height - 388.0F), TextureValue.wall_beams_vertical, SpriteValue.wall_beams_vertical, false));
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(156.0F, objectsOpenGL.Height - 388.0F), TextureValue.wall_upper_left_corner, SpriteValue.wall_upper_left_corner, false));
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(194.0F, objectsOpenGL.Height - 388.0F), TextureValue.wall_upper_right_corner, SpriteValue.wall_upper_right_corner, false));
            // The row at offset 432 is ten grounds, filling every column. They are eight blue pipe
            // corner pieces, then the two ladder pieces at 308 and 346.
            objectsTabAllObjects.groundList.Add(new Ground(new PointF(4.0F, objectsOpenGL.Height - 432.0F), TextureValue.wall_broken_bottom_right, SpriteValue.ground_blue_pipes_up_corner));
            objectsTabAllObjects.groundList.Add(new Ground(new PointF(42.0F, objectsOpenGL.Height - 432.0F), TextureValue.wall_broken_left, SpriteValue.ground_blue_pipes_down_corner));
            objectsTabAllObjects.groundList.Add(new Ground(new PointF(80.0F, objectsOpenGL.Height - 432.0F), TextureValue.wall_broken_right, SpriteValue.ground_blue_pipes_left_corner));
            objectsTabAllObjects.groundList.Add(new Ground(new PointF(118.0F, objectsOpenGL.Height - 432.0F), TextureValue.wall_broken_down_full_left, SpriteValue.ground_blue_pipes_right_corner));
            objectsTabAllObjects.groundList.Add(new Ground(new PointF(156.0F, objectsOpenGL.Height - 432.0F), TextureValue.wall_broken_down_full_right, SpriteValue.ground_blue_pipes_upper_left_corner));
            // This ground reuses wall_breakable, the texture of the breakable wall at offset 344.
            // That wall passes true and sits in wallList, so the two differ in list, sprite and
            // flag.
            objectsTabAllObjects.groundList.Add(new Ground(new PointF(194.0F, objectsOpenGL.Height - 432.0F), TextureValue.wall_breakable, SpriteValue.ground_blue_pipes_upper_right_corner));
            objectsTabAllObjects.groundList.Add(new Ground(new PointF(232.0F, objectsOpenGL.Height - 432.0F), TextureValue.wall_full_different, SpriteValue.ground_blue_pipes_lower_left_corner));
            objectsTabAllObjects.groundList.Add(new Ground(new PointF(270.0F, objectsOpenGL.Height - 432.0F), TextureValue.wall_beams_horizontal, SpriteValue.ground_blue_pipes_lower_right_corner));
            objectsTabAllObjects.groundList.Add(new Ground(new PointF(308.0F, objectsOpenGL.Height - 432.0F), TextureValue.wall_beams_vertical, SpriteValue.ground_ladder_top));
            // ground_ladder_bottom takes wall_upper_left_corner, the same texture as the wall at
            // 156 in the row at offset 388.
            objectsTabAllObjects.groundList.Add(new Ground(new PointF(346.0F, objectsOpenGL.Height - 432.0F), TextureValue.wall_upper_left_corner, SpriteValue.ground_ladder_bottom));

            // Row 10 holds the ten green pipe walls. Each takes the texture of its own name, as
            // LoadRoom builds them.
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(4.0F, objectsOpenGL.Height - 476.0F), TextureValue.wall_green_pipes_vertical, SpriteValue.wall_green_pipes_vertical, false));
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(42.0F, objectsOpenGL.Height - 476.0F), TextureValue.wall_green_pipes_horizontal, SpriteValue.wall_green_pipes_horizontal, false));
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(80.0F, objectsOpenGL.Height - 476.0F), TextureValue.wall_green_pipes_up_corner, SpriteValue.wall_green_pipes_up_corner, false));
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(118.0F, objectsOpenGL.Height - 476.0F), TextureValue.wall_green_pipes_down_corner, SpriteValue.wall_green_pipes_down_corner, false));
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(156.0F, objectsOpenGL.Height - 476.0F), TextureValue.wall_green_pipes_left_corner, SpriteValue.wall_green_pipes_left_corner, false));
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(194.0F, objectsOpenGL.Height - 476.0F), TextureValue.wall_green_pipes_right_corner, SpriteValue.wall_green_pipes_right_corner, false));
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(232.0F, objectsOpenGL.Height - 476.0F), TextureValue.wall_green_pipes_upper_left_corner, SpriteValue.wall_green_pipes_upper_left_corner, false));
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(270.0F, objectsOpenGL.Height - 476.0F), TextureValue.wall_green_pipes_upper_right_corner, SpriteValue.wall_green_pipes_upper_right_corner, false));
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(308.0F, objectsOpenGL.Height - 476.0F), TextureValue.wall_green_pipes_lower_left_corner, SpriteValue.wall_green_pipes_lower_left_corner, false));
            // The lower-right corner fills the tenth column at 346. This closes the only row built
            // entirely from walls whose texture and sprite names all match.
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(346.0F, objectsOpenGL.Height - 476.0F), TextureValue.wall_green_pipes_lower_right_corner, SpriteValue.wall_green_pipes_lower_right_corner, false));
            // Row 11 holds the panel walls after row 10 filled all 10 columns.
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(4.0F, objectsOpenGL.Height - 520.0F), TextureValue.wall_panel_numbers, SpriteValue.wall_panel_numbers, false));
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(42.0F, objectsOpenGL.Height - 520.0F), TextureValue.wall_panel_left, SpriteValue.wall_panel_left, false));
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(80.0F, objectsOpenGL.Height - 520.0F), TextureValue.wall_panel_right, SpriteValue.wall_panel_right, false));
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(118.0F, objectsOpenGL.Height - 520.0F), TextureValue.wall_panel_lower_left, SpriteValue.wall_panel_lower_left, false));
            // The fifth panel wall sits at 156. The three panel pieces that remain follow, in an
            // order that differs from their columns.
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(156.0F, objectsOpenGL.Height - 520.0F), TextureValue.wall_panel_lower_right, SpriteValue.wall_panel_lower_right, false));
            // As with wall_upper_right earlier, the list order here differs from the screen order.
            // wall_panel_shadow sits at 232 while wall_panel_window, which is added after it, sits
            // at 194. The cell at 270 stays empty.
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(232.0F, objectsOpenGL.Height - 520.0F), TextureValue.wall_panel_shadow, SpriteValue.wall_panel_shadow, false));
            objectsTabAllObjects.wallList.Add(new Wall(new PointF(194.0F, objectsOpenGL.Height - 520.0F), TextureValue.wall_panel_window, SpriteValue.wall_panel_window, false));

            // Rows 12 and 13 hold the rest of the water codes: the shadow, pit, skull and bone
            // water, then the broken-tile water pieces that row 4 does not show. LoadRoom builds
            // all of them as Water.
            objectsTabAllObjects.waterList.Add(new Water(new PointF(4.0F, objectsOpenGL.Height - 564.0F), TextureValue.wall_up, SpriteValue.water_shadow));
            objectsTabAllObjects.waterList.Add(new Water(new PointF(42.0F, objectsOpenGL.Height - 564.0F), TextureValue.wall_left, SpriteValue.water_pit));
            objectsTabAllObjects.waterList.Add(new Water(new PointF(80.0F, objectsOpenGL.Height - 564.0F), TextureValue.wall_right, SpriteValue.water_pit_grass));
            objectsTabAllObjects.waterList.Add(new Water(new PointF(118.0F, objectsOpenGL.Height - 564.0F), TextureValue.wall_upper_left, SpriteValue.water_skull_left));
            objectsTabAllObjects.waterList.Add(new Water(new PointF(156.0F, objectsOpenGL.Height - 564.0F), TextureValue.wall_upper_right, SpriteValue.water_skull_middle));
            objectsTabAllObjects.waterList.Add(new Water(new PointF(194.0F, objectsOpenGL.Height - 564.0F), TextureValue.wall_lower_left_corner, SpriteValue.water_skull_right));
            objectsTabAllObjects.waterList.Add(new Water(new PointF(232.0F, objectsOpenGL.Height - 564.0F), TextureValue.wall_lower_right_corner, SpriteValue.water_bone));
            // From 270 on, the water entries again take the texture of their own name, as the
            // broken-tile pieces in row 4 do. Row 12 fills all ten columns.
            objectsTabAllObjects.waterList.Add(new Water(new PointF(270.0F, objectsOpenGL.Height - 564.0F), TextureValue.broken_tile_water_lower_right, SpriteValue.broken_tile_water_lower_right));
            objectsTabAllObjects.waterList.Add(new Water(new PointF(308.0F, objectsOpenGL.Height - 564.0F), TextureValue.broken_tile_water_vertical, SpriteValue.broken_tile_water_vertical));
            objectsTabAllObjects.waterList.Add(new Water(new PointF(346.0F, objectsOpenGL.Height - 564.0F), TextureValue.broken_tile_water_horizontal, SpriteValue.broken_tile_water_horizontal));

            // Last row, at offset 608. If objectsOpenGL.Height is below 608, every y value in this
            // row comes out negative. For example, Height 600 gives y = -8.
            objectsTabAllObjects.waterList.Add(new Water(new PointF(4.0F, objectsOpenGL.Height - 608.0F), TextureValue.broken_tile_water_corners_up, SpriteValue.broken_tile_water_corners_up));
            objectsTabAllObjects.waterList.Add(new Water(new PointF(42.0F, objectsOpenGL.Height - 608.0F), TextureValue.broken_tile_water_corners_down, SpriteValue.broken_tile_water_corners_down));
            objectsTabAllObjects.waterList.Add(new Water(new PointF(80.0F, objectsOpenGL.Height - 608.0F), TextureValue.broken_tile_water_corners_left, SpriteValue.broken_tile_water_corners_left));
            objectsTabAllObjects.waterList.Add(new Water(new PointF(118.0F, objectsOpenGL.Height - 608.0F), TextureValue.broken_tile_water_corners_right, SpriteValue.broken_tile_water_corners_right));
            objectsTabAllObjects.waterList.Add(new Water(new PointF(156.0F, objectsOpenGL.Height - 608.0F), TextureValue.broken_tile_water_3_corners_upper_left, SpriteValue.broken_tile_water_3_corners_upper_left));
            objectsTabAllObjects.waterList.Add(new Water(new PointF(194.0F, objectsOpenGL.Height - 608.0F), TextureValue.broken_tile_water_3_corners_upper_right, SpriteValue.broken_tile_water_3_corners_upper_right));
            objectsTabAllObjects.waterList.Add(new Water(new PointF(232.0F, objectsOpenGL.Height - 608.0F), TextureValue.broken_tile_water_3_corners_lower_left, SpriteValue.broken_tile_water_3_corners_lower_left));
            objectsTabAllObjects.waterList.Add(new Water(new PointF(270.0F, objectsOpenGL.Height - 608.0F), TextureValue.broken_tile_water_3_corners_lower_right, SpriteValue.broken_tile_water_3_corners_lower_right));
            // The four-corner piece at 308 is the last entry added. Column 346 in this row stays
            // empty, and nothing after it sorts, checks or clears the lists.
            objectsTabAllObjects.waterList.Add(new Water(new PointF(308.0F, objectsOpenGL.Height - 608.0F), TextureValue.broken_tile_water_4_corners, SpriteValue.broken_tile_water_4_corners));
        }
    }
}
