/*
 * Drives the player sprite one grid cell at a time on a 32-pixel grid: it walks, jumps, attacks
 * (including a spiked-shoe combo that visits each on-screen enemy in turn), takes hits, drowns,
 * dies, and picks the sprite-sheet frame for each of these states. Fields such as movingDirection,
 * collision, onTile, onWater, midjump, midattack, distanceMoved and textureOffset carry state from
 * one frame to the next, and the class also reads and writes static game state in Game,
 * WeaponManager and InventoryManager. The per-frame entry points are move, jump, attack, death,
 * drown and the update and collision-check methods, all called from outside.
 * checkForObjectCollisions must fill in collision for the cell ahead before move or a jump uses
 * it; setupJump runs that scan itself. Each timed effect advances by Game.elapsedTime, so all
 * durations are in seconds.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Tao.OpenGl;
using Tao.FreeGlut;
using Tao.OpenAl;

namespace ST3
{
    /// <summary>
    /// Abstract base for player characters. Subclasses may override CanChangeRooms, reset,
    /// updateFrozenAndFlashTimes and EndDrown; the rest of the behaviour is shared.
    /// </summary>
    public abstract class Player : Sprite
    {
        /// <summary>
        /// Backing field for FacingDirection. reset writes it directly, so a reset does not go
        /// through the setter's stallTime logic.
        /// </summary>
        private Direction facingDirection;

        /// <summary>
        /// Sprite sheets for the five looks. UpdateTexture chooses among the last four from the
        /// anklet and Vitamin X state, and hitTexture alternates with that choice while the player
        /// flashes after a hit.
        /// </summary>
        public uint normalTexture, hitTexture, ankletTexture, vitaminxTexture, vitaminxAnkletTexture;
        public int textureOffsetBeforePause;

        /// <summary>
        /// collision holds what the latest object scan found in the cell ahead along
        /// movingDirection, and move refuses to step unless it is None. enemyCollision stays set
        /// from a hit until updateFrozenAndFlashTimes clears it, and while it is set
        /// checkForEnemyCollisions does nothing.
        /// </summary>
        public Collision collision, enemyCollision;

        /// <summary>
        /// Death animation state. deathTime is also the clock for drown, and
        /// startingXLocationOfDeath is the centre line the rising body sways around.
        /// </summary>
        private float deathTime;
        private bool IsDead;
        private float distanceMovedDeathY;
        private float startingXLocationOfDeath;

        /// <summary>
        /// Time since the hit texture last toggled; the texture toggles each time this passes 0.1
        /// s.
        /// </summary>
        public float flashTime;
        /// <summary>
        /// Time since the lost-weapons flicker last toggled visibility; the flicker toggles each
        /// time this passes 0.1 s.
        /// </summary>
        private float lostWeaponsFlashTimer;
        /// <summary>
        /// Clock for the four-phase warp animation. It wraps to 0 after 0.32 s.
        /// </summary>
        private float warpTimer;

        /// <summary>
        /// Set by an Enemy_Lose_Weapon hit and cleared by updateLostWeapons when lostWeaponsTimer
        /// reaches 18.
        /// </summary>
        public bool lostWeapons;
        /// <summary>
        /// While invisible is set, textureOffset is forced to 100 (the tiny texel region set up for
        /// index 100). textureOffsetBeforeInvisible remembers the real frame so it can be put back.
        /// </summary>
        private bool invisible;
        private int textureOffsetBeforeInvisible;
        /// <summary>
        /// onTile is set when the player stands on a Tile-type object. While set, move does not
        /// shift the position, and a jump that starts with it set and with a direction covers one
        /// cell.
        /// </summary>
        private bool onTile;
        public bool onWater, onQuicksand;
        private bool onTrigger;
        /// <summary>
        /// resetCollision copies onWarp into lastOnWarp before clearing it, so onWarp != lastOnWarp
        /// after a scan marks the first frame the player stands on stairs or quicksand.
        /// </summary>
        public bool onWarp;
        private bool lastOnWarp;

        public bool isJumping, isAttacking, isFrozen, isMoving;
        public bool isWearingAnklet, CanJumpTwoSpaces;
        public float distanceMoved;

        /// <summary>
        /// autoMoveDirection is the direction the player keeps walking in while Game.stencilMode is
        /// on.
        /// </summary>
        public Direction movingDirection = Direction.None;
        public Direction jumpingDirection = Direction.None;
        public Direction attackingDirection = Direction.None;
        public Direction autoMoveDirection = Direction.None;

        public Shadow shadow = new Shadow();
        /// <summary>
        /// Seconds since the last hit. It is set to 0 on a hit and to 4 by reset. Below 1 the
        /// player is frozen, below 3.5 it flashes, and from 3.5 it stops counting and the hit is
        /// over.
        /// </summary>
        public float frozenTime = 4f;
        /// <summary>
        /// Set to 0 by the FacingDirection setter whenever the facing changes, and back to 0.4 by
        /// reset.
        /// </summary>
        public float stallTime = 0.4f;

        /// <summary>
        /// Whether the current jump is in its rising or falling half; jumping switches it at the
        /// apex and again on landing.
        /// </summary>
        private JumpOrientation jumpOrientation;
        public JumpType jumpType;
        /// <summary>
        /// Counts up from 0 after a lose-weapon hit. A value of 18 or more means the effect is off,
        /// which is why both the initial value and reset use 18.
        /// </summary>
        private float lostWeaponsTimer = 18f;
        public bool midjump;
        /// <summary>
        /// Length of one walking step in pixels. move also uses it as the speed, so distanceMoved
        /// grows 32 px per second and a step takes one second.
        /// </summary>
        private float desiredDistance = 32f;
        /// <summary>
        /// Position at take-off. The spiked-shoe attack uses it to put the player back where the
        /// jump began.
        /// </summary>
        public float startingYLocationOfJump, startingXLocationOfJump;
        private bool midattack;
        /// <summary>
        /// Distance covered so far in the current jump phase, per axis.
        /// </summary>
        public PointF distanceJumped = new PointF(0f, 0f);
        /// <summary>
        /// Total jump distance per axis, signed by direction. For a standing or horizontal hop the
        /// Y value is negated at the apex so the fall goes back down.
        /// </summary>
        private PointF jumpDistance = new PointF(0f, 0f);
        /// <summary>
        /// Divides jumpDistance to get the part covered while rising. A divider of 2 splits the
        /// travel into two halves around the apex, and 1 means the full amount rises and then the
        /// same amount falls.
        /// </summary>
        private PointF jumpDistanceDivider = new PointF(1f, 1f);


        /// <summary>
        /// Turning to a new facing resets stallTime to 0, while setting the same facing again
        /// leaves it alone.
        /// </summary>
        public Direction FacingDirection
        {
            get { return facingDirection; }
            set
            {
                if (facingDirection != value)
                    stallTime = 0f;
                facingDirection = value;
            }
        }
        /// <summary>
        /// Players whose override returns false are kept inside the room by checkEdgesOfRoom and
        /// ignore passages, stairs and quicksand.
        /// </summary>
        public virtual bool CanChangeRooms
        {
            get { return true; }
        }

        /// <summary>
        /// Loads all five sprite sheets, builds the frame table, then calls reset to set the start
        /// position and clear all state.
        /// </summary>
        public Player()
        {
            this.normalTexture = Texture.LoadTGA(@"images\mike-normal.tga");
            this.hitTexture = Texture.LoadTGA(@"images\mike-hit.tga");
            this.ankletTexture = Texture.LoadTGA(@"images\mike-anklet.tga");
            this.vitaminxTexture = Texture.LoadTGA(@"images\mike-vitaminx.tga");
            this.vitaminxAnkletTexture = Texture.LoadTGA(@"images\mike-vitaminx-anklet.tga");
            this.texture = normalTexture;
            this.size = new Size(16, 32);
            // One TextureCoordinates per sprite frame; textureOffset indexes this array, so its
            // values must stay within 0 to 141.
            this.texels = new TextureCoordinates[142];
            for (int i = 0; i < 142; i++)
            {
                this.texels[i] = new TextureCoordinates();
            }
            this.setupTextureCoordinates(TextureValue.none);
            this.reset();
        }

        /// <summary>
        /// Puts the player back at (224, 136) facing up, with every movement, jump, attack, hit,
        /// death and item flag cleared. resetCollision runs after onTrigger is cleared, which also
        /// shifts onWarp into lastOnWarp and clears it.
        /// </summary>
        public virtual void reset()
        {
            this.Location = new PointF(224, 136);
            this.texture = this.normalTexture;
            this.textureOffset = 0;
            this.collision = Collision.None;
            this.enemyCollision = Collision.None;
            this.distanceMoved = 0f;
            this.distanceJumped.X = 0f;
            this.distanceJumped.Y = 0f;
            this.jumpOrientation = JumpOrientation.Rising;
            this.onTile = false;
            this.onWater = false;
            this.onTrigger = false;
            this.onQuicksand = false;
            this.resetCollision();
            this.midattack = false;
            this.midjump = false;
            this.IsDead = false;
            this.deathTime = 0f;
            this.distanceMovedDeathY = 0f;
            this.stallTime = 0.4f;
            this.frozenTime = 4f;
            this.warpTimer = 0f;
            this.isMoving = false;
            this.movingDirection = Direction.None;
            this.facingDirection = Direction.Up;
            this.isJumping = false;
            this.jumpingDirection = Direction.None;
            this.isAttacking = false;
            this.attackingDirection = Direction.None;
            this.autoMoveDirection = Direction.None;
            this.isFrozen = false;
            this.lostWeaponsTimer = 18f;
            this.lostWeapons = false;
            this.invisible = false;
            this.isWearingAnklet = false;
        }

        /// <summary>
        /// While the game is paused on this player's turn, and no Try Your Luck Sign, Anklet or
        /// Vitamin X is in use and no spiked-shoe attack is running, the sprite is drawn 32 wide.
        /// That width matches the double-width cell at texels[99].
        /// </summary>
        public override void draw()
        {
            if (Game.ActivePlayer == this && Game.isPaused && InventoryManager.ItemBeingUsed != ItemType.TryYourLuckSign && InventoryManager.ItemBeingUsed != ItemType.Anklet && InventoryManager.ItemBeingUsed != ItemType.VitaminX && !WeaponManager.SpikedShoeAttack)
            {
                this.size.Width = 32;
            }
            base.draw();
            // Width goes back to 16 after every draw, so the wide size never lasts past one draw
            // call.
            this.size.Width = 16;
        }

        /// <summary>
        /// Maps each frame index to a cell of a sprite sheet 1024 texels wide, split into four rows
        /// by t in quarters. Cells are 16 wide except index 99. Frames 0 to 23 (walking, three per
        /// direction) and 24 to 47 (jump, then two attack frames per direction) take the first two
        /// rows. Frames 48 to 71 and 72 to 98 (drowning at 72 and up, death at 96 to 98) follow on
        /// the next rows.
        /// </summary>
        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            // Cell i covers s from i*16/1024 to (i*16+16)/1024. For example, index 3 spans 48/1024
            // to 64/1024 with t from 0.75 to 1.
            for (uint i = 0; i < 24; i++)
            {
                texels[i].s[0] = ((float)i * 16) / 1024;
                texels[i].t[0] = 3f / 4f;
                texels[i].s[1] = ((float)i * 16 + 16) / 1024;
                texels[i].t[1] = 1f;
            }
            for (uint i = 0; i < 24; i++)
            {
                texels[i + 24].s[0] = ((float)i * 16) / 1024;
                texels[i + 24].t[0] = 2f / 4f;
                texels[i + 24].s[1] = ((float)i * 16 + 16) / 1024;
                texels[i + 24].t[1] = 3f / 4f;
            }
            for (uint i = 0; i < 24; i++)
            {
                texels[i + 24 * 2].s[0] = ((float)i * 16) / 1024;
                texels[i + 24 * 2].t[0] = 1f / 4f;
                texels[i + 24 * 2].s[1] = ((float)i * 16 + 16) / 1024;
                texels[i + 24 * 2].t[1] = 2f / 4f;
            }
            // This row has 27 cells, so it runs from 0 to 432 texels wide.
            for (uint i = 0; i < 27; i++)
            {
                texels[i + 24 * 3].s[0] = ((float)i * 16) / 1024;
                texels[i + 24 * 3].t[0] = 0f;
                texels[i + 24 * 3].s[1] = ((float)i * 16 + 16) / 1024;
                texels[i + 24 * 3].t[1] = 1f / 4f;
            }
            // Index 99 is the one 32-texel-wide cell. It starts at 432, right after the 27 cells
            // of the row before it, and is the cell draw widens the sprite for.
            texels[99].s[0] = 27f * 16 / 1024;
            texels[99].t[0] = 0f;
            texels[99].s[1] = (27f * 16 + 32) / 1024;
            texels[99].t[1] = 1f / 4f;
            // Index 100 is a one-texel-wide sliver. It is the frame used while hidden, in
            // lost-weapons flicker, late drowning, and in checks such as textureOffset != 100.
            texels[100].s[0] = 0f;
            texels[100].t[0] = 0f / 768;
            texels[100].s[1] = 1f / 1024;
            texels[100].t[1] = 2f / 256;
            // Indices 101 to 106 continue the t 0.5 to 0.75 row from x 384, right after that row's
            // 24 cells end at 384.
            for (uint i = 0; i < 6; i++)
            {
                texels[i + 101].s[0] = (384f + i * 16f) / 1024;
                texels[i + 101].t[0] = 0.5f;
                texels[i + 101].s[1] = (384f + i * 16f + 16f) / 1024;
                texels[i + 101].t[1] = 0.75f;
            }
            for (uint i = 0; i < 6; i++)
            {
                texels[i + 107].s[0] = (384f + i * 16f) / 1024;
                texels[i + 107].t[0] = 0.75f;
                texels[i + 107].s[1] = (384f + i * 16f + 16f) / 1024;
                texels[i + 107].t[1] = 1f;
            }
            // Indices 113 to 122 sit in the t 0.25 to 0.5 row from x 384. The warp animation uses
            // 113 and 114.
            for (uint i = 0; i < 10; i++)
            {
                texels[i + 113].s[0] = (384f + i * 16f) / 1024;
                texels[i + 113].t[0] = 0.25f;
                texels[i + 113].s[1] = (384f + i * 16f + 16f) / 1024;
                texels[i + 113].t[1] = 0.5f;
            }
            // Indices 123 to 129 start at 464 in the t 0 to 0.25 row, just past the wide cell at
            // 432 to 464.
            for (uint i = 0; i < 7; i++)
            {
                texels[i + 123].s[0] = (464f + i * 16f) / 1024;
                texels[i + 123].t[0] = 0f / 256;
                texels[i + 123].s[1] = (464f + i * 16f + 16f) / 1024;
                texels[i + 123].t[1] = 1f / 4f;
            }
            // Indices 130 to 137 pick up the t 0.75 to 1 row at 480, where the six cells at 107 to
            // 112 (384 to 480) end.
            for (uint i = 0; i < 8; i++)
            {
                texels[i + 130].s[0] = (480f + i * 16f) / 1024;
                texels[i + 130].t[0] = 0.75f;
                texels[i + 130].s[1] = (480f + i * 16f + 16f) / 1024;
                texels[i + 130].t[1] = 1f;
            }
            // Indices 138 to 141 pick up the t 0.5 to 0.75 row at 480, after 101 to 106. These are
            // the spiked-shoe frames set in setupSpikeShoeAttack and spikeShoeAttack.
            for (uint i = 0; i < 4; i++)
            {
                texels[i + 138].s[0] = (480f + i * 16f) / 1024;
                texels[i + 138].t[0] = 0.5f;
                texels[i + 138].s[1] = (480f + i * 16f + 16f) / 1024;
                texels[i + 138].t[1] = 3f / 4f;
            }
        }

        /// <summary>
        /// Clears the per-scan results so each checkForObjectCollisions call starts fresh. onTile,
        /// onWater and onQuicksand are not cleared here, so they last across scans.
        /// </summary>
        public void resetCollision()
        {
            this.collision = Collision.None;
            this.onTrigger = false;
            // The previous frame's warp state is saved before clearing, so a later scan can tell
            // whether the player has just stepped onto stairs or quicksand.
            lastOnWarp = onWarp;
            onWarp = false;
        }

        /// <summary>
        /// Picks one of four sheets from two flags. For example, anklet worn with Vitamin X active
        /// gives vitaminxAnkletTexture, and neither gives normalTexture.
        /// </summary>
        public void UpdateTexture()
        {
            if (isWearingAnklet)
            {
                if (InventoryManager.IsUsingVitaminX)
                    texture = vitaminxAnkletTexture;
                else
                    texture = ankletTexture;
            }
            else if (InventoryManager.IsUsingVitaminX)
                texture = vitaminxTexture;
            else
                texture = normalTexture;
        }

        /// <summary>
        /// Runs the after-hit sequence from frozenTime, which a hit sets to 0. From 0 to 1 s the
        /// player stays frozen. From 1 to 3.5 s it shows the standing frame again. From 3.5 s on,
        /// enemyCollision is cleared so checkForEnemyCollisions can register a new hit. The method
        /// also plays the short warp flicker while standing on stairs or quicksand during a fade.
        /// </summary>
        public virtual void updateFrozenAndFlashTimes()
        {
            // Player is hit
            if (frozenTime < 3.5f)
            {
                // Flashing lasts through both the frozen and the recovery phase. At 0.016 s per
                // frame the texture flips about every seventh frame, once 0.112 s has built up.
                flashTime += Game.elapsedTime;
                if (flashTime > 0.1f)
                {
                    if (texture != this.hitTexture)
                        texture = this.hitTexture;
                    else
                        UpdateTexture();
                    flashTime = 0f;
                }
            }

            // Player first hit - didn't die
            if (frozenTime < 1f)
                frozenTime += Game.elapsedTime;

            // Player is standing after hit
            else if (frozenTime >= 1f && frozenTime < 3.5f)
            {
                // The first frame past 1 s turns isFrozen off and puts back the standing frame for
                // the current facing. Later frames only keep counting.
                frozenTime += Game.elapsedTime;
                if (isFrozen)
                {
                    textureOffset = ((int)FacingDirection * 3);
                    isFrozen = false;
                }
            }
            else
            {
                // Once frozenTime has reached 3.5 it no longer grows, so this branch runs every
                // frame afterward. It keeps enemyCollision cleared and the texture matching the
                // current anklet and Vitamin X state.
                enemyCollision = Collision.None;
                UpdateTexture();
            }

            // Player is going in a warp
            if (this.onWarp && this.textureOffset != 100 && Game.fadeTime < Game.fadeLength)
            {
                // The warp animation only plays on these three room textures. Elsewhere standing
                // on a warp changes no frame here.
                if (Game.currentTexture == Game.textures.objectTexture10 ||
                    Game.currentTexture == Game.textures.objectTexture11 ||
                    Game.currentTexture == Game.textures.objectTextureDark4)
                {
                    // Sound plays only on the frame onWarp first turned true, because
                    // resetCollision made lastOnWarp the previous frame's value.
                    if (onWarp != lastOnWarp) 
                        Game.audioPlayer.playSFX(AudioPlayer.sfx.jump_long);
                    warpTimer += Game.elapsedTime;
                    // Cycles standing frame, frame 113, standing frame, frame 114, each for 0.08
                    // s. Past 0.32 s the timer wraps to 0, and that frame keeps the offset already
                    // shown.
                    if (warpTimer < .08f)
                    {
                        textureOffset = ((int)FacingDirection * 3);
                    }
                    else if (warpTimer < .16f)
                    {
                        textureOffset = 113;
                    }
                    else if (warpTimer < .24f)
                    {
                        textureOffset = ((int)FacingDirection * 3);
                    }
                    else if (warpTimer < .32f)
                    {
                        textureOffset = 114;
                    }
                    else
                        warpTimer = 0f;
                }
            }
        }

        /// <summary>
        /// While the 18-second lose-weapon effect runs, the sprite flickers by switching between
        /// its real frame and the hidden frame 100 every 0.1 s. When the timer reaches 18, the
        /// flags are cleared and the saved frame is put back.
        /// </summary>
        public void updateLostWeapons()
        {
            if (this.lostWeaponsTimer < 18f)
            {
                this.lostWeaponsTimer += Game.elapsedTime;

                // Returns right after restoring, so the flicker steps below never run on the
                // closing frame.
                if (this.lostWeaponsTimer >= 18f)
                {
                    this.lostWeapons = false;
                    this.invisible = false;
                    this.textureOffset = this.textureOffsetBeforeInvisible;
                    return;
                }

                // During a hit the hit texture is forced every frame here, which overrides the
                // flash toggling in updateFrozenAndFlashTimes while weapons are lost.
                if (this.frozenTime < 3.5f)
                {
                    this.texture = this.hitTexture;
                }

                this.lostWeaponsFlashTimer += Game.elapsedTime;

                // Saves the current frame unless it is the hidden one, so a restore always brings
                // back a real frame and never 100.
                if (this.textureOffset != 100)
                {
                    this.textureOffsetBeforeInvisible = this.textureOffset;
                }

                // Toggles visibility every 0.1 s. Becoming visible restores the saved frame at
                // once, and becoming invisible waits for the step below.
                if (this.lostWeaponsFlashTimer > 0.1f)
                {
                    if (this.invisible)
                    {
                        this.textureOffset = this.textureOffsetBeforeInvisible;
                        this.invisible = false;
                    }
                    else
                    {
                        this.invisible = true;
                    }
                    this.lostWeaponsFlashTimer = 0f;
                }

                // Reapplied every frame because other code, such as move, writes textureOffset
                // each frame and would otherwise show the sprite again.
                if (this.invisible)
                {
                    this.textureOffset = 100;
                }
            }
        }

        /// <summary>
        /// Advances the current one-cell step by 32 px per second and shifts the position unless
        /// something blocks it. When the step completes, snaps the position to the grid. Then picks
        /// the walking frame from how far into the step the player is. Game.flags.moving is cleared
        /// when a step ends, and forced on in stencil mode.
        /// </summary>
        public void move()
        {
            // While a summon or dismiss runs, movement stops and the step counter is left as it
            // is.
            if (WeaponManager.SummoningInProgress || WeaponManager.DismissingInProgress)
            {
                Game.flags.moving = false;
                return;
            }

            float moveDistance = 0f;
            bool stepFinished = false;

            // distanceMoved grows even when movement is blocked below, so a blocked step still
            // takes its full second and still animates.
            this.distanceMoved += this.desiredDistance * Game.elapsedTime;
            moveDistance = this.desiredDistance * Game.elapsedTime;

            // In stencil mode the player walks on its own in autoMoveDirection, and any collision
            // from the scan is ignored.
            if (Game.stencilMode)
            {
                this.collision = Collision.None;
                this.movingDirection = this.autoMoveDirection;
                Game.flags.moving = true;
            }

            // Trims the overshoot on the last frame so the step covers exactly 32 px. For example,
            // distanceMoved 31.5 plus 1.6 gives 33.1, and moveDistance becomes 1.6 − 1.1 = 0.5.
            if (this.distanceMoved > this.desiredDistance)
            {
                moveDistance -= this.distanceMoved - this.desiredDistance;
                Game.flags.moving = false;
                this.distanceMoved = 0f;
                stepFinished = true;
            }

            // The position changes only with nothing ahead, not on a tile, no room transition and
            // not in quicksand. Up is +Y, and diagonals move the full distance on both axes.
            if (collision == Collision.None && !this.onTile &&
                !Game.roomTransitioning && !this.onQuicksand)
            {
                switch (this.movingDirection)
                {
                    case Direction.Up:
                        this.Location.Y += moveDistance;
                        break;
                    case Direction.Down:
                        this.Location.Y -= moveDistance;
                        break;
                    case Direction.Left:
                        this.Location.X -= moveDistance;
                        break;
                    case Direction.Right:
                        this.Location.X += moveDistance;
                        break;
                    case Direction.UpperLeft:
                        this.Location.X -= moveDistance;
                        this.Location.Y += moveDistance;
                        break;
                    case Direction.UpperRight:
                        this.Location.X += moveDistance;
                        this.Location.Y += moveDistance;
                        break;
                    case Direction.LowerLeft:
                        this.Location.X -= moveDistance;
                        this.Location.Y -= moveDistance;
                        break;
                    case Direction.LowerRight:
                        this.Location.X += moveDistance;
                        this.Location.Y -= moveDistance;
                        break;
                }
            }
            // Snapping happens once per completed step, on the frame distanceMoved passed 32.
            if (stepFinished)
            {
                // When an auto-walk step ends off a tile, auto direction becomes Left for any
                // left-moving direction and Right for every other one. Facing goes through the
                // property, so turning also resets stallTime.
                if (Game.stencilMode && !this.onTile)
                {
                    if (this.movingDirection == Direction.Left ||
                        this.movingDirection == Direction.UpperLeft ||
                        this.movingDirection == Direction.LowerLeft)
                    {
                        this.autoMoveDirection = Direction.Left;
                    }
                    else
                    {
                        this.autoMoveDirection = Direction.Right;
                    }
                    this.FacingDirection = this.autoMoveDirection;
                }

                Direction direction = this.movingDirection;
                this.movingDirection = Direction.None;

                // Adding 0.1 before truncating removes float drift. For example, 167.96 becomes
                // (int)168.06 = 168, where plain truncation would give 167.
                this.Location.X = (int)(this.Location.X + 0.1f);
                this.Location.Y = (int)(this.Location.Y + 0.1f);
                switch (direction)
                {
                    case Direction.Up:
                    case Direction.UpperLeft:
                    case Direction.UpperRight:
                        {
                            // Rows lie at Y = 32*n + 8. Moving up rounds to the nearer of the rows
                            // at or above. For example, Y = 200 gives n = 6, and 200 ≤ 216, so Y
                            // becomes 200. Y = 220 gives 232.
                            int lineDivisor = (int)(this.Location.Y / 32);
                            if (this.Location.Y > lineDivisor * 32 + 8 + 16)
                            {
                                this.Location.Y = (lineDivisor + 1) * 32 + 8;
                                break;
                            }
                            this.Location.Y = lineDivisor * 32 + 8;
                            break;
                        }
                    case Direction.Down:
                    case Direction.LowerLeft:
                    case Direction.LowerRight:
                        {
                            int lineDivisor2 = (int)(this.Location.Y / 32);
                            // The > -16 and < +16 checks are for Knee Coaster in 704 because the spacing is so tight
                            if (this.Location.Y > lineDivisor2 * 32 + 8 - 16)
                            {
                                this.Location.Y = lineDivisor2 * 32 + 8;
                                break;
                            }
                            this.Location.Y = (lineDivisor2 - 1) * 32 + 8;
                            break;
                        }
                }
                switch (direction)
                {
                    case Direction.Left:
                    case Direction.UpperLeft:
                    case Direction.LowerLeft:
                        {
                            // Columns lie at X = 32*n. Moving left snaps to the column at the
                            // start of the current 32-px band.
                            int columnDivisor = (int)(this.Location.X / 32);
                            if (this.Location.X > columnDivisor * 32 - 16)
                            {
                                this.Location.X = columnDivisor * 32;
                                break;
                            }
                            this.Location.X = (columnDivisor - 1) * 32;
                            break;
                        }
                    case Direction.Right:
                    case Direction.UpperRight:
                    case Direction.LowerRight:
                        {
                            // Moving right rounds to the nearer column. For example, X = 50 gives
                            // n = 1, and 50 > 48, so X becomes 64. X = 40 becomes 32.
                            int columnDivisor2 = (int)(this.Location.X / 32);
                            if (this.Location.X > columnDivisor2 * 32 + 16)
                            {
                                this.Location.X = (columnDivisor2 + 1) * 32;
                                break;
                            }
                            this.Location.X = columnDivisor2 * 32;
                            break;
                        }
                }
            }
            
            // Walking cycle per step is frames 0, 1, 2, 1 of the facing's group of three, each
            // held for 8 px. A finished step has distanceMoved reset to 0, so it shows frame 0,
            // the standing pose.
            if (this.distanceMoved <= 8f)
            {
                textureOffset = ((int)FacingDirection * 3);
            }
            else if (this.distanceMoved > 8f && this.distanceMoved <= 16f)
            {
                textureOffset = ((int)FacingDirection * 3 + 1);
            }
            else if (this.distanceMoved > 16f && this.distanceMoved <= 24f)
            {
                textureOffset = ((int)FacingDirection * 3 + 2);
            }
            else
            {
                textureOffset = ((int)FacingDirection * 3 + 1);
            }
        }

        /// <summary>
        /// Picks the jump kind and distance from what lies ahead. A Tile ahead, or stepping off a
        /// tile while moving, covers one cell (32). Water ahead covers 64, or 96 when two cells of
        /// water can be crossed. Anything else is a jump in place. The dividers and take-off
        /// position are then set for jumping.
        /// </summary>
        private void setupJump()
        {
            // The scan fills in collision for the cell ahead along movingDirection, which the
            // branches below read.
            this.checkForObjectCollisions();

            float xJumpDistance = 0f;
            float yJumpDistance = 0f;
            jumpType = JumpType.Unknown;

            if (this.collision == Collision.Tile)
            {
                xJumpDistance = 32f;
                yJumpDistance = 32f;
            }
            else if (this.collision == Collision.Water)
            {
                // Clearing one cell of water lands two cells away, which is 64 px.
                xJumpDistance = 64f;
                yJumpDistance = 64f;

                // With the anklet or CanJumpTwoSpaces, the scan repeats one cell further along the
                // facing direction. If that cell is water too, the jump grows to 96 px and clears
                // two water cells.
                if (this.isWearingAnklet || this.CanJumpTwoSpaces)
                {
                    PointF oldLocation = this.Location;
                    switch (this.facingDirection)
                    {
                        case Direction.Up:
                            this.Location = new PointF(this.Location.X, this.Location.Y + 32f);
                            break;
                        case Direction.Down:
                            this.Location = new PointF(this.Location.X, this.Location.Y - 32f);
                            break;
                        case Direction.Left:
                            this.Location = new PointF(this.Location.X - 32f, this.Location.Y);
                            break;
                        case Direction.Right:
                            this.Location = new PointF(this.Location.X + 32f, this.Location.Y);
                            break;
                        case Direction.UpperLeft:
                            this.Location = new PointF(this.Location.X - 32f, this.Location.Y + 32f);
                            break;
                        case Direction.UpperRight:
                            this.Location = new PointF(this.Location.X + 32f, this.Location.Y + 32f);
                            break;
                        case Direction.LowerLeft:
                            this.Location = new PointF(this.Location.X - 32f, this.Location.Y - 32f);
                            break;
                        case Direction.LowerRight:
                            this.Location = new PointF(this.Location.X + 32f, this.Location.Y - 32f);
                            break;
                    }
                    this.checkForObjectCollisions();
                    if (this.collision == Collision.Water)
                    {
                        xJumpDistance = 96f;
                        yJumpDistance = 96f;
                    }

                    // The probe position is undone; only the distances survive. collision and the
                    // other scan flags keep what the second scan found.
                    this.Location = oldLocation;
                }
            }
            else if (this.collision == Collision.None && this.onTile && this.movingDirection != Direction.None)
            {
                // Leaving a tile while a direction is held jumps one cell.
                xJumpDistance = 32f;
                yJumpDistance = 32f;
            }
            else
            {
                // Jump in place: straight up 32 and back down, with the shadow left on the ground
                // at the current spot.
                this.jumpDistance.Y = 32f;
                this.shadow.setLocation(this.Location.X, this.Location.Y);
                this.jumpType = JumpType.Standing;
            }

            // Only a directional jump gets here. Vertical and diagonal jumps move along their
            // axes. Left and right hops move on X and arc 32 px up and down on Y, with the
            // shadow's Y kept at ground level.
            if (this.jumpType == JumpType.Unknown)
            {
                switch (this.movingDirection)
                {
                    case Direction.Up:
                        this.jumpDistance.X = 0f;
                        this.jumpDistance.Y = yJumpDistance;
                        this.jumpType = JumpType.JumpingOverXY;
                        break;
                    case Direction.Down:
                        this.jumpDistance.X = 0f;
                        this.jumpDistance.Y = -yJumpDistance;
                        this.jumpType = JumpType.JumpingOverXY;
                        break;
                    case Direction.Left:
                        this.jumpDistance.X = -xJumpDistance;
                        this.jumpDistance.Y = 32f;
                        this.jumpType = JumpType.JumpingOverX;
                        this.shadow.setLocationY(this.Location.Y);
                        break;
                    case Direction.Right:
                        this.jumpDistance.X = xJumpDistance;
                        this.jumpDistance.Y = 32f;
                        this.jumpType = JumpType.JumpingOverX;
                        this.shadow.setLocationY(this.Location.Y);
                        break;
                    case Direction.UpperLeft:
                        this.jumpDistance.X = -xJumpDistance;
                        this.jumpDistance.Y = yJumpDistance;
                        this.jumpType = JumpType.JumpingOverXY;
                        break;
                    case Direction.UpperRight:
                        this.jumpDistance.X = xJumpDistance;
                        this.jumpDistance.Y = yJumpDistance;
                        this.jumpType = JumpType.JumpingOverXY;
                        break;
                    case Direction.LowerLeft:
                        this.jumpDistance.X = -xJumpDistance;
                        this.jumpDistance.Y = -yJumpDistance;
                        this.jumpType = JumpType.JumpingOverXY;
                        break;
                    case Direction.LowerRight:
                        this.jumpDistance.X = xJumpDistance;
                        this.jumpDistance.Y = -yJumpDistance;
                        this.jumpType = JumpType.JumpingOverXY;
                        break;
                }
            }
            // With divider 2 the rising half covers half the travel. With divider 1, the Y axis of
            // a standing or horizontal jump rises the full 32 and then falls 32.
            switch (this.jumpType)
            {
                case JumpType.Standing:
                    this.jumpDistanceDivider.X = 1f;
                    this.jumpDistanceDivider.Y = 1f;
                    break;
                case JumpType.JumpingOverX:
                    this.jumpDistanceDivider.X = 2f;
                    this.jumpDistanceDivider.Y = 1f;
                    break;
                case JumpType.JumpingOverXY:
                    this.jumpDistanceDivider.X = 2f;
                    this.jumpDistanceDivider.Y = 2f;
                    break;
            }
            // Recorded after the position probe was undone, so this is the real take-off point.
            this.startingYLocationOfJump = this.Location.Y;
            this.startingXLocationOfJump = this.Location.X;
        }

        /// <summary>
        /// Called every frame of a jump. The first call (midjump false) sets up the jump and plays
        /// its start sound, and every call advances the arc through jumping.
        /// </summary>
        public void jump()
        {
            // The jump frame (24 to 31, one per facing) is skipped mid-attack so the attack frame
            // stays on screen.
            if (!this.midattack)
            {
                if (this.FacingDirection == Direction.Up)
                {
                    this.textureOffset = 24;
                }
                else if (this.FacingDirection == Direction.Down)
                {
                    this.textureOffset = 25;
                }
                else if (this.FacingDirection == Direction.Left)
                {
                    this.textureOffset = 26;
                }
                else if (this.FacingDirection == Direction.Right)
                {
                    this.textureOffset = 27;
                }
                else if (this.FacingDirection == Direction.UpperLeft)
                {
                    this.textureOffset = 28;
                }
                else if (this.FacingDirection == Direction.UpperRight)
                {
                    this.textureOffset = 29;
                }
                else if (this.FacingDirection == Direction.LowerLeft)
                {
                    this.textureOffset = 30;
                }
                else if (this.FacingDirection == Direction.LowerRight)
                {
                    this.textureOffset = 31;
                }
            }

            if (!this.midjump)
            {
                this.midjump = true;

                setupJump();
                bool playLongJumpSFX = false;
                // The long-jump sound plays only for a directional jump over 64 px on either axis,
                // which is the 96-px two-water-cell case. Every other jump plays jump_start.
                if (this.isWearingAnklet || this.CanJumpTwoSpaces)
                {
                    if (this.jumpType != JumpType.Standing)
                    {
                        playLongJumpSFX = (Math.Abs(this.jumpDistance.X) > 64 || Math.Abs(this.jumpDistance.Y) > 64);
                    }
                }
                if (playLongJumpSFX)
                    Game.audioPlayer.playSFX(AudioPlayer.sfx.jump_long);
                else
                    Game.audioPlayer.playSFX(AudioPlayer.sfx.jump_start);
            }
            this.jumping();
        }

        /// <summary>
        /// Moves the player along the jump arc by one frame. Each axis advances at
        /// jumpDistance/divider × 1.15 per second, so every half takes about 0.87 s whatever the
        /// distance. For example, 64/2 × 1.15 = 36.8 px/s covers the 32-px half in 32/36.8 ≈ 0.87
        /// s. At the apex the phase switches, and on landing the position is snapped and the jump
        /// flags are cleared.
        /// </summary>
        private void jumping()
        {
            float xJumpDistance = 0f;
            float yJumpDistance = 0f;

            this.distanceJumped.Y += this.jumpDistance.Y / this.jumpDistanceDivider.Y * Game.elapsedTime * 1.15f;
            yJumpDistance = this.jumpDistance.Y / this.jumpDistanceDivider.Y * Game.elapsedTime * 1.15f;
            this.distanceJumped.X += this.jumpDistance.X / this.jumpDistanceDivider.X * Game.elapsedTime * 1.15f;
            xJumpDistance = this.jumpDistance.X / this.jumpDistanceDivider.X * Game.elapsedTime * 1.15f;

            if (this.jumpOrientation == JumpOrientation.Rising)
            {
                // The apex is reached when the rising share of Y, |jumpDistance.Y / divider.Y|, is
                // covered.
                if (Math.Abs(this.distanceJumped.Y) >= Math.Abs(this.jumpDistance.Y / this.jumpDistanceDivider.Y))
                {
                    // The overshoot is trimmed so the apex lands exactly on the rising share.
                    yJumpDistance -= this.distanceJumped.Y - this.jumpDistance.Y / this.jumpDistanceDivider.Y;
                    // For a vertical or diagonal jump, Y progress is set to half the total and
                    // keeps growing to the full amount while falling. Here divider.X also equals
                    // 2.
                    if (this.jumpType == JumpType.JumpingOverXY)
                        this.distanceJumped.Y = this.jumpDistance.Y / this.jumpDistanceDivider.X;
                    else
                    {
                        this.distanceJumped.Y = 0f;
                        // For a standing or horizontal hop, the counter restarts and the Y
                        // distance is negated, so the fall retraces the 32-px rise downward.
                        this.jumpDistance.Y = -this.jumpDistance.Y;
                    }
                    // X is clamped to its half at the apex too. For a standing jump X is 0, so
                    // this changes nothing.
                    xJumpDistance -= this.distanceJumped.X - this.jumpDistance.X / this.jumpDistanceDivider.X;
                    this.distanceJumped.X = this.jumpDistance.X / this.jumpDistanceDivider.X;
                    this.jumpOrientation = JumpOrientation.Falling;

                    // The spiked-shoe combo starts at the top of the arc.
                    if (WeaponManager.SpikedShoeAttack)
                        setupSpikeShoeAttack();
                }
            }
            else if (Math.Abs(this.distanceJumped.Y) >= Math.Abs(this.jumpDistance.Y))
            {
                // On landing, the remainder is added so the total travel is exact. Then the
                // counters reset for the next jump.
                yJumpDistance += this.jumpDistance.Y - this.distanceJumped.Y;
                this.distanceJumped.Y = 0f;
                xJumpDistance += this.jumpDistance.X - this.distanceJumped.X;
                this.distanceJumped.X = 0f;
                this.jumpOrientation = JumpOrientation.Rising;
                Game.flags.jumping = false;
                this.isJumping = false;

                this.midjump = false;
                this.textureOffset = ((int)this.FacingDirection * 3);
                Game.audioPlayer.playSFX(AudioPlayer.sfx.jump_end);
                this.onTile = false;
                this.onTrigger = false;

                // Only a directional jump moves on X, and it also cancels any walking step in
                // progress so move does not continue it after landing.
                if (this.jumpType != JumpType.Standing)
                {
                    Game.flags.moving = false;
                    this.distanceMoved = 0f;
                    this.movingDirection = Direction.None;
                    this.Location.X += xJumpDistance;
                    this.Location.X = (int)(this.Location.X + 0.1f);
                }

                // The Y landing is snapped with the same +0.1 truncation as move, to remove float
                // drift.
                this.Location.Y += yJumpDistance;
                this.Location.Y = (int)(this.Location.Y + 0.1f);

                // The landing shift was already applied above, so the deltas are zeroed and the
                // shared update at the end adds nothing this frame.
                xJumpDistance = 0f;
                yJumpDistance = 0f;

                // Landing ends a spiked-shoe attack. The attack flags are cleared, the player
                // returns to the take-off spot, and the collision state is rebuilt for that spot.
                if (WeaponManager.SpikedShoeAttack)
                {
                    WeaponManager.SpikedShoeAttack = false;
                    Game.flags.attacking = false;
                    this.isAttacking = false;
                    this.midattack = false;
                    this.Location = new PointF(startingXLocationOfJump, startingYLocationOfJump);
                    checkForObjectCollisions();
                    return;
                }
            }
            if (this.jumpType != JumpType.Standing)
            {
                this.Location.X += xJumpDistance;
            }
            this.Location.Y += yJumpDistance;
            // The shadow follows the arc from this frame's progress, phase and position.
            this.shadow.updateShadow(this.distanceJumped.Y, this.jumpDistance.Y, this.jumpType, this.jumpOrientation, this.Location);
        }

        /// <summary>
        /// Runs one frame of an attack. A running spiked-shoe combo goes to jumping or
        /// spikeShoeAttack. Mica Toggle is a one-shot summon. Any other weapon plays a two-frame
        /// swing lasting WeaponManager.AttackDelay, then returns to the standing or jumping frame.
        /// </summary>
        public void attack()
        {
            // During the combo, the jump arc advances only when no enemies are queued and no stall
            // is counting. Otherwise the combo moves to its next target.
            if (WeaponManager.SpikedShoeAttack)
            {
                if (WeaponManager.SpikedShoeAttackQueue.Count == 0 && WeaponManager.SpikeStallTimer == 0f)
                {
                    this.jumping();
                }
                else
                {
                    this.spikeShoeAttack();
                }

                return;
            }

            // Mica Toggle only starts a summon, and not during a jump. Later frames return here at
            // once until EndAttack clears midattack.
            if (InventoryManager.Weapons[InventoryManager.WeaponSelected] == WeaponType.MicaToggle)
            {
                if (!this.midattack && !this.midjump)
                {
                    this.midattack = true;
                    WeaponManager.SetupAttack(this.facingDirection, this.Location, WeaponType.Nothing, this);
                    WeaponManager.IsSummoningMica = true;
                }
                return;
            }

            // The first frame picks the first swing frame, 32 + 2 per facing, so each facing has
            // two frames. A jump adds 16, so Up in the air is 48.
            if (!this.midattack)
            {
                if (this.FacingDirection == Direction.Up)
                {
                    this.textureOffset = 32;
                }
                else if (this.FacingDirection == Direction.Down)
                {
                    this.textureOffset = 34;
                }
                else if (this.FacingDirection == Direction.Left)
                {
                    this.textureOffset = 36;
                }
                else if (this.FacingDirection == Direction.Right)
                {
                    this.textureOffset = 38;
                }
                else if (this.FacingDirection == Direction.UpperLeft)
                {
                    this.textureOffset = 40;
                }
                else if (this.FacingDirection == Direction.UpperRight)
                {
                    this.textureOffset = 42;
                }
                else if (this.FacingDirection == Direction.LowerLeft)
                {
                    this.textureOffset = 44;
                }
                else if (this.FacingDirection == Direction.LowerRight)
                {
                    this.textureOffset = 46;
                }
                this.midattack = true;
                WeaponManager.ChangedAttackTexture = false;

                if (this.midjump)
                {
                    this.textureOffset += 16;
                }

                // AttackTime restarts here, so each attack's timing begins from this frame.
                WeaponManager.AttackTime = 0f;
                WeaponManager.SetupAttack(this.facingDirection, this.Location, WeaponType.Nothing, this);
            }

            WeaponManager.AttackTime += Game.elapsedTime;

            // At half of AttackDelay the sprite moves to the second swing frame once, unless the
            // weapon manages the texture itself. Because of the else, the attack cannot also end
            // on the frame that changes the texture.
            if (WeaponManager.AttackTime >= WeaponManager.AttackDelay * 0.5f && !WeaponManager.ChangedAttackTexture && !WeaponManager.WeaponChangesTexture)
            {
                this.textureOffset++;
                WeaponManager.ChangedAttackTexture = true;
            }
            else if (WeaponManager.AttackTime >= WeaponManager.AttackDelay)
            {
                Game.flags.attacking = false;
                this.isAttacking = false;
                this.midattack = false;

                this.textureOffset = ((int)this.FacingDirection * 3);

                // The end of an attack is reached once AttackTime reaches AttackDelay.
                WeaponManager.WeaponChangesTexture = false;

                // An attack that ends in the air goes back to the jump frame for the facing, not
                // the standing frame.
                if (this.midjump)
                {
                    if (this.FacingDirection == Direction.Up)
                    {
                        this.textureOffset = 24;
                    }
                    else if (this.FacingDirection == Direction.Down)
                    {
                        this.textureOffset = 25;
                    }
                    else if (this.FacingDirection == Direction.Left)
                    {
                        this.textureOffset = 26;
                    }
                    else if (this.FacingDirection == Direction.Right)
                    {
                        this.textureOffset = 27;
                    }
                    else if (this.FacingDirection == Direction.UpperLeft)
                    {
                        this.textureOffset = 28;
                    }
                    else if (this.FacingDirection == Direction.UpperRight)
                    {
                        this.textureOffset = 29;
                    }
                    else if (this.FacingDirection == Direction.LowerLeft)
                    {
                        this.textureOffset = 30;
                    }
                    else if (this.FacingDirection == Direction.LowerRight)
                    {
                        this.textureOffset = 31;
                    }
                }
            }

            // Reached only when SpikedShoeAttack turned true during this call, since the branch at
            // the top returns whenever it is already true.
            if (WeaponManager.SpikedShoeAttack)
            {
                // A spiked-shoe attack cannot start in the middle of a jump, so it is cancelled.
                if (this.midjump)
                {
                    WeaponManager.SpikedShoeAttack = false;
                    return;
                }

                if (this.FacingDirection == Direction.Up)
                {
                    this.textureOffset = 24;
                }
                else if (this.FacingDirection == Direction.Down)
                {
                    this.textureOffset = 25;
                }
                else if (this.FacingDirection == Direction.Left)
                {
                    this.textureOffset = 26;
                }
                else if (this.FacingDirection == Direction.Right)
                {
                    this.textureOffset = 27;
                }
                else if (this.FacingDirection == Direction.UpperLeft)
                {
                    this.textureOffset = 28;
                }
                else if (this.FacingDirection == Direction.UpperRight)
                {
                    this.textureOffset = 29;
                }
                else if (this.FacingDirection == Direction.LowerLeft)
                {
                    this.textureOffset = 30;
                }
                else if (this.FacingDirection == Direction.LowerRight)
                {
                    this.textureOffset = 31;
                }

                Game.flags.attacking = true;
                this.isAttacking = true;
                // Starts a jump in place of 32 px with the shadow at the current spot, just like
                // the standing case in setupJump. Later frames carry the arc through the combo
                // branch at the top.
                jumpDistance.Y = 32f;
                this.shadow.setLocation(this.Location.X, this.Location.Y);
                this.jumpType = JumpType.Standing;
                this.jumpDistanceDivider.X = 1f;
                this.jumpDistanceDivider.Y = 1f;
                startingXLocationOfJump = this.Location.X;
                startingYLocationOfJump = this.Location.Y;
            }
        }
        /// <summary>
        /// Ends an attack from outside and clears the Mica summon flag. The standing frame is not
        /// restored while paused, so the pause frame set elsewhere stays.
        /// </summary>
        public void EndAttack()
        {
            Game.flags.attacking = false;
            this.isAttacking = false;
            this.midattack = false;
            if (!Game.isPaused)
                this.textureOffset = ((int)this.FacingDirection * 3);
            WeaponManager.WeaponChangesTexture = false;
            WeaponManager.IsSummoningMica = false;
        }

        /// <summary>
        /// Runs at the top of the spiked-shoe jump. It queues every living, non-invincible,
        /// visible, on-screen enemy in the current room. If any were queued, it pauses the game so
        /// spikeShoeAttack can visit them. If none were, it shows a descent frame for the facing.
        /// </summary>
        private void setupSpikeShoeAttack()
        {
            // Frame 141 is the default when no facing matches below.
            textureOffset = 141; // no enemies sideways

            foreach (Enemy enemy in Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.enemyList)
            {
                if (enemy.Health > 0 && enemy.invincible == false && enemy.isVisible == true && enemy.onScreen())
                {
                    WeaponManager.SpikedShoeAttackQueue.Enqueue(enemy);
                }
            }

            if (WeaponManager.SpikedShoeAttackQueue.Count > 0)
            {
                Game.isPaused = true;
            }
            else
            {
                // The descent frame depends on facing. Up-ish directions get 139 and Upper Left
                // gets 138, Left and Lower Left get 140, and Down, Right and Lower Right get 141.
                if (this.FacingDirection == Direction.Up)
                {
                    this.textureOffset = 139;
                }
                else if (this.FacingDirection == Direction.Down)
                {
                    this.textureOffset = 141;
                }
                else if (this.FacingDirection == Direction.Left)
                {
                    this.textureOffset = 140;
                }
                else if (this.FacingDirection == Direction.Right)
                {
                    this.textureOffset = 141;
                }
                else if (this.FacingDirection == Direction.UpperLeft)
                {
                    this.textureOffset = 138;
                }
                else if (this.FacingDirection == Direction.UpperRight)
                {
                    this.textureOffset = 139;
                }
                else if (this.FacingDirection == Direction.LowerLeft)
                {
                    this.textureOffset = 140;
                }
                else if (this.FacingDirection == Direction.LowerRight)
                {
                    this.textureOffset = 141;
                }
            }
        }

        /// <summary>
        /// Each time the stall timer runs out, the combo jumps the player diagonally next to the
        /// enemy at the front of the queue, hits it, dequeues it and waits 1.15 s. For example,
        /// three queued enemies take three hits and about 2.3 s of stalls between them before the
        /// empty-queue step. That step puts the player back at the apex and unpauses, so attack
        /// goes on with the fall.
        /// </summary>
        private void spikeShoeAttack()
        {
            // The timer may go negative; any value at or below 0 counts as expired.
            WeaponManager.SpikeStallTimer -= Game.elapsedTime;

            if (WeaponManager.SpikeStallTimer <= 0)
            {
                if (WeaponManager.SpikedShoeAttackQueue.Count == 0)
                {
                    WeaponManager.SpikeStallTimer = 0f;
                    // At the apex of a standing jump, jumpDistance.Y has been negated to −32. So
                    // start − (−32) puts the player back at apex height, with the shadow 32 below
                    // on the ground.
                    this.Location = new PointF(this.startingXLocationOfJump, this.startingYLocationOfJump - this.jumpDistance.Y);
                    this.shadow.setLocation(this.Location.X, this.Location.Y - 32f);
                    Game.isPaused = false;

                    if (this.FacingDirection == Direction.Up)
                    {
                        this.textureOffset = 139;
                    }
                    else if (this.FacingDirection == Direction.Down)
                    {
                        this.textureOffset = 141;
                    }
                    else if (this.FacingDirection == Direction.Left)
                    {
                        this.textureOffset = 140;
                    }
                    else if (this.FacingDirection == Direction.Right)
                    {
                        this.textureOffset = 141;
                    }
                    else if (this.FacingDirection == Direction.UpperLeft)
                    {
                        this.textureOffset = 138;
                    }
                    else if (this.FacingDirection == Direction.UpperRight)
                    {
                        this.textureOffset = 139;
                    }
                    else if (this.FacingDirection == Direction.LowerLeft)
                    {
                        this.textureOffset = 140;
                    }
                    else if (this.FacingDirection == Direction.LowerRight)
                    {
                        this.textureOffset = 141;
                    }
                }
                else
                {
                    // The enemy is only peeked here, and it is dequeued after the hit so the combo
                    // acts on one enemy per expiry.
                    Enemy enemy;
                    enemy = WeaponManager.SpikedShoeAttackQueue.Peek();

                    // left means the enemy is left of the player and up means it is higher. Up is
                    // +Y.
                    bool left = false;
                    bool up = false;
                    if (enemy.Location.X < this.Location.X)
                        left = true;
                    if (enemy.Location.Y > this.Location.Y)
                        up = true;

                    // The player lands on the diagonal cell on its own side of the enemy, 32 px on
                    // each axis. The frame is a downward one (140 or 141) when placed above and an
                    // upward one (138 or 139) when placed below.
                    if (up == false)
                    {
                        if (left == false)
                        {
                            this.Location = new PointF(enemy.Location.X - 32, enemy.Location.Y + 32);
                            this.textureOffset = 141;
                        }
                        else
                        {
                            this.Location = new PointF(enemy.Location.X + 32, enemy.Location.Y + 32);
                            this.textureOffset = 140;

                        }
                    }
                    else
                    {
                        if (left == false)
                        {
                            this.Location = new PointF(enemy.Location.X - 32, enemy.Location.Y - 32);
                            this.textureOffset = 139;
                        }
                        else
                        {
                            this.Location = new PointF(enemy.Location.X + 32, enemy.Location.Y - 32);
                            this.textureOffset = 138;

                        }
                    }
                    this.shadow.setLocation(this.Location.X, this.Location.Y - 32f);

                    // Each enemy takes Hit(2, Direction.Left, this), whatever side the player is
                    // on.
                    enemy.Hit(2, Direction.Left, this);
                    WeaponManager.SpikedShoeAttackQueue.Dequeue();
                    WeaponManager.SpikeStallTimer = 1.15f;
                }
            }
        }

        /// <summary>
        /// Plays the death sequence once. Frame 96 shows for 0.5 s and frame 97 until 1 s. Then
        /// frame 98 rises 64 px at 16 px/s while swaying on a sine wave around the starting X.
        /// IsDead is set when the rise completes, after which further calls do nothing.
        /// </summary>
        public void death()
        {
            if (!this.IsDead)
            {
                this.deathTime += Game.elapsedTime;

                if (this.deathTime < 0.5f)
                {
                    this.textureOffset = 96;
                    // Recorded on each frame of the first phase, so the sway centres on the X
                    // where the player stood.
                    startingXLocationOfDeath = this.Location.X;
                }
                else if (this.deathTime < 1f)
                {
                    this.textureOffset = 97;
                }
                else
                {
                    this.textureOffset = 98;

                    this.distanceMovedDeathY += 16f * Game.elapsedTime;

                    float yDistance = 16f * Game.elapsedTime;
                    // The sway has a 16 px amplitude with one full cycle per 64 px of rise, which
                    // is 4 s. For example, at 16 px risen, sin(0.25 × 2π) = 1 and X is start + 16.
                    float xDistance = 16f * (float)Math.Sin((distanceMovedDeathY / 64) * 3.145926f * 2);

                    // On the last frame the rise is trimmed to exactly 64 px and X goes back to
                    // the centre line.
                    if (distanceMovedDeathY < 64f)
                    {
                        this.Location.Y += yDistance;
                        this.Location.X = startingXLocationOfDeath + xDistance;
                    }
                    else
                    {
                        yDistance -= this.distanceMovedDeathY - 64f;
                        this.Location.Y += yDistance;
                        this.Location.X = startingXLocationOfDeath;
                        this.IsDead = true;
                    }
                }
            }
        }

        /// <summary>
        /// Sinking animation on the shared deathTime clock. Three frames at 72 + 3 per facing (72
        /// to 95) show for 0.33 s each, then the hidden frame 100 until 1.5 s. Then either the
        /// quicksand fade restarts or EndDrown is called.
        /// </summary>
        public void drown()
        {
            // The hit sound plays only on the first call, while the clock is still 0.
            if (deathTime == 0)
                Game.audioPlayer.playSFX(AudioPlayer.sfx.mike_hit);
            deathTime += Game.elapsedTime;
            if (this.deathTime < 0.33f)
            {
                textureOffset = ((int)FacingDirection * 3 + 72);
            }
            else if (this.deathTime < 0.66f)
            {
                textureOffset = ((int)FacingDirection * 3 + 73);
            }
            else if (this.deathTime < 1f)
            {
                textureOffset = ((int)FacingDirection * 3 + 74);
            }
            else if (this.deathTime < 1 + (1f/2))
            {
                textureOffset = 100;
            }
            else
            {
                // The clock resets, so a later drown or death starts from zero.
                deathTime = 0;
                // Sinking in quicksand does not kill. It restarts the fade and clears onQuicksand;
                // any drowning runs EndDrown.
                if (this.onQuicksand)
                {
                    Game.fadeTime = 0f;
                    this.onQuicksand = false;
                }
                else
                    EndDrown();
            }
        }
        /// <summary>
        /// The default drowning outcome sets health to 0; subclasses may replace it.
        /// </summary>
        protected virtual void EndDrown()
        {
            InventoryManager.Health = 0;
        }

        /// <summary>
        /// Rebuilds collision and the on-object flags for the current position and movingDirection.
        /// It checks the room edges, other players, then the room's object lists one by one. Each
        /// match overwrites collision, so the last matching object in scan order decides what is
        /// ahead. That is why walls and doors come late. Water ahead gets a second look two cells
        /// out.
        /// </summary>
        public void checkForObjectCollisions()
        {
            this.resetCollision();
            this.checkEdgesOfRoom();
            this.checkPlayerCollision(false);
            // Passages, stairs and quicksand are only considered for players that may change
            // rooms.
            if (this.CanChangeRooms)
            {
                for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.passageList.Count; i++)
                {
                    this.checkObjectCollision(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.passageList[i]);
                }
            }
            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerStepList.Count; i++)
            {
                this.checkObjectCollision(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerStepList[i]);
            }
            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList.Count; i++)
            {
                this.checkObjectCollision(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList[i]);
            }
            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList.Count; i++)
            {
                this.checkObjectCollision(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList[i]);
            }
            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.invisibleTileList.Count; i++)
            {
                this.checkObjectCollision(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.invisibleTileList[i]);
            }
            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.lightSwitchList.Count; i++)
            {
                this.checkObjectCollision(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.lightSwitchList[i]);
            }
            // While the player is on water, sinking tiles are not checked, so they cannot set
            // onTile.
            if (!this.onWater)
            {
                for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.sinkingTileList.Count; i++)
                {
                    this.checkObjectCollision(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.sinkingTileList[i]);
                }
            }
            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.sinkingTimedTileList.Count; i++)
            {
                this.checkObjectCollision(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.sinkingTimedTileList[i]);
            }
            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.tileList.Count; i++)
            {
                this.checkObjectCollision(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.tileList[i]);
            }
            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.treasureChestList.Count; i++)
            {
                this.checkObjectCollision(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.treasureChestList[i]);
            }
            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList.Count; i++)
            {
                this.checkObjectCollision(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[i]);
            }
            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList.Count; i++)
            {
                this.checkObjectCollision(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList[i]);
            }
            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList.Count; i++)
            {
                this.checkObjectCollision(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList[i]);
            }
            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.invisibleTileList.Count; i++)
            {
                this.checkObjectCollision(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.invisibleTileList[i]);
            }
            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.earthquakeTileList.Count; i++)
            {
                this.checkObjectCollision(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.earthquakeTileList[i]);
            }
            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.crackedTileList.Count; i++)
            {
                this.checkObjectCollision(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.crackedTileList[i]);
            }
            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.wallList.Count; i++)
            {
                this.checkObjectCollision(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.wallList[i]);
            }
            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.doorList.Count; i++)
            {
                this.checkObjectCollision(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.doorList[i]);
            }

            // With water ahead, any enabled wall, door or chest two cells out turns collision into
            // Tile, so setupJump plans a 32-px jump instead of clearing the water. Another player
            // two cells out turns it back into Water, keeping the 64-px jump.
            if (this.collision == Collision.Water)
            {
                // Once collision is Tile, checkForWall returns true at the first element of each
                // remaining list, so the later loops stop right away.
                for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.wallList.Count; i++)
                {
                    if (this.checkForWall(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.wallList[i])) break;
                }
                for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.doorList.Count; i++)
                {
                    if (this.checkForWall(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.doorList[i])) break;
                }
                for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.treasureChestList.Count; i++)
                {
                    if (this.checkForWall(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.treasureChestList[i])) break;
                }

                this.checkPlayerCollision(true);
            }

            if (this.CanChangeRooms)
            {
                for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.stairsList.Count; i++)
                {
                    this.checkObjectCollision(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.stairsList[i]);
                }
                for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.quicksandList.Count; i++)
                {
                    this.checkObjectCollision(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.quicksandList[i]);
                }
            }

        }

        /// <summary>
        /// Looks for a hit only while no hit is active. enemyCollision stays set until the
        /// 3.5-second recovery ends, which gives a period in which no new hit can land. The first
        /// touching enemy, or else the first touching projectile, counts.
        /// </summary>
        public void checkForEnemyCollisions()
        {
            // Sinking in quicksand makes the player immune to enemies and projectiles.
            if (this.onQuicksand)
                return;
            if (this.enemyCollision == Collision.None)
            {
                for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.enemyList.Count; i++)
                {
                    if (this.checkEnemyCollision(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.enemyList[i])) break;
                }
            }
            if (this.enemyCollision == Collision.None)
            {
                for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Count; i++)
                {
                    if (this.checkProjectileCollision(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList[i]))
                    {
                        // The projectile that hit is removed, and the loop stops right away so no
                        // index is skipped after RemoveAt.
                        Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.RemoveAt(i);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Items cannot be picked up while jumping. Every touching item is collected, not only the
        /// first.
        /// </summary>
        public void checkForItemCollisions()
        {
            if (this.isJumping)
            {
                return;
            }
            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].items.itemList.Count; i++)
            {
                this.checkItemCollision(Game.areas[Game.currentArea].rooms[Game.currentRoom].items.itemList[i]);
            }
        }

        /// <summary>
        /// Checks one object against the player. First, if the object fills the cell one step ahead
        /// along movingDirection, its collisionType goes into collision. Then, if the player stands
        /// on the object and is not jumping, the method handles passages, stairs, quicksand, tiles,
        /// triggers and water. Disabled objects are ignored.
        /// </summary>
        private void checkObjectCollision(STObject stObject)
        {
            if (!stObject.Enabled)
            {
                return;
            }
            
            // Each direction passes the one-cell offset (32 px per axis) of the cell the player is
            // about to enter. A None direction checks nothing ahead.
            switch (this.movingDirection)
            {
                case Direction.Up:
                    if (this.boundingBox.Equals(stObject.boundingBox, 0f, -32f))
                    {
                        this.collision = stObject.collisionType;
                    }
                    break;
                case Direction.Down:
                    if (this.boundingBox.Equals(stObject.boundingBox, 0f, 32f))
                    {
                        this.collision = stObject.collisionType;
                    }
                    break;
                case Direction.Left:
                    if (this.boundingBox.Equals(stObject.boundingBox, 32f, 0f))
                    {
                        this.collision = stObject.collisionType;
                    }
                    break;
                case Direction.Right:
                    if (this.boundingBox.Equals(stObject.boundingBox, -32f, 0f))
                    {
                        this.collision = stObject.collisionType;
                    }
                    break;
                case Direction.UpperLeft:
                    if (this.boundingBox.Equals(stObject.boundingBox, 32f, -32f))
                    {
                        this.collision = stObject.collisionType;
                    }
                    break;
                case Direction.UpperRight:
                    if (this.boundingBox.Equals(stObject.boundingBox, -32f, -32f))
                    {
                        this.collision = stObject.collisionType;
                    }
                    break;
                case Direction.LowerLeft:
                    if (this.boundingBox.Equals(stObject.boundingBox, 32f, 32f))
                    {
                        this.collision = stObject.collisionType;
                    }
                    break;
                case Direction.LowerRight:
                    if (this.boundingBox.Equals(stObject.boundingBox, -32f, 32f))
                    {
                        this.collision = stObject.collisionType;
                    }
                    break;
            }
            
            
            // Checks for standing on the object, which is a zero offset. It is skipped mid-jump so
            // objects passed over in the air do not count.
            if (this.boundingBox.Equals(stObject.boundingBox, 0f, 0f) && !this.midjump)
            {
                if (stObject is Passage)
                {
                    Passage passage = (Passage)stObject;

                    // A passage with a direction starts auto-walk when the player moves along that
                    // direction, and stops it otherwise. Standing on a tile cancels auto-walk. The
                    // passage itself never blocks, so collision is cleared.
                    if ((passage).directionToPassage != Direction.None)
                    {
                        if (this.movingDirection != passage.directionToPassage)
                        {
                            Game.stencilMode = false;
                        }
                        else
                        {
                            Game.stencilMode = true;
                            this.autoMoveDirection = this.movingDirection;

                            if (this.onTile)
                            {
                                Game.stencilMode = false;
                                this.autoMoveDirection = Direction.None;
                            }
                        }
                        this.collision = Collision.None;
                    }
                }
                // Stairs mark a warp. The fade restarts only on the first frame on them, when
                // lastOnWarp is still false.
                if (stObject is Stairs)
                {
                    this.onWarp = true;
                    if (onWarp != lastOnWarp)
                        Game.fadeTime = 0f;
                }
                // Quicksand starts sinking only off tiles, once the previous fade has finished,
                // and while the sprite is not hidden. It also marks a warp and clears onWater.
                if (stObject is Quicksand)
                {
                    if (!this.onTile && Game.fadeTime >= Game.fadeLength && this.textureOffset != 100)
                    {
                        this.onQuicksand = true;
                    }
                    this.onWater = false;
                    this.onWarp = true;
                }
                // Standing on a Wall-type object ends the check here.
                switch (stObject.collisionType)
                {
                    case Collision.Wall:
                        return;
                    case Collision.Tile:
                        this.onTile = true;
                        // A trigger tile runs the tile trigger action every time a scan finds the
                        // player on it, and marks onTrigger, which keeps water from taking over
                        // below.
                        if (stObject is STObjectTrigger)
                        {
                            this.onTrigger = true;
                            TriggerActions.tileTriggerAction();
                            return;
                        }
                        break;
                    case Collision.Water:
                        // Water is entered only once, and not from a trigger tile or during a
                        // spiked-shoe attack. Entering it clears onTile.
                        if (!this.onWater && !this.onTrigger && !WeaponManager.SpikedShoeAttack)
                        {
                            this.onTile = false;
                            this.onWater = true;
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// Registers a hit from a living enemy that allows collision and overlaps the player. It
        /// sets the hit frame (64 plus the facing's value), freezes the player, plays the hit sound
        /// and removes health by the enemy's collision type in hearts. Returns true once
        /// enemyCollision holds anything other than None, so the caller stops at the first hit.
        /// </summary>
        private bool checkEnemyCollision(Enemy enemy)
        {
            if (enemy.Health > 0f && enemy.allowCollision && this.boundingBox.Intersects(enemy.boundingBox))
            {
                this.enemyCollision = enemy.collisionType;
                this.textureOffset = (int)(this.FacingDirection + 64);
                this.isFrozen = true;
                this.frozenTime = 0f;
                Game.audioPlayer.playSFX(AudioPlayer.sfx.mike_hit);
                switch (this.enemyCollision)
                {
                    case Collision.Enemy_Half_Heart:
                        InventoryManager.Health -= 0.5f;
                        break;
                    case Collision.Enemy_One_Heart:
                        InventoryManager.Health -= 1f;
                        break;
                    case Collision.Enemy_One_and_One_Half_Hearts:
                        InventoryManager.Health -= 1.5f;
                        break;
                    case Collision.Enemy_Two_Hearts:
                        InventoryManager.Health -= 2f;
                        break;
                    case Collision.Enemy_Two_and_One_Half_Hearts:
                        InventoryManager.Health -= 2.5f;
                        break;
                    case Collision.Enemy_Three_Hearts:
                        InventoryManager.Health -= 3f;
                        break;
                    case Collision.Enemy_Three_and_One_Half_Hearts:
                        InventoryManager.Health -= 3.5f;
                        break;
                    case Collision.Enemy_Four_Hearts:
                        InventoryManager.Health -= 4f;
                        break;
                    case Collision.Enemy_Four_and_One_Half_Hearts:
                        InventoryManager.Health -= 4.5f;
                        break;
                    case Collision.Enemy_Five_Hearts:
                        InventoryManager.Health -= 5f;
                        break;
                    case Collision.Enemy_Seven_and_One_Half_Hearts:
                        InventoryManager.Health -= 7.5f;
                        break;
                    case Collision.Enemy_Eleven_Hearts:
                        InventoryManager.Health -= 11f;
                        break;
                    case Collision.Enemy_Instant_Death:
                        InventoryManager.Health = 0f;
                        break;
                    // This type removes no health; it starts the 18-second lose-weapon flicker
                    // instead.
                    case Collision.Enemy_Lose_Weapon:
                        this.lostWeapons = true;
                        this.lostWeaponsTimer = 0f;
                        break;
                }
            }
            if (this.enemyCollision != Collision.None)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Handles a projectile hit the same way as an enemy hit, except that only the bounding-box
        /// overlap is checked, with no health or allowCollision test. The caller removes the
        /// projectile when this returns true.
        /// </summary>
        private bool checkProjectileCollision(Projectile projectile)
        {
            if (projectile.boundingBox.Intersects(this.boundingBox))
            {
                this.enemyCollision = projectile.collisionType;
                this.textureOffset = (int)(this.FacingDirection + 64);
                this.isFrozen = true;
                this.frozenTime = 0f;
                Game.audioPlayer.playSFX(AudioPlayer.sfx.mike_hit);
                switch (this.enemyCollision)
                {
                    case Collision.Enemy_Half_Heart:
                        InventoryManager.Health -= 0.5f;
                        break;
                    case Collision.Enemy_One_Heart:
                        InventoryManager.Health -= 1f;
                        break;
                    case Collision.Enemy_One_and_One_Half_Hearts:
                        InventoryManager.Health -= 1.5f;
                        break;
                    case Collision.Enemy_Two_Hearts:
                        InventoryManager.Health -= 2f;
                        break;
                    case Collision.Enemy_Two_and_One_Half_Hearts:
                        InventoryManager.Health -= 2.5f;
                        break;
                    case Collision.Enemy_Three_Hearts:
                        InventoryManager.Health -= 3f;
                        break;
                    case Collision.Enemy_Three_and_One_Half_Hearts:
                        InventoryManager.Health -= 3.5f;
                        break;
                    case Collision.Enemy_Four_Hearts:
                        InventoryManager.Health -= 4f;
                        break;
                    case Collision.Enemy_Four_and_One_Half_Hearts:
                        InventoryManager.Health -= 4.5f;
                        break;
                    case Collision.Enemy_Five_Hearts:
                        InventoryManager.Health -= 5f;
                        break;
                    case Collision.Enemy_Seven_and_One_Half_Hearts:
                        InventoryManager.Health -= 7.5f;
                        break;
                    case Collision.Enemy_Eleven_Hearts:
                        InventoryManager.Health -= 11f;
                        break;
                    case Collision.Enemy_Instant_Death:
                        InventoryManager.Health = 0f;
                        break;
                    case Collision.Enemy_Lose_Weapon:
                        this.lostWeapons = true;
                        this.lostWeaponsTimer = 0f;
                        break;
                }
            }
            if (this.enemyCollision != Collision.None)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// An item is collected only while not yet retrieved and still drawn, so it cannot be
        /// picked up twice.
        /// </summary>
        private void checkItemCollision(Item item)
        {
            if (!item.retrieved && item.drawItem && this.boundingBox.Intersects(item.boundingBox))
            {
                item.retrieveItem();
            }
        }
        /// <summary>
        /// Looks for an enabled Wall-type object two cells (64 px) ahead along movingDirection and
        /// records it as Tile. The return value reads the shared collision field, so it is also
        /// true if an earlier call already set Tile.
        /// </summary>
        private bool checkForWall(STObject stObject)
        {
            if (stObject.Enabled && stObject.collisionType == Collision.Wall)
            {
                switch (this.movingDirection)
                {
                    case Direction.Up:
                        if (this.boundingBox.Equals(stObject.boundingBox, 0f, -64f))
                        {
                            this.collision = Collision.Tile;
                        }
                        break;
                    case Direction.Down:
                        if (this.boundingBox.Equals(stObject.boundingBox, 0f, 64f))
                        {
                            this.collision = Collision.Tile;
                        }
                        break;
                    case Direction.Left:
                        if (this.boundingBox.Equals(stObject.boundingBox, 64f, 0f))
                        {
                            this.collision = Collision.Tile;
                        }
                        break;
                    case Direction.Right:
                        if (this.boundingBox.Equals(stObject.boundingBox, -64f, 0f))
                        {
                            this.collision = Collision.Tile;
                        }
                        break;
                    case Direction.UpperLeft:
                        if (this.boundingBox.Equals(stObject.boundingBox, 64f, -64f))
                        {
                            this.collision = Collision.Tile;
                        }
                        break;
                    case Direction.UpperRight:
                        if (this.boundingBox.Equals(stObject.boundingBox, -64f, -64f))
                        {
                            this.collision = Collision.Tile;
                        }
                        break;
                    case Direction.LowerLeft:
                        if (this.boundingBox.Equals(stObject.boundingBox, 64f, 64f))
                        {
                            this.collision = Collision.Tile;
                        }
                        break;
                    case Direction.LowerRight:
                        if (this.boundingBox.Equals(stObject.boundingBox, -64f, 64f))
                        {
                            this.collision = Collision.Tile;
                        }
                        break;
                }
            }
            return this.collision == Collision.Tile;
        }
        /// <summary>
        /// For players that cannot change rooms, blocks movement off the room as a Wall. The limits
        /// are top edge max.Y 455, bottom edge min.Y 104, left edge min.X 0, and right edge room
        /// width × 32 − 1. These exact comparisons rely on move snapping positions to whole grid
        /// values.
        /// </summary>
        protected void checkEdgesOfRoom()
        {
            if (!this.CanChangeRooms)
            {
                if ((this.movingDirection == Direction.Up || this.movingDirection == Direction.UpperLeft || this.movingDirection == Direction.UpperRight) && this.boundingBox.max.Y == (float)455)
                {
                    this.collision = Collision.Wall;
                }
                if ((this.movingDirection == Direction.Down || this.movingDirection == Direction.LowerLeft || this.movingDirection == Direction.LowerRight) && this.boundingBox.min.Y == (float)104)
                {
                    this.collision = Collision.Wall;
                }
                if ((this.movingDirection == Direction.Left || this.movingDirection == Direction.UpperLeft || this.movingDirection == Direction.LowerLeft) && this.boundingBox.min.X == 0f)
                {
                    this.collision = Collision.Wall;
                }
                // For example, a room 15 cells wide blocks rightward movement when max.X is 479.
                if ((this.movingDirection == Direction.Right || this.movingDirection == Direction.UpperRight || this.movingDirection == Direction.LowerRight) && this.boundingBox.max.X == (float)((int)Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonProperties.Width * 32 - 1))
                {
                    this.collision = Collision.Wall;
                }
            }
        }
        /// <summary>
        /// Checks whether another player fills the cell ahead: one cell out for a walk, or two
        /// cells out when called during the water look-ahead with isJumping true. A walk is blocked
        /// as Wall. In the look-ahead the result is Water, so the jump still clears the water.
        /// </summary>
        protected void checkPlayerCollision(bool isJumping)
        {
            foreach (Player player in Game.AllPlayers)
            {
                if (player != this)
                {
                    float xAdjust = 0;
                    // The Y offset starts at −8 before the cell offsets for the direction are
                    // added.
                    float yAdjust = -8;
                    float distance;
                    if (isJumping)
                    {
                        distance = 64;
                    }
                    else
                    {
                        distance = 32;
                    }
                    switch (this.movingDirection)
                    {
                        case Direction.Up:
                            yAdjust -= distance;
                            break;
                        case Direction.Down:
                            yAdjust += distance;
                            break;
                        case Direction.Left:
                            xAdjust += distance;
                            break;
                        case Direction.Right:
                            xAdjust -= distance;
                            break;
                        case Direction.UpperLeft:
                            xAdjust += distance;
                            yAdjust -= distance;
                            break;
                        case Direction.UpperRight:
                            xAdjust -= distance;
                            yAdjust -= distance;
                            break;
                        case Direction.LowerLeft:
                            xAdjust += distance;
                            yAdjust += distance;
                            break;
                        case Direction.LowerRight:
                            xAdjust -= distance;
                            yAdjust += distance;
                            break;
                    }
                    // Every other player is checked, and any match sets the result; no player
                    // clears it.
                    if (this.boundingBox.Equals(player.boundingBox, xAdjust, yAdjust))
                    {
                        if (isJumping)
                        {
                            this.collision = Collision.Water;
                        }
                        else
                        {
                            this.collision = Collision.Wall;
                        }
                    }
                }
            }
        }
    }
}
