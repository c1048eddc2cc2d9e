/*
 * Static registry and driver for weapons in flight. SetupAttack builds a weapon through
 * SetupAttackWeapon, sets it up, charges the inventory and plays its sound. Update then calls
 * attack on each active weapon every frame, dropping those that finish or leave the room. LaserGun
 * weapons are kept in adjacent forward and reverse pairs that are added and removed together. The
 * public flags block input during spiked shoe attacks and while Mica is summoned or dismissed;
 * Reset clears the list and these flags.
 */
using System.Collections.Generic;
using System.Drawing;

namespace ST3
{
    public static class WeaponManager
    {
        //This class manages all of the weapons.
        #region Variables
        private static List<Weapon> ActiveWeapons = new List<Weapon>();

        /// <summary>
        /// False while a spiked shoe attack, a summon or a dismissal is in progress.
        /// </summary>
        public static bool AllowInput
        {
            get { return !SpikedShoeAttack && !SummoningInProgress && !DismissingInProgress; }
        }

        public static bool SpikedShoeAttack = false;
        public static Queue<Enemy> SpikedShoeAttackQueue = new Queue<Enemy>();
        public static float SpikeStallTimer = 0f;

        public static bool IsSummoningMica = false;
        public static bool SummoningInProgress = false;
        public static bool DismissingInProgress = false;
        #endregion

        /// <summary>
        /// Set to 50000 when SetupAttack discards the weapon it has just created.
        /// </summary>
        public static float AttackTime = 0.9f;
        /// <summary>
        /// Changed by SetupAttackWeapon for most types; projectile, toggle and shoe types leave the
        /// previous value.
        /// </summary>
        public static float AttackDelay = 0.9f;
        public static bool ChangedAttackTexture = false;
        public static bool WeaponChangesTexture = false;

        /// <summary>
        /// Creates a fresh weapon and, as a side effect, updates AttackDelay and
        /// WeaponChangesTexture. Unlisted types, Nothing included, return null, and SetupAttack
        /// dereferences the result, so callers must pass a listed type.
        /// </summary>
        public static Weapon SetupAttackWeapon(WeaponType weaponType)
        {
            switch (weaponType)
            {
                case WeaponType.Yoyo:
                    AttackDelay = 0.9f;
                    return new Yoyo();
                case WeaponType.ShootingStar:
                    AttackDelay = 0.9f;
                    return new ShootingStar();
                case WeaponType.ShootingStarProjectile:
                    return new ShootingStarProjectile();
                case WeaponType.SuperNova:
                    AttackDelay = 0.9f;
                    return new SuperNova();
                case WeaponType.SuperNovaProjectile:
                    return new SuperNovaProjectile();
                case WeaponType.FireStick:
                    AttackDelay = 0.9f;
                    return new FireStick();
                case WeaponType.Bola:
                    AttackDelay = 0.9f;
                    return new Bola();
                case WeaponType.Slingshot:
                    AttackDelay = 0.9f;
                    return new Slingshot();
                case WeaponType.BaseballBat:
                    AttackDelay = 1.8f;
                    WeaponChangesTexture = true;
                    return new BaseballBat();
                case WeaponType.HorseHide:
                    AttackDelay = 0.9f;
                    return new HorseHide();
                case WeaponType.Asterisk:
                    AttackDelay = 0.45f;
                    return new Asterisk();
                case WeaponType.AsteriskProjectile:
                    WeaponChangesTexture = true;
                    return new AsteriskProjectile();
                case WeaponType.RayGun:
                    AttackDelay = 0.9f;
                    WeaponChangesTexture = true;
                    return new RayGun();
                case WeaponType.LaserGun:
                    AttackDelay = 0.9f;
                    WeaponChangesTexture = true;
                    return new LaserGun();
                case WeaponType.Mirror:
                    AttackDelay = 1.8f;
                    WeaponChangesTexture = true;
                    return new Mirror();
                case WeaponType.SpikedShoes:
                    return new SpikedShoes();
                case WeaponType.RefletedProjectile:
                    return new ReflectedProjectile();
                case WeaponType.PsychicShockwave:
                    AttackDelay = 0.75f;
                    return new PsychicShockwave();
                case WeaponType.SuperPsychicShockwave:
                    AttackDelay = 0.75f;
                    return new SuperPsychicShockwave();
                case WeaponType.UltraPsychicShockwave:
                    AttackDelay = 0.75f;
                    return new UltraPsychicShockwave();
                case WeaponType.MicaToggle:
                    return new MicaToggle();
                case WeaponType.MikeToggle:
                    return new MikeToggle();
                default:
                    return null;
            }
        }

        public static void SetupAttack(Direction facingDirection, PointF startingLocation, WeaponType attackWeapon, Player attacker)
        {
            // While an Asterisk is in flight, a new attack detonates the first one found instead
            // of starting another weapon.
            for (int i = 0; i < ActiveWeapons.Count; i++)
                if (ActiveWeapons[i] is Asterisk)
                {
                    Asterisk a = (Asterisk)ActiveWeapons[i];
                    ActiveWeapons.RemoveAt(i);
                    a.explode();
                    return;
                }

            Weapon w;

            // Nothing means the inventory's selected weapon is used.
            if (attackWeapon == WeaponType.Nothing)
                w = SetupAttackWeapon(InventoryManager.Weapons[InventoryManager.WeaponSelected]);
            else
                w = SetupAttackWeapon(attackWeapon);

            // The inventory selection is stored even when attackWeapon named another type, and
            // Update chooses its handling from this value.
            w.weaponType = InventoryManager.Weapons[InventoryManager.WeaponSelected];

            w.movingDirection = facingDirection;
            ActiveWeapons.Add(w);
            // Horizontal throws get no vertical reach. For a Bola facing Right this passes 512 and
            // 0.
            if (facingDirection == Direction.Left || facingDirection == Direction.Right)
                ActiveWeapons[ActiveWeapons.Count - 1].setupAttack(w.travelDistance, 0f, startingLocation, attacker);
            else
                ActiveWeapons[ActiveWeapons.Count - 1].setupAttack(w.travelDistance, w.travelDistance, startingLocation, attacker);

            // A second LaserGun with reverse set goes right after the first, with the same reach
            // and start, forming the pair that Update removes together.
            if (w.weaponType == WeaponType.LaserGun)
            {
                LaserGun laserGun = new LaserGun();
                //Yeah, this is a bit of a hack, because I already use the weapon property membervalues to determine the weapon type
                laserGun.weaponType = InventoryManager.Weapons[InventoryManager.WeaponSelected];
                laserGun.reverse = true;
                ActiveWeapons.Add(laserGun);
                if (facingDirection == Direction.Left || facingDirection == Direction.Right)
                    ActiveWeapons[ActiveWeapons.Count - 1].setupAttack(w.travelDistance, 0f, startingLocation, attacker);
                else
                    ActiveWeapons[ActiveWeapons.Count - 1].setupAttack(w.travelDistance, w.travelDistance, startingLocation, attacker);
            }

            // This checks the last weapon added, which is the reverse twin for a LaserGun. A
            // weapon that refuses jump attacks while the player is mid-jump is removed at once and
            // never updated. Spiked shoes are always removed here.
            if ((ActiveWeapons[ActiveWeapons.Count - 1].allowJumpAttacks == false && ActiveWeapons[ActiveWeapons.Count - 1].jumpAttack == true) ||
                w is SpikedShoes)
            {
                ActiveWeapons.RemoveAt(ActiveWeapons.Count - 1);
                AttackTime = 50000f;

                if (w is SpikedShoes)
                {
                    WeaponManager.SpikedShoeAttack = true;
                    ChangedAttackTexture = true;
                    // Shoes are spent only when used on the ground, and slot 0 is never spent.
                    if (w.jumpAttack == false)
                    {
                        //Spend the shoe.
                        if (InventoryManager.WeaponSelected > 0)
                        {
                            InventoryManager.WeaponAmountRemaining[InventoryManager.WeaponSelected]--;
                            // With one shoe left the count drops to 0, the slot becomes Nothing
                            // and the selection returns to slot 0.
                            if (InventoryManager.WeaponAmountRemaining[InventoryManager.WeaponSelected] == 0)
                            {
                                InventoryManager.Weapons[InventoryManager.WeaponSelected] = WeaponType.Nothing;
                                InventoryManager.WeaponSelected = 0;
                                InventoryManager.CurrentSelection = 0;
                            }
                        }
                    }
                    Game.audioPlayer.playSFX(w.soundEffect);
                }

                // Returning here skips the sound for discarded weapons other than spiked shoes,
                // and stops shoes from playing it a second time.
                return;
            }
            else
            {
                // after throwing/attacking, this prevents Asterisk and the mirror from being deleted
                if (InventoryManager.WeaponSelected > 0 && attackWeapon != WeaponType.RefletedProjectile && attackWeapon != WeaponType.AsteriskProjectile &&
                    InventoryManager.Weapons[InventoryManager.WeaponSelected] != WeaponType.MicaToggle && InventoryManager.Weapons[InventoryManager.WeaponSelected] != WeaponType.MikeToggle)
                {
                    // Slot 0 and the toggle weapons are never charged either; reaching zero
                    // empties the slot, as with spiked shoes.
                    InventoryManager.WeaponAmountRemaining[InventoryManager.WeaponSelected]--;
                    if (InventoryManager.WeaponAmountRemaining[InventoryManager.WeaponSelected] == 0)
                    {
                        InventoryManager.Weapons[InventoryManager.WeaponSelected] = WeaponType.Nothing;
                        InventoryManager.WeaponSelected = 0;
                        InventoryManager.CurrentSelection = 0;
                    }

                }
            }
            Game.audioPlayer.playSFX(w.soundEffect);
        }

        /// <summary>
        /// After a removal, i is decremented so the element that slides into slot i is not skipped.
        /// </summary>
        public static void Update()
        {
            bool remove;
            for (int i = 0; i < ActiveWeapons.Count; i++)
            {
                remove = false;
                switch (ActiveWeapons[i].weaponType)
                {
                    case WeaponType.Yoyo:
                    case WeaponType.ShootingStar:
                    case WeaponType.SuperNova:
                        // During an ordinary jump these weapons are anchored to the Y where the
                        // jump began; a JumpingOverXY jump uses the player's actual location.
                        if (!Game.ActivePlayer.midjump || Game.ActivePlayer.jumpType == JumpType.JumpingOverXY)
                            remove = ActiveWeapons[i].attack(Game.ActivePlayer.Location.X, Game.ActivePlayer.Location.Y);
                        else
                            remove = ActiveWeapons[i].attack(Game.ActivePlayer.Location.X, Game.ActivePlayer.startingYLocationOfJump);
                        break;
                    case WeaponType.MicaToggle:
                        remove = ActiveWeapons[i].attack(Game.ActivePlayer.Location.X, Game.ActivePlayer.Location.Y);
                        break;
                    default:
                        // All other weapons get the player's location minus the distance jumped so
                        // far.
                        remove = ActiveWeapons[i].attack(Game.ActivePlayer.Location.X - Game.ActivePlayer.distanceJumped.X, Game.ActivePlayer.Location.Y - Game.ActivePlayer.distanceJumped.Y);

                        // Weapons other than the Mirror also drop once X is at or below -16 or at
                        // or beyond width*32+16 (336 for a width of 10), or Y is at or below 80 or
                        // at or beyond 480.
                        if (remove == false && ActiveWeapons[i].weaponType != WeaponType.Mirror)
                        {
                            if (ActiveWeapons[i].Location.X <= -16f ||
                                ActiveWeapons[i].Location.X >= ((int)Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonProperties.Width
                                * 32f + 16f) ||
                                ActiveWeapons[i].Location.Y <= 80f ||
                                ActiveWeapons[i].Location.Y >= 480f)
                            {
                                remove = true;
                            }
                        }

                        // A LaserGun takes its twin with it. A forward gun at i removes i+1. A
                        // reverse gun at i removes i-1 and steps i back, so the RemoveAt(i) below
                        // still removes itself. Either way the loop resumes after the pair.
                        if (remove && ActiveWeapons[i].weaponType == WeaponType.LaserGun)
                        {
                            if (!((LaserGun)ActiveWeapons[i]).reverse)
                                ActiveWeapons.RemoveAt(i + 1);
                            else
                            {
                                ActiveWeapons.RemoveAt(i - 1);
                                i--;
                            }
                        }

                        break;
                }
                if (remove)
                {
                    ActiveWeapons.RemoveAt(i);
                    i--;
                }
            }
        }

        /// <summary>
        /// Only while paused, draws MicaToggle weapons whose Y is at or above the active player's.
        /// PostPlayerDraw covers those below, so when paused each toggle is drawn once across the
        /// two calls.
        /// </summary>
        public static void PrePlayerDraw()
        {
            if (Game.isPaused)
            {
                foreach (var item in ActiveWeapons)
                    if (item is MicaToggle && item.Location.Y >= Game.ActivePlayer.Location.Y)
                        item.draw();
            }
        }

        /// <summary>
        /// Runs whether or not the game is paused.
        /// </summary>
        public static void PostPlayerDraw()
        {
            foreach (var item in ActiveWeapons)
                if (item is MicaToggle && item.Location.Y < Game.ActivePlayer.Location.Y)
                    item.draw();
        }

        /// <summary>
        /// AttackTime, AttackDelay and the two texture flags are left unchanged.
        /// </summary>
        public static void Reset()
        {
            ActiveWeapons.Clear();
            SpikedShoeAttack = false;
            SpikedShoeAttackQueue.Clear();
            SpikeStallTimer = 0f;
            IsSummoningMica = false;
            SummoningInProgress = false;
            DismissingInProgress = false;
        }

        /// <summary>
        /// Acts on the first MicaToggle in flight; if there is none, nothing changes. At an invalid
        /// location only a sound plays. Otherwise Mica takes the toggle's facing and location,
        /// resets distanceMoved and becomes the active player, while SummoningInProgress blocks
        /// input. In both cases Mike's attack ends and the toggle is removed.
        /// </summary>
        public static void SummonMica()
        {
            for (int i = 0; i < ActiveWeapons.Count; i++)
                if (ActiveWeapons[i] is MicaToggle)
                {
                    MicaToggle mica = (MicaToggle)ActiveWeapons[i];

                    if (mica.IsInvalidLocation())
                    {
                        Game.audioPlayer.playSFX(AudioPlayer.sfx.mike_hit);
                    }
                    else
                    {
                        SummoningInProgress = true;
                        Game.mica.FacingDirection = mica.FacingDirection;
                        Game.mica.textureOffset = (int)Game.mica.FacingDirection * 3;
                        Game.mica.Location = mica.Location;
                        Game.mica.updateBoundingBox();
                        Game.mica.distanceMoved = 0f;
                        Game.ActivePlayer = Game.mica;
                    }

                    Game.mike.EndAttack();
                    IsSummoningMica = false;

                    ActiveWeapons.RemoveAt(i);
                    return;
                }
        }

        /// <summary>
        /// Only raises the flag, which makes AllowInput false; within this class only Reset clears
        /// it.
        /// </summary>
        public static void DismissMica()
        {
            DismissingInProgress = true;
        }
    }
}
