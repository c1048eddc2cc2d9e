/*
 * Names small integer indices for images of terrain, effects, items, weapons, enemies and people.
 * Numbering restarts at or near 0 for each group, so unrelated members share values, and a
 * TextureValue alone does not say which group it belongs to; that has to come from context. Most
 * names repeat a SpriteValue member, and in many groups the SpriteValue code equals this value
 * plus a fixed offset. Enemy and townsfolk values are shared or regrouped instead.
 */
namespace ST3
{
    /// <summary>
    /// Because values repeat, == compares only numbers, so wall_empty == ground_normal is true.
    /// ToString or Enum.GetName on a shared value may return any of its names. A switch cannot list
    /// two members with the same value as separate case labels. Enum.Parse by name still returns
    /// the intended number.
    /// </summary>
    public enum TextureValue
    {
        /// <summary>
        /// none is -1 so that it can never equal 0, which is a real first index in most groups.
        /// </summary>
        none = -1,
        wall_empty = 0,
        wall_up = 1,
        wall_left = 2,
        wall_right = 3,
        wall_upper_left = 4,
        wall_upper_right = 5,
        wall_lower_left_corner = 6,
        wall_lower_right_corner = 7,
        wall_lower_left_full = 8,
        wall_lower_right_full = 9,
        wall_down_full = 10,        
        wall_up_and_down = 11,
        wall_left_and_right = 12,
        wall_full = 13,        
        wall_broken_top_left = 14,
        wall_broken_top_right = 15,
        wall_broken_bottom_left = 16,
        wall_broken_bottom_right = 17,
        wall_broken_left = 18,        
        wall_broken_right = 19,        
        wall_broken_down_full_left = 20,
        wall_broken_down_full_right = 21,
        wall_breakable = 22,
        wall_full_different = 23,
        wall_beams_horizontal = 24,
        wall_beams_vertical = 25,
        wall_upper_left_corner = 26,
        wall_upper_right_corner = 27,

        /// <summary>
        /// This run reuses 15 to 31. As a result, wall_green_pipes_vertical equals
        /// wall_broken_top_right, and wall_panel_left equals wall_upper_left_corner.
        /// </summary>
        wall_green_pipes_vertical = 15,
        wall_green_pipes_horizontal = 16,
        wall_green_pipes_up_corner = 17,
        wall_green_pipes_down_corner = 18,
        wall_green_pipes_left_corner = 19,
        wall_green_pipes_right_corner = 20,
        wall_green_pipes_upper_left_corner = 21,
        wall_green_pipes_upper_right_corner = 22,
        wall_green_pipes_lower_left_corner = 23,
        wall_green_pipes_lower_right_corner = 24,
        wall_panel_numbers = 25,
        wall_panel_left = 26,
        wall_panel_right = 27,
        wall_panel_lower_left = 28,
        wall_panel_lower_right = 29,
        wall_panel_shadow = 30,
        wall_panel_window = 31,

        /// <summary>
        /// The passages take 7 and 8, ahead of ground_black at 9, whereas SpriteValue numbers them
        /// last.
        /// </summary>
        ground_normal = 0,
        ground_black_up = 1,
        ground_black_down = 2,
        ground_black_left = 3,
        ground_black_right = 4,
        ground_black_lower_left = 5,
        ground_black_lower_right = 6,
        ground_passage_left = 7,
        ground_passage_right = 8,
        ground_black = 9,
        ground_brown = 10,
        ground_brown_up = 11,
        ground_brown_down = 12,
        ground_brown_left = 13,
        ground_brown_right = 14,

        /// <summary>
        /// The blue pipe run reuses 15 to 27, the same numbers as the green pipe run.
        /// </summary>
        ground_blue_pipes_vertical = 15,
        ground_blue_pipes_horiztonal = 16,
        ground_blue_pipes_up_corner = 17,
        ground_blue_pipes_down_corner = 18,
        ground_blue_pipes_left_corner = 19,
        ground_blue_pipes_right_corner = 20,
        ground_blue_pipes_upper_left_corner = 21,
        ground_blue_pipes_upper_right_corner = 22,
        ground_blue_pipes_lower_left_corner = 23,
        ground_blue_pipes_lower_right_corner = 24,
        ground_ladder_top = 25,
        ground_ladder_bottom = 26,
        ground_walkway = 27,

        /// <summary>
        /// This run starts at 13 rather than 0 and ends at 31.
        /// </summary>
        broken_tile_water_top = 13,
        broken_tile_water_bottom = 14,
        broken_tile_water_left = 15,
        broken_tile_water_right = 16,
        broken_tile_water_upper_left = 17,
        broken_tile_water_upper_right = 18,
        broken_tile_water_lower_left = 19,
        broken_tile_water_lower_right = 20,
        broken_tile_water_vertical = 21,
        broken_tile_water_horizontal = 22,
        broken_tile_water_corners_up = 23,
        broken_tile_water_corners_down = 24,
        broken_tile_water_corners_left = 25,
        broken_tile_water_corners_right = 26,
        broken_tile_water_3_corners_upper_left = 27,
        broken_tile_water_3_corners_upper_right = 28,
        broken_tile_water_3_corners_lower_left = 29,
        broken_tile_water_3_corners_lower_right = 30,
        broken_tile_water_4_corners = 31,

        water_normal = 0,
        water_shadow = 1,
        water_pit = 2,
        water_pit_grass = 3,
        water_skull_left = 4,
        water_skull_middle = 5,
        water_skull_right = 6,
        water_bone = 7,

        /// <summary>
        /// tile_switch and its three variants take 2 to 5, which pushes tile_light and the sinking
        /// tiles to 6 to 8. tile_cracked jumps to 13.
        /// </summary>
        tile_normal = 0,
        tile_step = 1,
        tile_switch = 2,
        tile_ground_switch = 3,
        tile_water_switch = 4,
        tile_water_shadow_switch = 5,
        tile_light = 6,
        tile_sinking = 7,
        tile_sinking_timed = 8,
        tile_cracked = 13,
        
        door_bottom = 0,
        door_top_1 = 1,
        door_top_2 = 2,
        door_left_1 = 3,
        door_left_2 = 4,
        door_right_1 = 5,
        door_right_2 = 6,

        /// <summary>
        /// This run starts at 6. exploding_wall_breakable 12 differs from wall_breakable 22.
        /// </summary>
        exploding_wall_empty = 6,
        exploding_wall_up = 7,        
        exploding_wall_left = 8,
        exploding_wall_right = 9,
        exploding_wall_down_full = 10,
        exploding_wall_full = 11,
        exploding_wall_breakable = 12,

        stairs_down = 6,
        stairs_up_left = 7,
        stairs_up_right = 8,         
     
        /// <summary>
        /// tunnel_bricks_dark comes before the entrances here, at 1. wall_spike is numbered in this
        /// run at 6.
        /// </summary>
        tunnel_bricks_light = 0,
        tunnel_bricks_dark = 1,
        tunnel_entrance_left = 2,
        tunnel_entrance_right = 3,
        tunnel_exit_left = 4,
        tunnel_exit_right = 5,
        wall_spike = 6,
        
        /// <summary>
        /// The two explosion effects take 0 and 1, and treasure_chest follows at 2.
        /// </summary>
        treasure_chest = 2,
        explosion_treasure_chest = 0,
        explosion_enemy = 1,

        /// <summary>
        /// This run contains duplicates: tryYourLuckSign equals heart_quad (2) and vitaminX equals
        /// star (3). anklet 5 fills the gap between red_potion and rod_of_sight.
        /// </summary>
        heart_single = 0,
        heart_double = 1,
        heart_quad = 2,
        star = 3,
        red_potion = 4,
        rod_of_sight = 6,
        lantern = 7,
        tryYourLuckSign = 2,
        anklet = 5,
        vitaminX = 3,

        /// <summary>
        /// Weapon and projectile values run from 1 to 19 and do not match WeaponType. yoyo is 1
        /// here but WeaponType.Yoyo is 2, and rayGun is 15 against RayGun 14.
        /// </summary>
        yoyo = 1,
        fireStick = 2,
        bola = 3,
        slingshot = 4, 
        baseballBat = 5,
        shootingStar = 6,
        shootingStarProjectile = 7,
        superNova = 8,
        superNovaProjectile = 9,
        horseHide = 10,
        mirror = 11,
        reflectedProjectile = 12,
        asterisk = 13,
        asteriskProjectile = 14,
        rayGun = 15,
        laserGun = 16,
        psychicShockwave = 17,
        superPsychicShockwave = 18,
        ultraPsychicShockwave = 19,

        /// <summary>
        /// This separate run restarts at 0, so fireStickItem 0 and fireStick 2 are different
        /// members for the same weapon name.
        /// </summary>
        fireStickItem = 0,
        bolaItem = 1,
        slingshotItem = 2,
        baseballBatItem = 3,
        horseHideItem = 4,
        mirrorItem = 5,        
        asteriskItem = 6,
        spikedShoesItem = 7,

        /// <summary>
        /// rayGunItem and laserGunItem restart at 0 instead of continuing after spikedShoesItem 7.
        /// </summary>
        rayGunItem = 0,
        laserGunItem = 1,

        /// <summary>
        /// Enemies share values: jelly, noctoBlue, noctoRed and rattus all equal 1. From 10 to 18
        /// the values step by two, so no enemy here takes 11, 13, 15 or 17.
        /// </summary>
        jelly = 1,
        noctoBlue = 1,
        noctoRed = 1,
        rattus = 1,

        looperOrange = 2,
        octot = 2,
        skull = 2,
        bonehead = 2,
        megatonBlue = 2,
 
        looperGreen = 3,
        spinistar = 3,
        mini = 3,
        heatTile = 3,

        looperPurple = 4,
        ninjaMonkey = 4,
        blade = 4,
        electricity = 4,
        megatonGreen = 4,

        mudOFish = 5,
        spinnerGray = 5,
        spinnerRed = 5,
        gadflyBrown = 5,

        armet = 6,
        gadflyGray = 6,
        stake = 6,
        arrow = 6,
        shooter = 6,
        megatonRed = 6,

        dodo = 7,
        gogglin = 7,
        mobilizedTurret = 7,

        muumuGray = 8,
        bonedog = 8,        
        zodaSpawn = 8,
        fuzz = 8,
        silverBall = 8,
        urchin = 8,

        squido = 9,
        
        muumuBlue = 10,
        biter = 10,
        rockyPurple = 10,
        rockyBrown = 10,

        muumuPink = 12,
        spaceRider = 12,
        madMuddyRed = 12,
        volcanos = 12,

        bigBully = 14,
        madMuddyGreen = 14,
        dimhag = 14,

        hoodooDoll = 16,
        puff = 16,
        pirateGhoul = 16,

        froppa = 18,
        mrArmstrong = 18,
        windowTrooper = 18,

        deathDiscRed = 19,

        spaceTrooperYellow = 20,
        jetPackJumperGold = 20,
        deathDiscGold = 20,

        turret = 21,

        spaceTrooperGreen = 22,
        jetPackJumperSilver = 22,

        spaceTrooperGold = 24,

        /// <summary>
        /// Both bases take 31, which is above every other enemy value.
        /// </summary>
        turretBase = 31,
        deathDiscBase = 31,
            
        /// <summary>
        /// fireEnemy reuses 24, the same value as spaceTrooperGold.
        /// </summary>
        fireEnemy = 24,
        wildBoar = 25,
        jellyfishWhite = 25,
        jellyfishOrange = 25,
        skullBug = 26,
        miniMonster = 27,
        spiderGray = 28,
        spiderGreen = 29,
        
        overworld_water_normal = 0,
        overworld_water_up = 1,
        overworld_water_down = 2,
        overworld_water_left = 3,
        overworld_water_right = 4,
        overworld_water_upper_left = 5,
        overworld_water_upper_right = 6,
        overworld_water_lower_left = 7,
        overworld_water_lower_right = 8,
        overworld_water_up_and_down = 9,
        overworld_water_left_and_right = 10,
        overworld_water_three_sides_top = 11,
        overworld_water_three_sides_bottom = 12,
        overworld_water_three_sides_left = 13,
        overworld_water_three_sides_right = 14,

        /// <summary>
        /// The dive values skip 1, 2 and 7 to 9, so each surviving name keeps the number it has in
        /// the plain water run.
        /// </summary>
        overworld_water_dive_normal = 0,        
        overworld_water_dive_left = 3,
        overworld_water_dive_right = 4,
        overworld_water_dive_upper_left = 5,
        overworld_water_dive_upper_right = 6,        
        overworld_water_dive_left_and_right = 10,

        overworld_water_shallow_normal = 0,
        overworld_water_shallow_up = 1,
        overworld_water_shallow_down = 2,
        overworld_water_shallow_left = 3,
        overworld_water_shallow_right = 4,
        overworld_water_shallow_upper_left = 5,
        overworld_water_shallow_upper_right = 6,
        overworld_water_shallow_lower_left = 7,
        overworld_water_shallow_lower_right = 8,
        overworld_water_shallow_left_and_right = 10,
        overworld_water_shallow_three_sides_top = 11,

        overworld_water_pond_normal = 0,
        overworld_water_pond_up = 1,
        overworld_water_pond_down = 2,
        overworld_water_pond_left = 3,
        overworld_water_pond_right = 4,
        overworld_water_pond_upper_left = 5,
        overworld_water_pond_upper_right = 6,
        overworld_water_pond_lower_left = 7,
        overworld_water_pond_lower_right = 8,

        overworld_dock_up = 0,
        overworld_dock_down = 1,
        overworld_dock_left = 2,
        overworld_dock_right = 3,
        overworld_water_rocks = 4,

        /// <summary>
        /// The passages take 5 and 7 and leave 6 unused.
        /// </summary>
        overworld_passage_water_left = 5,
        overworld_passage_water_right = 7,

        overworld_ground_normal = 0,
        overworld_ground_up = 1,
        overworld_ground_down = 2,
        overworld_ground_left = 3,
        overworld_ground_right = 4,
        overworld_ground_upper_left = 5,
        overworld_ground_upper_right = 6,
        overworld_ground_lower_left = 7,
        overworld_ground_lower_right = 8,
        overworld_ground_up_and_down = 9,
        overworld_ground_left_and_right = 10,
        overworld_ground_three_sides_top = 11,
        overworld_ground_three_sides_bottom =  12,
        overworld_ground_three_sides_left = 13,
        overworld_ground_three_sides_right = 14,
        
        overworld_ground_sandy_normal = 0,
        overworld_ground_sandy_upper_left = 1,
        overworld_ground_sandy_upper_right = 2,
        overworld_ground_sandy_lower_left = 3,
        overworld_ground_sandy_lower_right = 4,

        /// <summary>
        /// Sand continues after the sandy ground run at 5 to 14 instead of restarting at 0.
        /// </summary>
        overworld_sand_normal = 5,
        overworld_sand_upper_left = 6,
        overworld_sand_upper_right = 7,
        overworld_sand_lower_left = 8,
        overworld_sand_lower_right = 9,
        overworld_sand_up = 10,
        overworld_sand_down = 11,
        overworld_sand_left = 12,
        overworld_sand_right = 13,
        overworld_sand_passage_left = 14,

        overworld_grass_full = 0,
        overworld_grass_upper_left = 1,
        overworld_ladder = 2,
        overworld_ground_dark = 3,
        overworld_helicopter_pad = 4,
        overworld_tree = 5,
        overworld_rock = 6,
        overworld_cliff = 7,
        overworld_cliff_tunnel = 8,
        overworld_stairs_light = 9,
        overworld_stairs_dark = 10,
        overworld_tree_burnt = 11,
        /// <summary>
        /// The three tree pieces follow overworld_tree_burnt at 12 to 14.
        /// </summary>
        overworld_tree_top = 12,
        overworld_tree_middle = 13,
        overworld_tree_bottom = 14,
        
        overworld_village = 0,
        overworld_village_large_left = 1,
        overworld_village_large_right = 2,        
        overworld_lab_left = 3,
        overworld_lab_right = 4,
        overworld_village_dark = 5,
        overworld_castle_left = 6,
        overworld_castle_right = 7,        
        overworld_organ_tower = 8,
        overworld_lighthouse_top = 9,
        overworld_lighthouse_bottom = 10,
        overworld_cave = 11, 

        /// <summary>
        /// Mountains start at 8, so overworld_mountain_left_one equals overworld_organ_tower
        /// numerically.
        /// </summary>
        overworld_mountain_left_one = 8,
        overworld_mountain_right_one = 9,
        overworld_mountain_left_two = 10,
        overworld_mountain_right_two = 11,
        overworld_mountain_left_three = 12,
        overworld_mountain_right_three = 13,
        overworld_mountain_left_four = 14,
        overworld_mountain_right_four = 15,

        /// <summary>
        /// Craters start at 7.
        /// </summary>
        overworld_crater_left_one = 7,
        overworld_crater_middle_one = 8,
        overworld_crater_right_one = 9,
        overworld_crater_left_two = 10,
        overworld_crater_middle_two = 11,
        overworld_crater_right_two = 12,
        overworld_crater_left_three = 13,
        overworld_crater_middle_three = 14,
        overworld_crater_right_three = 15,

        overworld_item_heart = 0,
        overworld_item_bottle = 1,

        /// <summary>
        /// Village values restart at 0 six more times below. village_water 7 and
        /// village_water_shadow 6 are in the reverse order from their SpriteValue codes.
        /// </summary>
        village_ground_normal = 0,
        village_grass = 1,
        village_grass_full = 2,
        village_ground_dense = 3,
        village_ground_dirt = 4,
        village_tree = 5,        
        village_water = 7,
        village_water_shadow = 6,
        village_stairs_down = 0,
        village_stairs_up = 1,
        village_wall_light = 2,
        village_wall_light_and_dark = 3,
        village_wall_dark = 4,
        village_wall_shield = 5,
        village_tombstone = 6,
        village_hut_wall = 0,
        village_hut_wall_bottom = 1,
        village_roof_top = 2,
        village_roof_bottom = 3,
        village_hut_floor = 4,
        village_chair = 5,
        village_table = 6,        
        village_fish = 7,
        village_stump = 0,
        village_stump_tops = 1,
        village_chiefs_floor_red = 2,
        village_chiefs_floor_blue = 3,
        village_jug = 4,
        village_stump_table = 5,
        village_bones = 6,
        village_tree_top = 0,
        village_tree_middle = 1,
        village_tree_bottom = 2,
        village_pit_dirt = 3,
        village_pit = 4,
        village_fire = 5,
        village_statue_top = 6,
        village_statue_bottom = 7,
        village_shecola_floor_blue = 0,
        village_shecola_fire_stand = 1,
        village_shecola_floor_aqua = 2,
        village_shecola_floor_squares = 3,
        village_shecola_roof = 4,
        village_lighthouse_floor = 5,
        village_pillar_top = 6,
        village_pillar_bottom = 7,
        village_mirror = 0,
        
        /// <summary>
        /// mike has no SpriteValue member.
        /// </summary>
        mike = 1,
        drJones = 2,

        /// <summary>
        /// Townsfolk are grouped by kind, four colours each, with plain and black groups
        /// alternating. As a result, boyGreen 6 directly follows boyBlue 5 even though their
        /// SpriteValue codes are 921 and 903.
        /// </summary>
        boyLightBlue = 3,
        boyRed = 4,
        boyBlue = 5,
        boyGreen = 6,

        blackBoyLightBlue = 7,
        blackBoyRed = 8,
        blackBoyBlue = 9,
        blackBoyGreen = 10,
        
        fishermanLightBlue = 11,
        fishermanRed = 12,
        fishermanBlue = 13,
        fishermanGreen = 14,

        blackFishermanLightBlue = 15,
        blackFishermanRed = 16,
        blackFishermanBlue = 17,
        blackFishermanGreen = 18,

        girlPink = 19,
        girlRed = 20,
        girlBlue = 21,
        girlPurple = 22,

        blackGirlPink = 23,
        blackGirlRed = 24,
        blackGirlBlue = 25,
        blackGirlPurple = 26,

        womanPink = 27,
        womanRed = 28,
        womanBlue = 29,
        womanPurple = 30,

        blackWomanPink = 31,
        blackWomanRed = 32,
        blackWomanBlue = 33,
        blackWomanPurple = 34,

        /// <summary>
        /// Values 35 to 46 alternate blue and red variants, which SpriteValue lists in two separate
        /// runs.
        /// </summary>
        manBlue = 35,
        manRed = 36,
        manRobedBlue = 37,
        manRobedRed = 38,
        oldLady = 39,
        greeterBlue = 40,
        greeterRed = 41,
        pig = 42,
        chief = 43,
        guardBlue = 44,
        guardRed = 45,
        baboo = 46,       
    }
}
