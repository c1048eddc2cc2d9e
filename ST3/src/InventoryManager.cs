using Tao.OpenGl;

namespace ST3
{
    /// <summary>
    /// Global player state: health, lives, stars, potions, weapon and item slots, and timed
    /// effects.
    /// </summary>
    public static class InventoryManager
    {
        public static bool IsUsingMagicItem
        {
            get { return ItemBeingUsed != ItemType.Nothing; }
        }

        public static int LivesRemaining = 3;
        public static float TotalHearts = 3.0F;
        private static float LowHealthTimer = 5F;
        public static WeaponType[] Weapons = new WeaponType[4]{WeaponType.Yoyo, WeaponType.Nothing, WeaponType.Nothing, WeaponType.Nothing};
        /// <summary>
        /// -1 for the main slot marks unlimited ammo; Reset leaves slot 0 untouched.
        /// </summary>
        public static int[] WeaponAmountRemaining = new int[4]{-1, 0, 0, 0};
        
        public static ItemType[] Items = new ItemType[4];
        public static int[] ItemAmountRemaining = new int[4];

        public static int CurrentSelection = 0;
        public static int WeaponSelected = 0;
        public static int ItemSelected = 0;
        public static bool IsUsingVitaminX = false;
        public static float NumHeartsBeforeVitaminX = 0;
        public static float VitaminXTime = 0;
        public static float LanternTime = 0;

        /// <summary>
        /// The amount of health (hearts) current available to the player.
        /// </summary>
        public static float Health
        {
            get { return m_Health; }

            // Damage while Vitamin X is active first eats into the boosted maximum; reaching the
            // pre-boost maximum ends the boost.
            set
            {
                if (IsUsingVitaminX && value < m_Health)
                {
                    TotalHearts -= (m_Health - value);
                    if (TotalHearts <= NumHeartsBeforeVitaminX)
                    {
                        TotalHearts = NumHeartsBeforeVitaminX;
                        VitaminXTime = 0;
                        IsUsingVitaminX = false;
                        Game.ActivePlayer.UpdateTexture();
                    }
                }

                // Assign the new value
                m_Health = value;

                // Clamped to 0 to TotalHearts, so the clamp comes after any TotalHearts change
                // from Vitamin X.
                if (m_Health < 0)
                {
                    m_Health = 0;
                }
                else if (m_Health > TotalHearts)
                {
                    m_Health = TotalHearts;
                }

                // Setting the timer to 5 makes the next UpdateLowHealthTimer call play the warning
                // at once.
                if (Health > 0 && Health <= 1.5F)
                {
                    LowHealthTimer = 5F;
                }

                // The main weapon depends on health, so it is recomputed on every change, keeping
                // the current selection.
                UpdateMainWeapon(-1);
            }
        }
        private static float m_Health = 3;

        
        /// <summary>
        /// Amount of red potions, as pearls of life, that the player currently has.
        /// </summary>
        public static int RedPotionCount
        {
            get { return m_RedPotionCount; }
            
            set
            {
                // Values outside 0 to 9 are ignored silently, not clamped.
                if (value >= 0 && value <= 9)
                {
                    m_RedPotionCount = value;
                }
            }
        }
        private static int m_RedPotionCount = 0;

        /// <summary>
        /// The amount of stars currently possessed by the player.
        /// </summary>
        public static int StarCount
        {
            get { return m_StarCount; }
            set
            {
                // Zero or negative values are ignored, so the count can never be cleared through
                // this setter; reaching 5 turns the stars into half... one added heart of health
                // and resets the count.
                if (value > 0)
                {
                    if (value == 5)
                    {
                        m_StarCount = 0;
                        // Goes through Health, so the gain is clamped to TotalHearts and the
                        // weapon is refreshed.
                        ++Health;
                    }
                    else
                    {
                        m_StarCount = value;
                    }
                }
            }
        }
        private static int m_StarCount = 0;

        /// <summary>
        /// Magic items that the player should have access to.
        /// </summary>
        public static MagicItems MagicItems = new MagicItems();

        /// <summary>
        /// The item currently in use by the player.
        /// </summary>
        public static ItemType ItemBeingUsed = ItemType.Nothing;

        /// <summary>
        /// In-game method, called when the player should start a new game. Sets default values for various aspects of the player.
        /// </summary>
        public static void Reset()
        {            
            // Health
            InventoryManager.Health = 3;

            // Weapons
            ItemAmountRemaining[0] = 0;
            // Slot 0 is skipped, keeping its unlimited marker.
            for (int i = 1; i < 4; i++)
            {
                WeaponAmountRemaining[i] = 0;
                ItemAmountRemaining[i] = 0;
            }
            RedPotionCount = 0;
            for (int i = 0; i < Weapons.Length; i++)
            {
                Weapons[i] = WeaponType.Nothing;
            }
            // Called after clearing the slots so slot 0 (and slot 1 in two-character areas) is
            // filled again and selected.
            InventoryManager.UpdateMainWeapon(0);

            // Items
            for (int i = 0; i < Items.Length; i++)
            {
                Items[i] = ItemType.Nothing;
            }
            CurrentSelection = 0;
            WeaponSelected = 0;
            ItemSelected = 0;

            // Vitamin X
            if (IsUsingVitaminX)
            {
                IsUsingVitaminX = false;
                VitaminXTime = 0;
                TotalHearts = NumHeartsBeforeVitaminX;
            }

            // Lantern
            LanternTime = 0;
        }

        /// <summary>
        /// Ensures that when the player loses/gains a heart, the correct weapon is selected.
        /// </summary>
        /// <param name="selectedIndex">The index of the weapon to select. -1 if the currently selected weapon shouldnt change.</param>
        public static void UpdateMainWeapon(int selectedIndex)
        {
            // Weapon tier steps at health 6 and 11, for either character.
            WeaponType newWeapon = WeaponType.Nothing;
            
            // Player is Mike
            if (Game.ActivePlayer is Mike)
            {
                // Man 1
                if (Health < 6)
                {
                    newWeapon = WeaponType.Yoyo;
                }
                // Man 2
                else if (Health < 11)
                {
                    newWeapon = WeaponType.ShootingStar;
                }
                // No Man
                else
                {
                    newWeapon = WeaponType.SuperNova;
                }

                // Can mica be used by this character?
                if (Game.currentArea < Game.areas.Count && Game.areas[Game.currentArea].areaProperties.PlayerCharacter == Area.PlayerCharacterType.MikeAndMica)
                {
                    Weapons[1] = WeaponType.MicaToggle;
                }
            }
            // Player is Mica
            else
            {
                // One Heart
                if (Health < 6)
                {
                    newWeapon = WeaponType.PsychicShockwave;
                }
                // Two Hearts
                else if (Health < 11)
                {
                    newWeapon = WeaponType.SuperPsychicShockwave;
                }
                // Three Hearts
                else
                {
                    newWeapon = WeaponType.UltraPsychicShockwave;
                }

                // Can mike be used by this character?
                if (Game.currentArea < Game.areas.Count && Game.areas[Game.currentArea].areaProperties.PlayerCharacter == Area.PlayerCharacterType.MikeAndMica)
                {
                    Weapons[1] = WeaponType.MikeToggle;
                }
            }

            // The main weapon is now the new weapon
            Weapons[0] = newWeapon;

            // Select the main weapon. Done whenever a heart is gained/lost
            if (selectedIndex > -1 && selectedIndex < 4)
            {
                InventoryManager.WeaponSelected = selectedIndex;
                InventoryManager.CurrentSelection = selectedIndex;
            }
        }

        /// <summary>
        /// Used to update temporary effects like VitaminX and Lantern, and other things.
        /// </summary>
        public static void Update()
        {
            // Handle VitaminX
            if (IsUsingVitaminX)
            {
                VitaminXTime += Game.elapsedTime;
                // Every 14 seconds of Vitamin X drains half a heart, which through the Health
                // setter also lowers TotalHearts until the boost ends.
                if (VitaminXTime > 14F)
                {
                    Health -= 0.5F;
                    VitaminXTime = 0;
                    Game.audioPlayer.playSFX(AudioPlayer.sfx.tile_appearing);
                }
            }

            // Handle Lantern
            if (LanternTime > 0)
            {
                LanternTime -= Game.elapsedTime;
                if (LanternTime <= 0)
                {
                    LanternTime = 0;

                    // Check for other active switches
                    bool resetBgColor = true;
                    foreach (LightSwitch lightSwitch in Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.lightSwitchList)
                    {
                        // Found an active switch, so cant reset to dark
                        if (lightSwitch.triggered == true)
                        {
                            resetBgColor = false;
                            break;
                        }
                    }

                    // No other active switch, so reset the bg color
                    if (resetBgColor)
                    {
                        LightSwitch.triggerDark();
                    }
                }
            }
        }

        /// <summary>
        /// Updates the amount of time until the sound effect is played for being below 1 and a half hearts.
        /// </summary>
        public static void UpdateLowHealthTimer()
        {
            // Below or at 1.5 hearts the warning repeats every 5 seconds; at 0 it stops.
            if (Health > 0 && Health <= 1.5F)
            {
                LowHealthTimer += Game.elapsedTime;
                if (LowHealthTimer >= 5F)
                {
                    LowHealthTimer = 0F;
                    Game.audioPlayer.playSFX(AudioPlayer.sfx.low_health);
                }
            }
        }
    }
}
