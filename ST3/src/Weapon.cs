/*
 * Base class for weapon sprites that travel from a starting point and strike things in the current
 * room. setupAttack must run first: it reads the active player's facing and jump state to fix the
 * travel vector, the draw offset and the first animation frame. Subclasses implement attack, which
 * WeaponManager calls once per frame. attack uses updateBoundingBox and the collision helpers,
 * which test the trimmed box against the enemies, items and projectiles of Game's current area and
 * room.
 */
using System.Drawing;

namespace ST3
{
    public abstract class Weapon : Sprite
    {
        /// <summary>
        /// Two frames per direction, in the same order as the Direction cases in setupAttack, plus
        /// weapon_gone; the 17 values match the 17 texels the constructor allocates.
        /// </summary>
        public enum WeaponSpriteValue
        {
            weapon_up_1,
            weapon_up_2,
            weapon_down_1,
            weapon_down_2,
            weapon_left_1,
            weapon_left_2,
            weapon_right_1,
            weapon_right_2,
            weapon_upper_left_1,
            weapon_upper_left_2,
            weapon_upper_right_1,
            weapon_upper_right_2,
            weapon_lower_left_1,
            weapon_lower_left_2,
            weapon_lower_right_1,
            weapon_lower_right_2,
            weapon_gone
        }
        public int numberRemaining = -1;
        /// <summary>
        /// Default reach. SetupAttack passes it to setupAttack as the travel distances, and
        /// subclasses such as Bola replace it in their constructors.
        /// </summary>
        public int travelDistance = 48;
        /// <summary>
        /// Set by checkEnemyCollision to the collisionType of the last enemy hit; Bola ends its
        /// attack when this is not Collision.None.
        /// </summary>
        public Collision collision;
        protected float damage;

        public bool jumpAttack;
        /// <summary>
        /// WeaponManager.SetupAttack discards a new weapon when this is false and jumpAttack came
        /// out true.
        /// </summary>
        public bool allowJumpAttacks = true;
        /// <summary>
        /// False on every new weapon; Bola sets it after 40 units, so its jump attacks cannot hit
        /// before then.
        /// </summary>
        protected bool allowCollisions;

        public AudioPlayer.sfx soundEffect = AudioPlayer.sfx.yoyo;

        /// <summary>
        /// Travel covered so far; it is added to startingLocation and weaponOffset to place the
        /// sprite.
        /// </summary>
        protected PointF distanceAttacked = new PointF();
        protected PointF weaponMovementValue = new PointF();
        /// <summary>
        /// Full travel vector from setupAttack: the sign gives the direction on each axis and the
        /// magnitude gives the reach.
        /// </summary>
        protected PointF attackDistance = new PointF();
        protected PointF weaponOffset = new PointF();
        protected PointF startingLocation = new PointF();

        /// <summary>
        /// Replaced in setupAttack by the active player's facing, and passed to enemy.Hit.
        /// </summary>
        public Direction movingDirection = Direction.None;

        public WeaponType weaponType;
        /// <summary>
        /// First frame for the facing, saved before the jump adjustments; Bola alternates between
        /// it and the next value.
        /// </summary>
        public int startingTextureOffset;

        protected Player Attacker;

        public Weapon()
        {
            texels = new TextureCoordinates[17];
            for (int i = 0; i < 17; i++)
                texels[i] = new TextureCoordinates();
            texture = Game.textures.weaponTexture;
            size = new System.Drawing.Size(16, 16);
        }

        /// <summary>
        /// Trims 16 units off the leading edge and 8 off each side across the travel axis: for Up,
        /// max.Y loses 16 and both X edges move in by 8. The facing is read at call time from the
        /// active player, not from movingDirection. Direction.None leaves the base box untouched.
        /// This method is declared without override, so it runs only through a Weapon-typed
        /// reference.
        /// </summary>
        public void updateBoundingBox()
        {
            base.updateBoundingBox();

            //Baseball Bat does not need this code because it's a different size than all of the
            //other weapons.
            if (!(this is BaseballBat))
            {
                switch (Game.ActivePlayer.FacingDirection)
                {
                    case Direction.Up:
                        boundingBox.min.X += 8;
                        boundingBox.max.X -= 8;
                        boundingBox.max.Y -= 16;
                        break;
                    case Direction.Down:
                        boundingBox.min.X += 8;
                        boundingBox.max.X -= 8;
                        boundingBox.min.Y += 16;
                        break;
                    case Direction.Left:
                        boundingBox.min.X += 16;
                        boundingBox.min.Y += 8;
                        boundingBox.max.Y -= 8;
                        break;
                    case Direction.Right:
                        boundingBox.max.X -= 16;
                        boundingBox.min.Y += 8;
                        boundingBox.max.Y -= 8;
                        break;
                    // Diagonal facings trim both leading edges by 16 and narrow neither side.
                    case Direction.UpperLeft:
                        boundingBox.min.X += 16;
                        boundingBox.max.Y -= 16;
                        break;
                    case Direction.UpperRight:
                        boundingBox.max.X -= 16;
                        boundingBox.max.Y -= 16;
                        break;
                    case Direction.LowerLeft:
                        boundingBox.min.X += 16;
                        boundingBox.min.Y += 16;
                        break;
                    case Direction.LowerRight:
                        boundingBox.max.X -= 16;
                        boundingBox.min.Y += 16;
                        break;
                }
            }
        }

        /// <summary>
        /// The facing comes from the active player, not a parameter, so any movingDirection the
        /// caller set is replaced. Up adds 16 to the vertical reach: 512 becomes 528, with a
        /// 16-unit upward offset. With Direction.None no case runs, so attackDistance, weaponOffset
        /// and textureOffset keep their earlier values.
        /// </summary>
        public virtual void setupAttack(float horizontalTravelDistance, float verticalTravelDistance, PointF startingLocation, Player attacker)
        {
            this.startingLocation.X = startingLocation.X;
            this.startingLocation.Y = startingLocation.Y;
            movingDirection = Game.ActivePlayer.FacingDirection;
            Attacker = attacker;
            switch (Game.ActivePlayer.FacingDirection)
            {
                case Direction.Up:
                    attackDistance.X = 0;
                    attackDistance.Y = verticalTravelDistance + 16;
                    weaponOffset.X = 0;
                    weaponOffset.Y = 16;
                    textureOffset = (int)WeaponSpriteValue.weapon_up_1;
                    break;
                case Direction.Down:
                    attackDistance.X = 0;
                    attackDistance.Y = -verticalTravelDistance;
                    weaponOffset.X = 0;
                    weaponOffset.Y = -16;
                    textureOffset = (int)WeaponSpriteValue.weapon_down_1;
                    break;
                case Direction.Left:
                    attackDistance.X = -horizontalTravelDistance;
                    attackDistance.Y = 0;
                    weaponOffset.X = -16;
                    weaponOffset.Y = 8;
                    textureOffset = (int)WeaponSpriteValue.weapon_left_1;
                    break;
                case Direction.Right:
                    attackDistance.X = horizontalTravelDistance;
                    attackDistance.Y = 0;
                    weaponOffset.X = 16;
                    weaponOffset.Y = 8;
                    textureOffset = (int)WeaponSpriteValue.weapon_right_1;
                    break;
                case Direction.UpperLeft:
                    attackDistance.X = -horizontalTravelDistance;
                    attackDistance.Y = verticalTravelDistance;
                    weaponOffset.X = 0;
                    weaponOffset.Y = 0;
                    textureOffset = (int)WeaponSpriteValue.weapon_upper_left_1;
                    break;
                case Direction.UpperRight:
                    attackDistance.X = horizontalTravelDistance;
                    attackDistance.Y = verticalTravelDistance;
                    weaponOffset.X = 0;
                    weaponOffset.Y = 0;
                    textureOffset = (int)WeaponSpriteValue.weapon_upper_right_1;
                    break;
                case Direction.LowerLeft:
                    attackDistance.X = -horizontalTravelDistance;
                    attackDistance.Y = -verticalTravelDistance;
                    weaponOffset.X = 0;
                    weaponOffset.Y = 0;
                    textureOffset = (int)WeaponSpriteValue.weapon_lower_left_1;
                    break;
                case Direction.LowerRight:
                    attackDistance.X = horizontalTravelDistance;
                    attackDistance.Y = -verticalTravelDistance;
                    weaponOffset.X = 0;
                    weaponOffset.Y = 0;
                    textureOffset = (int)WeaponSpriteValue.weapon_lower_right_1;
                    break;
            }
            // This is captured before the jump branch, so the lower-left and lower-right frames
            // chosen there for Left and Right are not stored here.
            startingTextureOffset = textureOffset;
            // Mid-jump, Up and Down reach 16 units further vertically. Upward diagonals reach 8
            // less, and downward ones 8 further: LowerLeft with 512 gives -520. The offset Y
            // changes for every facing.
            if (Game.ActivePlayer.midjump)
            {
                jumpAttack = true;
                switch (Game.ActivePlayer.FacingDirection)
                {
                    case Direction.Up:
                        attackDistance.Y = verticalTravelDistance + 16;
                        weaponOffset.Y = 16;
                        break;
                    case Direction.Down:
                        attackDistance.Y = (-1) * verticalTravelDistance - 16;
                        weaponOffset.Y = 0;
                        break;
                    case Direction.Left:
                        weaponOffset.Y = 16;
                        textureOffset = (int)WeaponSpriteValue.weapon_lower_left_1;
                        break;
                    case Direction.Right:
                        weaponOffset.Y = 16;
                        textureOffset = (int)WeaponSpriteValue.weapon_lower_right_1;
                        break;
                    case Direction.UpperLeft:
                        attackDistance.Y = verticalTravelDistance - 8;
                        weaponOffset.Y = 32;
                        break;
                    case Direction.UpperRight:
                        attackDistance.Y = verticalTravelDistance - 8;
                        weaponOffset.Y = 32;
                        break;
                    case Direction.LowerLeft:
                        attackDistance.Y = (-1) * verticalTravelDistance - 8;
                        weaponOffset.Y = 32;
                        break;
                    case Direction.LowerRight:
                        attackDistance.Y = (-1) * verticalTravelDistance - 8;
                        weaponOffset.Y = 32;
                        break;
                }
            }
            else
                jumpAttack = false;
        }

        /// <summary>
        /// Called once per frame by WeaponManager.Update; returning true has the weapon removed
        /// from the active list.
        /// </summary>
        public abstract bool attack(float xPos, float yPos);

        #region Check Collision
        /// <summary>
        /// Does not stop at the first hit, so one frame can hit several enemies, and collision ends
        /// up holding the last one's type.
        /// </summary>
        protected void checkAllEnemyCollisions()
        {
            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.enemyList.Count; i++)
            {
                checkEnemyCollision(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.enemyList[i]);
            }
        }

        /// <summary>
        /// Only single hearts and stars can be picked up by a weapon.
        /// </summary>
        protected void checkAllItemCollisions()
        {
            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].items.itemList.Count; i++)
            {
                if ((Game.areas[Game.currentArea].rooms[Game.currentRoom].items.itemList[i] is HeartSingleItem) || (Game.areas[Game.currentArea].rooms[Game.currentRoom].items.itemList[i] is StarItem))
                    checkItemCollision(Game.areas[Game.currentArea].rooms[Game.currentRoom].items.itemList[i]);
            }
        }

        /// <summary>
        /// Returns the list index of the first projectile touched, or -1 if there is none.
        /// </summary>
        protected int checkAllProjectileCollisions()
        {
            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Count; i++)
            {
                bool collided = checkProjectileCollision(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList[i]);
                if (collided)
                    return i;
            }
            return -1;
        }

        protected void checkEnemyCollision(Enemy enemy)
        {
            // Enemies already marked hit, or not visible, are skipped.
            if (!enemy.hit && enemy.isVisible)
            {
                // A reflected projectile damages only IDamagedByReflection enemies, and a Dimhag
                // or PirateGhoul only while it is attacking. Other weapons never damage such
                // enemies.
                if (this is ReflectedProjectile)
                {
                    if (enemy is IDamagedByReflection)
                    {
                        if (enemy is Dimhag && ((Dimhag)enemy).state != Dimhag.State.Attacking)
                            return;
                        else if (enemy is PirateGhoul && ((PirateGhoul)enemy).state != PirateGhoul.State.Attacking)
                            return;
                    }
                    else
                        return;
                }
                else if (enemy is IDamagedByReflection)
                    return;

                // An enemy at zero health is neither hit nor recorded in collision.
                if (boundingBox.Intersects(enemy.boundingBox) && enemy.Health > 0)
                {
                    collision = enemy.collisionType;
                    enemy.Hit(damage, movingDirection, Attacker);
                }
            }
        }

        protected void checkItemCollision(Item item)
        {
            if (!item.retrieved && boundingBox.Intersects(item.boundingBox))
            {
                item.retrieveItem();
            }
        }

        protected bool checkProjectileCollision(Projectile projectile)
        {
            // Only Dimhag and PirateGhoul projectiles register; every other type gives false.
            if (projectile.projectileType == Projectile.ProjectileType.Dimhag || projectile.projectileType == Projectile.ProjectileType.PirateGhoul)
            {
                if (boundingBox.Intersects(projectile.boundingBox))
                {
                    return true;
                }
            }
            return false;
        }
        #endregion
    }
}
