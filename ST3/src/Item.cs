/*
 * Defines the pickups that sprites in the game world can be collected as. The abstract Item base
 * sets a 16x16 size, the shared item texture and the atlas coordinates, and its retrieveItem files
 * the item into static InventoryManager arrays. Weapon subclasses only set a weaponType, a
 * pickUpAmount and which atlas band they use. VitaminXItem and TryYourLuckSignItem work
 * differently: on contact they pause the game and set InventoryManager.ItemBeingUsed. Their
 * useItem then advances a timed sequence by Game.elapsedTime on each call and returns true only
 * once the sequence has finished and the game is unpaused.
 */
using System.Collections.Generic;
using System.Drawing;
using Tao.OpenGl;

namespace ST3
{
    /// <summary>
    /// Base for every pickup; subclasses choose the atlas band through setupTextureCoordinates and
    /// set itemType and/or weaponType, which decide what retrieveItem does.
    /// </summary>
    public abstract class Item : Sprite
    {
        /// <summary>
        /// Set true once a pickup succeeds; reset clears it only when health has run out, so
        /// collected pickups otherwise stay collected.
        /// </summary>
        public bool retrieved;
        public WeaponType weaponType;
        public ItemType itemType;
        public int pickUpAmount;
        public bool drawItem = true;
        /// <summary>
        /// Value that reset copies back into drawItem.
        /// </summary>
        public bool originalDrawItem = true;

        /// <summary>
        /// Sets only size and texture; location, spriteValue and texels are left untouched.
        /// </summary>
        public Item()
        {
            size = new Size(16, 16);
            texture = Game.textures.itemTexture;
        }

        public Item(PointF location, TextureValue textureValue, SpriteValue spriteValue)
        {
            size = new Size(16, 16);
            texture = Game.textures.itemTexture;
            // Stored as a new PointF built from the coordinates rather than assigning the
            // argument.
            Location = new PointF(location.X, location.Y);
            this.spriteValue = spriteValue;
            // This virtual call runs the subclass override before the subclass constructor body,
            // so overrides may use only the argument and texels, as all overrides here do, and not
            // fields such as pickUpAmount.
            setupTextureCoordinates(textureValue);
        }

        /// <summary>
        /// Health at or below zero is the only case that makes a retrieved pickup collectable
        /// again; drawItem is always restored.
        /// </summary>
        public void reset()
        {
            if (InventoryManager.Health <= 0)
                retrieved = false;

            drawItem = originalDrawItem;
        }

        /// <summary>
        /// The base effect has no duration, so it reports completion at once.
        /// </summary>
        public virtual bool useItem()
        {
            return true;
        }

        /// <summary>
        /// The item part and the weapon part run independently, so a pickup with both types set
        /// could take two slots and play the sound twice.
        /// </summary>
        public virtual void retrieveItem()
        {
            if (itemType != ItemType.Nothing)
            {
                bool itemFoundInInventory = false;
                int emptyItemIndexInInventory = -1;
                int itemIndexInInventory = -1;
                // Scans the four item slots, stopping at the first slot already holding this type
                // and remembering only the first empty slot seen before that. With slots [A,
                // Nothing, B, Nothing] and itemType B, index 1 is noted as empty but the match at
                // index 2 wins.
                for (int i = 0; i < 4; i++)
                {
                    if (InventoryManager.Items[i] == itemType)
                    {
                        itemFoundInInventory = true;
                        itemIndexInInventory = i;
                        break;
                    }
                    if (InventoryManager.Items[i] == ItemType.Nothing && emptyItemIndexInInventory == -1)
                        emptyItemIndexInInventory = i;
                }
                // With no matching slot and no empty one, nothing changes: retrieved stays as it
                // was and no sound plays.
                if (!itemFoundInInventory && emptyItemIndexInInventory != -1)
                {
                    InventoryManager.Items[emptyItemIndexInInventory] = itemType;
                    itemFoundInInventory = true;
                    itemIndexInInventory = emptyItemIndexInInventory;
                }
                if (itemFoundInInventory)
                {
                    retrieved = true;
                    Game.audioPlayer.playSFX(AudioPlayer.sfx.get_item1);
                    InventoryManager.ItemAmountRemaining[itemIndexInInventory] += pickUpAmount;
                    // Item counts are capped at 9, so 7 held plus 5 picked up leaves 9.
                    if (InventoryManager.ItemAmountRemaining[itemIndexInInventory] > 9)
                        InventoryManager.ItemAmountRemaining[itemIndexInInventory] = 9;

                    // Counted on each successful red potion pickup, even when the cap absorbed the
                    // amount.
                    if (this is RedPotionItem)
                        InventoryManager.RedPotionCount++;
                }
            }
            if (weaponType != WeaponType.Nothing)
            {
                bool weaponFoundInInventory = false;
                int emptyWeaponIndexInInventory = -1;
                int weaponIndexInInventory = -1;
                // Starts at slot 1, so weapon slot 0 is never matched or filled by a pickup.
                for (int i = 1; i < 4; i++)
                {
                    if (InventoryManager.Weapons[i] == weaponType)
                    {
                        weaponFoundInInventory = true;
                        weaponIndexInInventory = i;
                        break;
                    }
                    if (InventoryManager.Weapons[i] == WeaponType.Nothing && emptyWeaponIndexInInventory == -1)
                        emptyWeaponIndexInInventory = i;
                }
                if (!weaponFoundInInventory && emptyWeaponIndexInInventory != -1)
                {
                    InventoryManager.Weapons[emptyWeaponIndexInInventory] = weaponType;
                    weaponFoundInInventory = true;
                    weaponIndexInInventory = emptyWeaponIndexInInventory;
                }
                if (weaponFoundInInventory)
                {
                    retrieved = true;
                    Game.audioPlayer.playSFX(AudioPlayer.sfx.get_item1);
                    InventoryManager.WeaponAmountRemaining[weaponIndexInInventory] += pickUpAmount;
                    // Weapon counts are capped at 99; a RayGunItem's 99 fills its slot in one
                    // pickup.
                    if (InventoryManager.WeaponAmountRemaining[weaponIndexInInventory] > 99)
                        InventoryManager.WeaponAmountRemaining[weaponIndexInInventory] = 99;
                }
            }
        }
    }

    /// <summary>
    /// Weapon pickups set only weaponType and pickUpAmount, so only the weapon part of retrieveItem
    /// acts on them.
    /// </summary>
    public class BolaItem : Item
    {
        public BolaItem(PointF location, TextureValue textureValue, SpriteValue spriteValue)
            : base(location, textureValue, spriteValue)
        {
            pickUpAmount = 40;
            weaponType = WeaponType.Bola;
        }

        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            // s spans the 16-pixel column chosen by the enum's integer value and t spans the band
            // from Height-32 to Height-16, both divided by the atlas size. If the atlas were 256
            // wide and textureValue were 3, s would run from 48/256 = 0.1875 to 64/256 = 0.25.
            texels[0].s[0] = (int)textureValue * 16f / Constants.itemTextureSize.Width;
            texels[0].t[0] = (Constants.itemTextureSize.Height - 32f) / Constants.itemTextureSize.Height;
            texels[0].s[1] = ((int)textureValue * 16f + 16f) / Constants.itemTextureSize.Width;
            texels[0].t[1] = (Constants.itemTextureSize.Height - 16f) / Constants.itemTextureSize.Height;
        }
    }

    /// <summary>
    /// Same atlas band as BolaItem; 30 units per pickup.
    /// </summary>
    public class BaseballBatItem : Item
    {
        public BaseballBatItem(PointF location, TextureValue textureValue, SpriteValue spriteValue)
            : base(location, textureValue, spriteValue)
        {
            pickUpAmount = 30;
            weaponType = WeaponType.BaseballBat;
        }

        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            texels[0].s[0] = (int)textureValue * 16f / Constants.itemTextureSize.Width;
            texels[0].t[0] = (Constants.itemTextureSize.Height - 32f) / Constants.itemTextureSize.Height;
            texels[0].s[1] = ((int)textureValue * 16f + 16f) / Constants.itemTextureSize.Width;
            texels[0].t[1] = (Constants.itemTextureSize.Height - 16f) / Constants.itemTextureSize.Height;
        }
    }

    /// <summary>
    /// Same atlas band as BolaItem; 20 units per pickup.
    /// </summary>
    public class AsteriskItem : Item
    {
        public AsteriskItem(PointF location, TextureValue textureValue, SpriteValue spriteValue)
            : base(location, textureValue, spriteValue)
        {
            pickUpAmount = 20;
            weaponType = WeaponType.Asterisk;
        }

        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            texels[0].s[0] = (int)textureValue * 16f / Constants.itemTextureSize.Width;
            texels[0].t[0] = (Constants.itemTextureSize.Height - 32f) / Constants.itemTextureSize.Height;
            texels[0].s[1] = ((int)textureValue * 16f + 16f) / Constants.itemTextureSize.Width;
            texels[0].t[1] = (Constants.itemTextureSize.Height - 16f) / Constants.itemTextureSize.Height;
        }
    }

    /// <summary>
    /// Same atlas band as BolaItem; 10 units per pickup.
    /// </summary>
    public class SpikedShoesItem : Item
    {
        public SpikedShoesItem(PointF location, TextureValue textureValue, SpriteValue spriteValue)
            : base(location, textureValue, spriteValue)
        {
            pickUpAmount = 10;
            weaponType = WeaponType.SpikedShoes;
        }

        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            texels[0].s[0] = (int)textureValue * 16f / Constants.itemTextureSize.Width;
            texels[0].t[0] = (Constants.itemTextureSize.Height - 32f) / Constants.itemTextureSize.Height;
            texels[0].s[1] = ((int)textureValue * 16f + 16f) / Constants.itemTextureSize.Width;
            texels[0].t[1] = (Constants.itemTextureSize.Height - 16f) / Constants.itemTextureSize.Height;
        }
    }

    /// <summary>
    /// Heals and raises maximum hearts in half-heart ticks while flashing each player's texture,
    /// with the game paused.
    /// </summary>
    public class VitaminXItem : Item
    {
        /// <summary>
        /// Filled at the start of each use: NextTexture holds the player's texture at that moment
        /// and TextureBeforePause holds the VitaminX texture, picking the anklet variant when
        /// isWearingAnklet is set.
        /// </summary>
        private Dictionary<Player, TextureInfo> PlayerTextureInfo = new Dictionary<Player, TextureInfo>();
        /// <summary>
        /// Zero means the sequence has not started; set to 1 by the setup step and back to 0 when
        /// it ends.
        /// </summary>
        private float totalFlash;
        /// <summary>
        /// Accumulates toward the 0.4 second heal tick.
        /// </summary>
        private float flashTime;
        /// <summary>
        /// Accumulates toward the 0.2 second texture swap.
        /// </summary>
        private float swapTextureTime;

        public VitaminXItem(PointF location, TextureValue textureValue, SpriteValue spriteValue)
            : base(location, textureValue, spriteValue)
        {
            itemType = ItemType.VitaminX;
        }

        /// <summary>
        /// Any player whose bounding box passes the Equals check with arguments 0 and -8 triggers
        /// it; no inventory slot is used, the effect runs through useItem instead.
        /// </summary>
        public override void retrieveItem()
        {
            foreach (Player player in Game.AllPlayers)
            {
                if (player.boundingBox.Equals(boundingBox, 0, -8))
                {
                    retrieved = true;
                    InventoryManager.ItemBeingUsed = itemType;
                    Game.isPaused = true;
                }
            }
        }

        public override bool useItem()
        {
            if (totalFlash == 0)
            {
                // Cleared so players from an earlier use don't keep stale entries.
                PlayerTextureInfo.Clear();
                foreach (Player player in Game.AllPlayers)
                    PlayerTextureInfo.Add(player, new TextureInfo(player.texture, player.isWearingAnklet ? player.vitaminxAnkletTexture : player.vitaminxTexture));

                InventoryManager.IsUsingVitaminX = true;
                // Snapshot used at the end to decide whether the VitaminX look is cleared.
                InventoryManager.NumHeartsBeforeVitaminX = InventoryManager.TotalHearts;
                totalFlash++;
            }

            flashTime += Game.elapsedTime;
            swapTextureTime += Game.elapsedTime;
            TextureInfo textureInfo;
            // Every 0.2 seconds each known player alternates between the two stored textures; a
            // player whose current texture is neither gets NextTexture.
            if (swapTextureTime > .2f)
            {
                swapTextureTime = 0;
                foreach (Player player in Game.AllPlayers)
                {
                    if (PlayerTextureInfo.TryGetValue(player, out textureInfo))
                    {
                        if (player.texture != textureInfo.NextTexture)
                            player.texture = textureInfo.NextTexture;
                        else
                            player.texture = textureInfo.TextureBeforePause;
                    }
                }
            }
            // Every 0.4 seconds one tick runs: heal half a heart while Health is below
            // TotalHearts, otherwise raise both by half up to 22, and finish only on the tick
            // after Health reaches 22. From TotalHearts 20 and Health 19 this takes 19.5, 20, then
            // 20.5, 21, 21.5, 22 for both, and a seventh tick ends it.
            if (flashTime > .4f)
            {
                flashTime = 0;
                Game.audioPlayer.playSFX(AudioPlayer.sfx.get_item1);

                if (InventoryManager.Health < InventoryManager.TotalHearts)
                {
                    InventoryManager.Health += .5f;
                }
                else if (InventoryManager.TotalHearts < 22)
                {
                    InventoryManager.TotalHearts += .5f;
                    InventoryManager.Health += .5f;
                }
                else if (InventoryManager.Health == 22)
                {
                    // Counters are zeroed so the next use starts again at the setup step.
                    totalFlash = 0;
                    flashTime = 0;
                    swapTextureTime = 0;
                    Game.isPaused = false;
                    foreach (Player player in Game.AllPlayers)
                    {
                        // Only when hearts were already at 22 before use is IsUsingVitaminX
                        // cleared and the texture rebuilt; otherwise the player keeps the texture
                        // captured at setup and the flag stays set.
                        if (InventoryManager.NumHeartsBeforeVitaminX == 22)
                        {
                            InventoryManager.IsUsingVitaminX = false;
                            player.UpdateTexture();
                        }
                        else if (PlayerTextureInfo.TryGetValue(player, out textureInfo))
                            player.texture = textureInfo.NextTexture;
                    }
                    return true;
                }
            }
            return false;
        }

        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            texels[0].s[0] = (int)textureValue * 16f / Constants.itemTextureSize.Width;
            texels[0].t[0] = (Constants.itemTextureSize.Height - 48f) / Constants.itemTextureSize.Height;
            texels[0].s[1] = ((int)textureValue * 16f + 16f) / Constants.itemTextureSize.Width;
            texels[0].t[1] = (Constants.itemTextureSize.Height - 32f) / Constants.itemTextureSize.Height;
        }

        /// <summary>
        /// Immutable pair of texture ids recorded per player at setup.
        /// </summary>
        private struct TextureInfo
        {
            public readonly uint NextTexture;
            public readonly uint TextureBeforePause;

            public TextureInfo(uint nextTexture, uint textureBeforePause)
            {
                NextTexture = nextTexture;
                TextureBeforePause = textureBeforePause;
            }
        }
    }

    /// <summary>
    /// Pauses the game, cycles a sign animation on the retrieving player and then changes the life
    /// count by a random amount from -2 to +2, never 0.
    /// </summary>
    public class TryYourLuckSignItem : Item
    {
        /// <summary>
        /// Seconds since the sequence began; zero means it has not started.
        /// </summary>
        private float signTime;
        private int outcome;
        /// <summary>
        /// Guards the result window so lives change only once per use.
        /// </summary>
        bool numLivesChanged;
        /// <summary>
        /// Static, so all sign instances share it; when several players overlap, the last one in
        /// Game.AllPlayers order is kept because the loop does not break.
        /// </summary>
        static Player Retriever;

        public TryYourLuckSignItem(PointF location, TextureValue textureValue, SpriteValue spriteValue)
            : base(location, textureValue, spriteValue)
        {
            itemType = ItemType.TryYourLuckSign;
        }

        public override void retrieveItem()
        {
            foreach (Player player in Game.AllPlayers)
            {
                if (player.boundingBox.Equals(boundingBox, 0, -8))
                {
                    retrieved = true;
                    Retriever = player;
                    InventoryManager.ItemBeingUsed = itemType;
                    Game.isPaused = true;
                }
            }
        }

        public override bool useItem()
        {
            // Setup step: saves the texture offset that the end of the sequence restores and picks
            // the outcome.
            if (signTime == 0)
            {
                Retriever.textureOffsetBeforePause = Retriever.textureOffset;
                // Weighted list: with two or more lives it is [-2, -1, -1, 1, 1, 2, 2], so -2 has
                // a 1 in 7 chance and each other value 2 in 7. Negative values drop out as lives
                // run low, so lives can't be taken below zero; with none left only [1, 1, 2, 2]
                // remains.
                List<int> possibleOutcomes = new List<int>();
                if (InventoryManager.LivesRemaining >= 2)
                    possibleOutcomes.Add(-2);
                if (InventoryManager.LivesRemaining >= 1)
                {
                    possibleOutcomes.Add(-1);
                    possibleOutcomes.Add(-1);
                }
                possibleOutcomes.Add(1);
                possibleOutcomes.Add(1);
                possibleOutcomes.Add(2);
                possibleOutcomes.Add(2);
                outcome = possibleOutcomes[Game.Random(possibleOutcomes.Count)];
            }
            signTime += Game.elapsedTime;
            // Checked before this call's update, so the sound repeats on each call until a result
            // frame (134 to 137) is showing.
            if (Retriever.textureOffset < 134)
                Game.audioPlayer.playSFX(AudioPlayer.sfx.get_item1);
            // Offsets 130 to 133 repeat every 0.1 seconds, giving six full cycles over the first
            // 2.4 seconds.
            if (signTime < .1f)
            {
                Retriever.textureOffset = 130;
            }
            else if (signTime < .2f)
            {
                Retriever.textureOffset = 131;
            }
            else if (signTime < .3f)
            {
                Retriever.textureOffset = 132;
            }
            else if (signTime < .4f)
            {
                Retriever.textureOffset = 133;
            }
            else if (signTime < .5f)
            {
                Retriever.textureOffset = 130;
            }
            else if (signTime < .6f)
            {
                Retriever.textureOffset = 131;
            }
            else if (signTime < .7f)
            {
                Retriever.textureOffset = 132;
            }
            else if (signTime < .8f)
            {
                Retriever.textureOffset = 133;
            }
            else if (signTime < .9f)
            {
                Retriever.textureOffset = 130;
            }
            else if (signTime < 1)
            {
                Retriever.textureOffset = 131;
            }
            else if (signTime < 1.1f)
            {
                Retriever.textureOffset = 132;
            }
            else if (signTime < 1.2f)
            {
                Retriever.textureOffset = 133;
            }
            else if (signTime < 1.3f)
            {
                Retriever.textureOffset = 130;
            }
            else if (signTime < 1.4f)
            {
                Retriever.textureOffset = 131;
            }
            else if (signTime < 1.5f)
            {
                Retriever.textureOffset = 132;
            }
            else if (signTime < 1.6f)
            {
                Retriever.textureOffset = 133;
            }
            else if (signTime < 1.7f)
            {
                Retriever.textureOffset = 130;
            }
            else if (signTime < 1.8f)
            {
                Retriever.textureOffset = 131;
            }
            else if (signTime < 1.9f)
            {
                Retriever.textureOffset = 132;
            }
            else if (signTime < 2f)
            {
                Retriever.textureOffset = 133;
            }
            else if (signTime < 2.1f)
            {
                Retriever.textureOffset = 130;
            }
            else if (signTime < 2.2f)
            {
                Retriever.textureOffset = 131;
            }
            else if (signTime < 2.3f)
            {
                Retriever.textureOffset = 132;
            }
            else if (signTime < 2.4f)
            {
                Retriever.textureOffset = 133;
            }
            else if (signTime < 7.5f)
            {
                if (!numLivesChanged)
                {
                    // Applied on the first call inside this window only.
                    InventoryManager.LivesRemaining += outcome;
                    numLivesChanged = true;
                }
                if (outcome == -2)
                {
                    Retriever.textureOffset = 134;
                }
                else if (outcome == -1)
                {
                    Retriever.textureOffset = 135;
                }
                else if (outcome == 1)
                {
                    Retriever.textureOffset = 136;
                }
                else if (outcome == 2)
                {
                    Retriever.textureOffset = 137;
                }
            }
            else
            {
                // After 7.5 seconds the saved offset comes back and the counters are reset so a
                // later use starts fresh.
                Retriever.textureOffset = Retriever.textureOffsetBeforePause;
                signTime = 0;
                numLivesChanged = false;
                Game.isPaused = false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Uses the band from Height-48 to Height-32, the same one as VitaminXItem, LaserGunItem
        /// and RayGunItem.
        /// </summary>
        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            texels[0].s[0] = (int)textureValue * 16f / Constants.itemTextureSize.Width;
            texels[0].t[0] = (Constants.itemTextureSize.Height - 48f) / Constants.itemTextureSize.Height;
            texels[0].s[1] = ((int)textureValue * 16f + 16f) / Constants.itemTextureSize.Width;
            texels[0].t[1] = (Constants.itemTextureSize.Height - 32f) / Constants.itemTextureSize.Height;
        }
    }

    /// <summary>
    /// Weapon pickup in the Height-48 band; 20 units per pickup.
    /// </summary>
    public class LaserGunItem : Item
    {
        public LaserGunItem(PointF location, TextureValue textureValue, SpriteValue spriteValue)
            : base(location, textureValue, spriteValue)
        {
            pickUpAmount = 20;
            weaponType = WeaponType.LaserGun;
        }

        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            texels[0].s[0] = (int)textureValue * 16f / Constants.itemTextureSize.Width;
            texels[0].t[0] = (Constants.itemTextureSize.Height - 48f) / Constants.itemTextureSize.Height;
            texels[0].s[1] = ((int)textureValue * 16f + 16f) / Constants.itemTextureSize.Width;
            texels[0].t[1] = (Constants.itemTextureSize.Height - 32f) / Constants.itemTextureSize.Height;
        }
    }

    /// <summary>
    /// Gives 99, which equals the weapon cap, so one pickup always leaves a full slot.
    /// </summary>
    public class RayGunItem : Item
    {
        public RayGunItem(PointF location, TextureValue textureValue, SpriteValue spriteValue)
            : base(location, textureValue, spriteValue)
        {
            pickUpAmount = 99;
            weaponType = WeaponType.RayGun;
        }

        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            texels[0].s[0] = (int)textureValue * 16f / Constants.itemTextureSize.Width;
            texels[0].t[0] = (Constants.itemTextureSize.Height - 48f) / Constants.itemTextureSize.Height;
            texels[0].s[1] = ((int)textureValue * 16f + 16f) / Constants.itemTextureSize.Width;
            texels[0].t[1] = (Constants.itemTextureSize.Height - 32f) / Constants.itemTextureSize.Height;
        }
    }

    /// <summary>
    /// Weapon pickup in the Height-32 band; 80 units per pickup.
    /// </summary>
    public class MirrorItem : Item
    {
        public MirrorItem(PointF location, TextureValue textureValue, SpriteValue spriteValue)
            : base(location, textureValue, spriteValue)
        {
            pickUpAmount = 80;
            weaponType = WeaponType.Mirror;
        }

        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            texels[0].s[0] = (int)textureValue * 16f / Constants.itemTextureSize.Width;
            texels[0].t[0] = (Constants.itemTextureSize.Height - 32f) / Constants.itemTextureSize.Height;
            texels[0].s[1] = ((int)textureValue * 16f + 16f) / Constants.itemTextureSize.Width;
            texels[0].t[1] = (Constants.itemTextureSize.Height - 16f) / Constants.itemTextureSize.Height;
        }
    }

    /// <summary>
    /// Weapon pickup in the Height-32 band; 30 units per pickup.
    /// </summary>
    public class HorseHideItem : Item
    {
        public HorseHideItem(PointF location, TextureValue textureValue, SpriteValue spriteValue)
            : base(location, textureValue, spriteValue)
        {
            pickUpAmount = 30;
            weaponType = WeaponType.HorseHide;
        }

        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            texels[0].s[0] = (int)textureValue * 16f / Constants.itemTextureSize.Width;
            texels[0].t[0] = (Constants.itemTextureSize.Height - 32f) / Constants.itemTextureSize.Height;
            texels[0].s[1] = ((int)textureValue * 16f + 16f) / Constants.itemTextureSize.Width;
            texels[0].t[1] = (Constants.itemTextureSize.Height - 16f) / Constants.itemTextureSize.Height;
        }
    }

    /// <summary>
    /// Weapon pickup in the Height-32 band; 10 units per pickup.
    /// </summary>
    public class SlingshotItem : Item
    {
        public SlingshotItem(PointF location, TextureValue textureValue, SpriteValue spriteValue)
            : base(location, textureValue, spriteValue)
        {
            pickUpAmount = 10;
            weaponType = WeaponType.Slingshot;
        }

        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            texels[0].s[0] = (int)textureValue * 16f / Constants.itemTextureSize.Width;
            texels[0].t[0] = (Constants.itemTextureSize.Height - 32f) / Constants.itemTextureSize.Height;
            texels[0].s[1] = ((int)textureValue * 16f + 16f) / Constants.itemTextureSize.Width;
            texels[0].t[1] = (Constants.itemTextureSize.Height - 16f) / Constants.itemTextureSize.Height;
        }
    }
}
