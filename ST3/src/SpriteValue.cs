/*
 * Names a distinct integer code for each kind of map content: terrain, hazards, enemies, items,
 * doors, overworld and village scenery, and townsfolk. Each kind keeps to its own numeric band:
 * walls from 2, enemies 97 to 149 and 200 to 218, items 150 to 167, overworld pieces from 500,
 * village pieces from 750 and people from 900. No two members share a value, so any named code
 * read back maps to exactly one member. Many members have a TextureValue namesake with a much
 * smaller number, and within several bands the two differ by a constant, as traced below.
 */
namespace ST3
{
    /// <summary>
    /// The underlying type is int. Gaps such as 1, 35 or 123 have no name, so they only appear when
    /// an int is cast, and Enum.IsDefined returns false for them.
    /// </summary>
    public enum SpriteValue
    {
        /// <summary>
        /// Zero is the default value, so a newly allocated SpriteValue array reads as nothing in
        /// every slot.
        /// </summary>
        nothing = 0,
        /// <summary>
        /// From wall_empty through wall_down_full (2 to 12), each code is 2 more than its
        /// TextureValue namesake, so wall_left 4 pairs with 2. The offset stops at wall_full, which
        /// is 13 in both enums, and wall_up_and_down 18 pairs with 11.
        /// </summary>
        wall_empty = 2,
        wall_up = 3,
        wall_left = 4,
        wall_right = 5,
        wall_upper_left = 6,
        wall_upper_right = 7,
        wall_lower_left_corner = 8,
        wall_lower_right_corner = 9,
        wall_lower_left_full = 10,
        wall_lower_right_full = 11,
        wall_down_full = 12,
        wall_full = 13,
        wall_broken_top_left = 14,
        wall_broken_top_right = 15,
        wall_broken_bottom_left = 16,
        wall_broken_bottom_right = 17,
        wall_up_and_down = 18,
        wall_left_and_right = 19,

        /// <summary>
        /// Codes 20 to 26 sit 20 above their TextureValue namesakes, so ground_black_left 23 pairs
        /// with 3. ground_black 27 pairs with 9, and the brown run 28 to 32 sits 18 above its
        /// namesakes 10 to 14.
        /// </summary>
        ground_normal = 20,
        ground_black_up = 21,
        ground_black_down = 22,
        ground_black_left = 23,
        ground_black_right = 24,
        ground_black_lower_left = 25,
        ground_black_lower_right = 26,
        ground_black = 27,
        ground_brown = 28,
        ground_brown_up = 29,
        ground_brown_down = 30,
        ground_brown_left = 31,
        ground_brown_right = 32,
        /// <summary>
        /// The two passages, 33 and 34, pair with TextureValue 7 and 8, which come before
        /// ground_black there.
        /// </summary>
        ground_passage_left = 33,
        ground_passage_right = 34,

        /// <summary>
        /// Water codes 36 to 43 are 36 above their namesakes 0 to 7. The value 35 between the
        /// ground and water bands is unnamed.
        /// </summary>
        water_normal = 36,
        water_shadow = 37,
        water_pit = 38,
        water_pit_grass = 39,
        water_skull_left = 40,
        water_skull_middle = 41,
        water_skull_right = 42,
        water_bone = 43,

        /// <summary>
        /// tile_normal and tile_step keep an offset of 51 (giving 0 and 1). tile_cracked 53 pairs
        /// with 13, not 2, because TextureValue gives 2 to tile_switch.
        /// </summary>
        tile_normal = 51,
        tile_step = 52,
        tile_cracked = 53,

        tile_light = 62,
        tile_sinking = 63,
        /// <summary>
        /// None of the three timed codes has an exact TextureValue namesake; the nearest member is
        /// the single tile_sinking_timed = 8.
        /// </summary>
        tile_sinking_timed_1 = 64,
        tile_sinking_timed_2 = 65,
        tile_sinking_timed_3 = 66,

        /// <summary>
        /// The tunnel codes are ordered differently from their namesakes: tunnel_bricks_dark is 70
        /// here but 1 in TextureValue, and tunnel_entrance_left 68 pairs with 2. No single offset
        /// converts this band.
        /// </summary>
        tunnel_bricks_light = 67,
        tunnel_entrance_left = 68,
        tunnel_entrance_right = 69,
        tunnel_bricks_dark = 70,
        tunnel_exit_left = 71,
        tunnel_exit_right = 72,

        wall_spike = 73,

        /// <summary>
        /// quicksand and the two invisible passages have no same-named TextureValue member.
        /// </summary>
        quicksand = 77,
        ground_passage_left_invisible = 78,
        ground_passage_right_invisible = 79,

        /// <summary>
        /// Stairs 80 to 82 are 74 above their namesakes 6 to 8.
        /// </summary>
        stairs_down = 80,
        stairs_up_left = 81,
        stairs_up_right = 82,

        /// <summary>
        /// TextureValue spells these exploding_wall_*. Only wall_breakable shares its exact name,
        /// at 87 here against 22 there.
        /// </summary>
        wall_exploding_top = 83,
        wall_exploding_left = 84,
        wall_exploding_right = 85,
        wall_exploding_full = 86,
        wall_breakable = 87,    

        /// <summary>
        /// Enemy codes run from 130 up to 149, then from 129 down to 97 skipping 123, then from 200
        /// to 218. Source order does not affect the values, and Enum.GetValues returns them in
        /// numeric order. TextureValue gives jelly, noctoBlue, noctoRed and rattus the same number
        /// 1, so only this enum tells those enemies apart.
        /// </summary>
        jelly = 130,
        noctoBlue  = 131,
        rattus = 132,
        looperOrange = 133,
        octot = 134,
        skull = 135,
        mini = 136,
        muumuGray = 137,
        noctoRed = 138,
        spinistar = 139,
        mudOFish = 140,
        ninjaMonkey = 141,
        looperGreen = 142,
        looperPurple = 143,
        spinnerGray = 144,
        muumuBlue = 145,
        muumuPink = 146,
        armet = 147,
        dodo = 148,
        bonedog = 149,
        squido = 129,
        biter = 128,
        bigBully = 127,
        gadflyBrown = 126,
        gadflyGray = 125,
        bonehead = 124,
        gogglin = 122,
        froppa = 121,
        silverBall = 120,
        urchin = 119,
        fuzz = 118,
        rockyPurple = 117,
        arrow = 116,
        stake = 115,
        blade = 114,
        megatonBlue = 113,
        megatonGreen = 112,
        megatonRed = 111,
        heatTile = 110,
        electricity = 109,
        spaceRider = 108,
        zodaSpawn = 107,
        puff = 106,
        madMuddyRed = 105,
        madMuddyGreen = 104,
        volcanos = 103,
        shooter = 102,
        rockyBrown = 101,
        hoodooDoll = 100,
        mrArmstrong = 99,
        dimhag = 98,
        pirateGhoul = 97,
        /// <summary>
        /// turretBase and deathDiscBase belong to this group in TextureValue (both 31), but here
        /// they sit far away at 379 and 380.
        /// </summary>
        spinnerRed = 200,
        turret = 201,
        mobilizedTurret = 202,
        deathDiscRed = 203,
        deathDiscGold = 204,
        spaceTrooperYellow = 205,
        spaceTrooperGreen = 206,
        spaceTrooperGold = 207,
        jetPackJumperSilver = 208,
        jetPackJumperGold = 209,
        windowTrooper = 210,
        wildBoar = 211,
        skullBug = 212,
        fireEnemy = 213,
        jellyfishWhite = 214,
        jellyfishOrange = 215,
        miniMonster = 216,
        spiderGray = 217,
        spiderGreen = 218,

        /// <summary>
        /// Item namesakes fall into two TextureValue runs. red_potion 150 pairs with 4 and
        /// heart_double 152 pairs with 1, while fireStick 151 pairs with the weapon-run value 2,
        /// not with fireStickItem 0.
        /// </summary>
        red_potion = 150,
        fireStick = 151,
        heart_double = 152,
        heart_quad = 153,
        bola = 154,
        slingshot = 155,
        baseballBat = 156,
        anklet = 157,
        rodOfSight = 158,
        lantern = 159,
        horseHide = 160,        
        mirror = 161,        
        asterisk = 162,        
        rayGun = 163,        
        laserGun = 164,
        tryYourLuckSign = 165,
        vitaminX = 166,        
        spikedShoes = 167,
        
        /// <summary>
        /// Door codes 175 to 181 are exactly 175 above their namesakes 0 to 6, so door_left_2 179
        /// pairs with 4.
        /// </summary>
        door_bottom = 175,
        door_top_1 = 176,
        door_top_2 = 177,
        door_left_1 = 178,
        door_left_2 = 179,
        door_right_1 = 180,
        door_right_2 = 181,

        /// <summary>
        /// triggered_tile, invisible_tile and earthquake_tile have no TextureValue namesake.
        /// tile_switch 183 and treasure_chest 185 both pair with 2.
        /// </summary>
        triggered_tile = 182,
        tile_switch = 183,
        invisible_tile = 184,
        treasure_chest = 185,
        earthquake_tile = 186,

        /// <summary>
        /// wall_full_different 300 pairs with TextureValue 23.
        /// </summary>
        wall_full_different = 300,
        wall_beams_horizontal = 301,
        wall_beams_vertical = 302,
        /// <summary>
        /// Green pipe and panel codes 303 to 319 are 288 above their namesakes 15 to 31, so
        /// wall_panel_window 319 pairs with 31.
        /// </summary>
        wall_green_pipes_vertical = 303,
        wall_green_pipes_horizontal = 304,
        wall_green_pipes_up_corner = 305,
        wall_green_pipes_down_corner = 306,
        wall_green_pipes_left_corner = 307,
        wall_green_pipes_right_corner = 308,
        wall_green_pipes_upper_left_corner = 309,
        wall_green_pipes_upper_right_corner = 310,
        wall_green_pipes_lower_left_corner = 311,
        wall_green_pipes_lower_right_corner = 312,
        wall_panel_numbers = 313,
        wall_panel_left = 314,
        wall_panel_right = 315,
        wall_panel_lower_left = 316,
        wall_panel_lower_right = 317,
        wall_panel_shadow = 318,
        wall_panel_window = 319,
        wall_upper_left_corner = 320,
        wall_upper_right_corner = 321,

        /// <summary>
        /// Blue pipe, ladder and walkway codes 330 to 342 are 315 above their namesakes 15 to 27.
        /// </summary>
        ground_blue_pipes_vertical = 330,
        ground_blue_pipes_horiztonal = 331,
        ground_blue_pipes_up_corner = 332,
        ground_blue_pipes_down_corner = 333,
        ground_blue_pipes_left_corner = 334,
        ground_blue_pipes_right_corner = 335,
        ground_blue_pipes_upper_left_corner = 336,
        ground_blue_pipes_upper_right_corner = 337,        
        ground_blue_pipes_lower_left_corner = 338,
        ground_blue_pipes_lower_right_corner = 339,
        ground_ladder_top = 340,
        ground_ladder_bottom = 341,
        ground_walkway = 342,

        /// <summary>
        /// Codes 360 to 378 are 347 above their namesakes 13 to 31, so broken_tile_water_4_corners
        /// 378 pairs with 31.
        /// </summary>
        broken_tile_water_top = 360,
        broken_tile_water_bottom = 361,
        broken_tile_water_left = 362,
        broken_tile_water_right = 363,
        broken_tile_water_upper_left = 364,
        broken_tile_water_upper_right = 365,
        broken_tile_water_lower_left = 366,
        broken_tile_water_lower_right = 367,
        broken_tile_water_vertical = 368,
        broken_tile_water_horizontal = 369,
        broken_tile_water_corners_up = 370,
        broken_tile_water_corners_down = 371,
        broken_tile_water_corners_left = 372,
        broken_tile_water_corners_right = 373,
        broken_tile_water_3_corners_upper_left = 374,
        broken_tile_water_3_corners_upper_right = 375,
        broken_tile_water_3_corners_lower_left = 376,
        broken_tile_water_3_corners_lower_right = 377,
        broken_tile_water_4_corners = 378,

        turretBase = 379,
        deathDiscBase = 380,

        /// <summary>
        /// Each overworld band matches its TextureValue namesakes once you subtract the band's
        /// first code. For example, overworld_water_left 503 minus 500 gives 3.
        /// </summary>
        overworld_water_normal = 500,
        overworld_water_up = 501,
        overworld_water_down = 502,
        overworld_water_left = 503,
        overworld_water_right = 504,
        overworld_water_upper_left = 505,
        overworld_water_upper_right = 506,
        overworld_water_lower_left = 507,
        overworld_water_lower_right = 508,
        overworld_water_up_and_down = 509,
        overworld_water_left_and_right = 510,
        overworld_water_three_sides_top = 511,
        overworld_water_three_sides_bottom = 512,
        overworld_water_three_sides_left = 513,
        overworld_water_three_sides_right = 514,

        /// <summary>
        /// The dive band starts at 515 and skips 516, 517 and 522 to 524. As a result, 518 to 521
        /// and 525 subtract to 3 to 6 and 10, the same direction numbers as the plain water band.
        /// </summary>
        overworld_water_dive_normal = 515,    
        overworld_water_dive_left = 518,
        overworld_water_dive_right = 519,
        overworld_water_dive_upper_left = 520,
        overworld_water_dive_upper_right = 521,
        overworld_water_dive_left_and_right = 525,

        /// <summary>
        /// Shallow water subtracts 530. Skipping 539 keeps left_and_right at 10, as in the other
        /// water bands.
        /// </summary>
        overworld_water_shallow_normal = 530,
        overworld_water_shallow_up = 531,
        overworld_water_shallow_down = 532,
        overworld_water_shallow_left = 533,
        overworld_water_shallow_right = 534,
        overworld_water_shallow_upper_left = 535,
        overworld_water_shallow_upper_right = 536,
        overworld_water_shallow_lower_left = 537,
        overworld_water_shallow_lower_right = 538,
        overworld_water_shallow_left_and_right = 540,
        overworld_water_shallow_three_sides_top = 541,

        /// <summary>
        /// Pond codes 545 to 553 subtract 545 to give 0 to 8.
        /// </summary>
        overworld_water_pond_normal = 545,
        overworld_water_pond_up = 546,
        overworld_water_pond_down = 547,
        overworld_water_pond_left = 548,
        overworld_water_pond_right = 549,
        overworld_water_pond_upper_left = 550,
        overworld_water_pond_upper_right = 551,
        overworld_water_pond_lower_left = 552,
        overworld_water_pond_lower_right = 553,

        /// <summary>
        /// Dock codes and water_rocks, 560 to 564, subtract 560 to give 0 to 4.
        /// </summary>
        overworld_dock_up = 560,
        overworld_dock_down = 561,
        overworld_dock_left = 562,
        overworld_dock_right = 563,
        overworld_water_rocks = 564,

        /// <summary>
        /// The water passages break the offset: 565 pairs with 5 and 566 pairs with 7.
        /// </summary>
        overworld_passage_water_left = 565,
        overworld_passage_water_right = 566,

        /// <summary>
        /// Ground codes 567 to 581 subtract 567 to give 0 to 14.
        /// </summary>
        overworld_ground_normal = 567,
        overworld_ground_up = 568,
        overworld_ground_down = 569,
        overworld_ground_left = 570,
        overworld_ground_right = 571,
        overworld_ground_upper_left = 572,
        overworld_ground_upper_right = 573,
        overworld_ground_lower_left = 574,
        overworld_ground_lower_right = 575,
        overworld_ground_up_and_down = 576,
        overworld_ground_left_and_right = 577,        
        overworld_ground_three_sides_top = 578,
        overworld_ground_three_sides_bottom =  579,
        overworld_ground_three_sides_left = 580,
        overworld_ground_three_sides_right = 581,

        /// <summary>
        /// The sandy ground and sand bands share one offset: 582 to 596 become 0 to 14.
        /// </summary>
        overworld_ground_sandy_normal = 582,
        overworld_ground_sandy_upper_left = 583,
        overworld_ground_sandy_upper_right = 584,
        overworld_ground_sandy_lower_left = 585,
        overworld_ground_sandy_lower_right = 586,

        overworld_sand_normal = 587,
        overworld_sand_upper_left = 588,
        overworld_sand_upper_right = 589,
        overworld_sand_lower_left = 590,
        overworld_sand_lower_right = 591,
        overworld_sand_up = 592,
        overworld_sand_down = 593,
        overworld_sand_left = 594,
        overworld_sand_right = 595,
        overworld_sand_passage_left = 596,

        /// <summary>
        /// Codes 600 to 611 subtract 600, but the tree pieces 617 to 619 pair with 12 to 14.
        /// </summary>
        overworld_grass_full = 600,
        overworld_grass_upper_left = 601,
        overworld_ladder = 602,
        overworld_ground_dark = 603,
        overworld_helicopter_pad = 604,
        overworld_tree = 605,
        overworld_rock = 606,
        overworld_cliff = 607,
        overworld_cliff_tunnel = 608,
        overworld_stairs_light = 609,
        overworld_stairs_dark = 610,
        overworld_tree_burnt = 611,
        overworld_tree_top = 617,
        overworld_tree_middle = 618,
        overworld_tree_bottom = 619,
        
        /// <summary>
        /// Village and landmark codes 620 to 631 subtract 620.
        /// </summary>
        overworld_village = 620,
        overworld_village_large_left = 621,
        overworld_village_large_right = 622,        
        overworld_lab_left = 623,
        overworld_lab_right = 624,
        overworld_village_dark = 625,
        overworld_castle_left = 626,
        overworld_castle_right = 627,
        overworld_organ_tower = 628,
        overworld_lighthouse_top = 629,
        overworld_lighthouse_bottom = 630,
        overworld_cave = 631,

        /// <summary>
        /// Mountain codes 635 to 642 pair with 8 to 15, an offset of 627.
        /// </summary>
        overworld_mountain_left_one = 635,
        overworld_mountain_right_one = 636,
        overworld_mountain_left_two = 637,
        overworld_mountain_right_two = 638,
        overworld_mountain_left_three = 639,
        overworld_mountain_right_three = 640,
        overworld_mountain_left_four = 641,
        overworld_mountain_right_four = 642,

        /// <summary>
        /// Crater codes 740 to 748 pair with 7 to 15, an offset of 733. This band is declared
        /// before the overworld items even though its numbers come after them.
        /// </summary>
        overworld_crater_left_one = 740,
        overworld_crater_middle_one = 741,
        overworld_crater_right_one = 742,
        overworld_crater_left_two = 743,
        overworld_crater_middle_two = 744,
        overworld_crater_right_two = 745,
        overworld_crater_left_three = 746,
        overworld_crater_middle_three = 747,
        overworld_crater_right_three = 748,

        /// <summary>
        /// 650 and 651 pair with 0 and 1.
        /// </summary>
        overworld_item_heart = 650,
        overworld_item_bottle = 651,

        /// <summary>
        /// area_trigger has no TextureValue namesake.
        /// </summary>
        area_trigger = 749,

        /// <summary>
        /// The first six village codes subtract 750. After that, village_water 756 pairs with 7 and
        /// village_water_shadow 757 with 6, and from 758 onward the namesakes restart at 0 several
        /// times.
        /// </summary>
        village_ground_normal = 750,
        village_grass = 751,
        village_grass_full = 752,
        village_ground_dense = 753,
        village_ground_dirt = 754,
        village_tree = 755,
        village_water = 756,
        village_water_shadow = 757,
        village_stairs_down = 758,
        village_stairs_up = 759,
        village_wall_light = 760,
        village_wall_light_and_dark = 761,
        village_wall_dark = 762,
        village_wall_shield = 763,
        village_tombstone = 764,
        village_hut_wall = 775,
        village_hut_wall_bottom = 776,
        village_roof_top = 777,
        village_roof_bottom = 778,
        village_hut_floor = 779,
        village_chair = 780,
        village_table = 781,
        village_fish = 782,
        village_stump = 783,
        village_stump_tops = 784,
        village_chiefs_floor_red = 785,
        village_chiefs_floor_blue = 786,
        village_jug = 787,
        village_stump_table = 788,
        village_bones = 789,
        /// <summary>
        /// village_statue_top 790 pairs with 6, inside the TextureValue run that begins at
        /// village_tree_top 0.
        /// </summary>
        village_statue_top = 790,
        village_tree_top = 791,
        village_tree_middle = 792,
        village_tree_bottom = 793,
        village_pit_dirt = 794,
        village_pit = 795,
        village_fire = 796,
        village_statue_bottom = 797,
        village_shecola_floor_blue = 798,
        village_shecola_fire_stand = 799,
        village_shecola_floor_aqua = 800,
        village_shecola_floor_squares = 801,
        village_shecola_roof = 802,
        village_lighthouse_floor = 803,
        village_pillar_top = 805,
        village_pillar_bottom = 806,
        village_mirror = 807,

        /// <summary>
        /// drJones 900 pairs with TextureValue 2.
        /// </summary>
        drJones = 900,

        /// <summary>
        /// Townsfolk codes follow declaration order, while TextureValue groups them by kind and
        /// colour. boyLightBlue to boyBlue (901 to 903) pair with 3 to 5, but boyGreen 921 pairs
        /// with 6.
        /// </summary>
        boyLightBlue = 901,
        boyRed = 902,
        boyBlue = 903,
        fishermanLightBlue = 904,
        fishermanRed = 905,
        fishermanBlue = 906,
        girlPink = 907,
        girlRed = 908,
        girlBlue = 909,
        womanPink = 910,
        womanRed = 911,
        womanBlue = 912,
        manBlue = 913,
        manRobedBlue = 914,
        oldLady = 915,
        greeterBlue = 916,
        pig = 917,
        chief = 918,
        guardBlue = 919,
        baboo = 920,
        boyGreen = 921,
        fishermanGreen = 922,
        girlPurple = 923,
        womanPurple = 924,
        manRed = 925,
        manRobedRed = 926,
        greeterRed = 927,
        guardRed = 928,        

        /// <summary>
        /// Codes 930 to 945 pair with TextureValue blocks of four that alternate with the first
        /// band. For example, blackBoyGreen 933 pairs with 10 and blackFishermanLightBlue 934 pairs
        /// with 15.
        /// </summary>
        blackBoyLightBlue = 930,
        blackBoyRed = 931,
        blackBoyBlue = 932,
        blackBoyGreen = 933,
        blackFishermanLightBlue = 934,
        blackFishermanRed = 935,
        blackFishermanBlue = 936,
        blackFishermanGreen = 937,
        blackGirlPink = 938,
        blackGirlRed = 939,
        blackGirlBlue = 940,
        blackGirlPurple = 941,
        blackWomanPink = 942,
        blackWomanRed = 943,
        blackWomanBlue = 944,
        blackWomanPurple = 945,
    }
}
