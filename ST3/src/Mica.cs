using System;
using System.Drawing;
using Tao.OpenGl;

namespace ST3
{
	public class Mica : Player
	{
		float SummonTimer;

		/// <summary>
		/// True if this character is allowed to change rooms, false otherwise. (In this case, this boolean returns true if Mike is not available,
		/// so as to prevent switching characters when Mike is not available.)
		/// </summary>
		public override bool CanChangeRooms
		{
			// Returns false in areas where both Mike and Mica can be played.
			get { return !(Game.areas[Game.currentArea].areaProperties.PlayerCharacter == Area.PlayerCharacterType.MikeAndMica); }
		}

		/// <summary>
		/// Initializes new instance of the <see cref="Mica"/> class.
		/// </summary>
		public Mica() : base()
		{
			normalTexture = Texture.LoadTGA("images\\mica-normal.tga");
			hitTexture = Texture.LoadTGA("images\\mica-hit.tga");
			ankletTexture = Texture.LoadTGA("images\\mica-anklet.tga");
			vitaminxTexture = Texture.LoadTGA("images\\mica-vitaminx.tga");
			vitaminxAnkletTexture = Texture.LoadTGA("images\\mica-vitaminx-anklet.tga");
			
			texture = normalTexture;
			size = new Size(16, 32);
			
			// The array size must cover every textureOffset used by this character, including
			// frames 113 and 114 of the summon animation.
			texels = new TextureCoordinates[142];
			for (int i = 0; i < 142; i++)
			{
				texels[i] = new TextureCoordinates();
			}

			setupTextureCoordinates(TextureValue.none);
			
			reset();
			
			// Set after reset() so that reset() cannot clear it.
			CanJumpTwoSpaces = true;
		}

		/// <summary>
		/// Reset Mica to the default character (normal) state.
		/// </summary>
		public override void reset()
		{
			base.reset();
			SummonTimer = 0;
		}

		public override void updateFrozenAndFlashTimes()
		{
			base.updateFrozenAndFlashTimes();

			if (WeaponManager.SummoningInProgress || WeaponManager.DismissingInProgress)
			{
				//play summon sound
				if (SummonTimer == 0)
					Game.audioPlayer.playSFX(AudioPlayer.sfx.jump_long);

				SummonTimer += Game.elapsedTime;

				// The summon animation alternates the facing frame with frames 113 and 114 every
				// 0.08 seconds, sixteen steps in all. At 1.28 seconds the animation ends.
				if (SummonTimer < 0.08f)
					textureOffset = (int)FacingDirection * 3;
				else if (SummonTimer < 0.16f)
					textureOffset = 113;
				else if (SummonTimer < 0.24f)
					textureOffset = (int)FacingDirection * 3;
				else if (SummonTimer < 0.32f)
					textureOffset = 114;

				else if (SummonTimer < 0.4f)
					textureOffset = (int)FacingDirection * 3;
				else if (SummonTimer < 0.48f)
					textureOffset = 113;
				else if (SummonTimer < 0.56f)
					textureOffset = (int)FacingDirection * 3;
				else if (SummonTimer < 0.64f)
					textureOffset = 114;

				else if (SummonTimer < 0.72f)
					textureOffset = (int)FacingDirection * 3;
				else if (SummonTimer < 0.8f)
					textureOffset = 113;
				else if (SummonTimer < 0.88f)
					textureOffset = (int)FacingDirection * 3;
				else if (SummonTimer < 0.96f)
					textureOffset = 114;

				else if (SummonTimer < 1.04f)
					textureOffset = (int)FacingDirection * 3;
				else if (SummonTimer < 1.12f)
					textureOffset = 113;
				else if (SummonTimer < 1.2f)
					textureOffset = (int)FacingDirection * 3;
				else if (SummonTimer < 1.28f)
					textureOffset = 114;
				else
				{
					textureOffset = (int)FacingDirection * 3;
					// Clearing the timer here lets the next summon or dismiss start from zero and
					// play its sound again.
					SummonTimer = 0;
					WeaponManager.SummoningInProgress = false;
					// Only a dismiss hands control back to Mike; a finished summon leaves Mica
					// active.
					if (WeaponManager.DismissingInProgress)
					{
						WeaponManager.DismissingInProgress = false;
						Game.flags.moving = false;
						Game.ActivePlayer = Game.mike;
					}
				}
			}
		}

		protected override void EndDrown()
		{
			//if Mike and Mica are available in this area, drowning takes half of the health (rounded up), or the last half heart.
			//after Mica is damaged, you switch to Mike.
			if (Game.areas[Game.currentArea].areaProperties.PlayerCharacter == Area.PlayerCharacterType.MikeAndMica)
			{
				// With exactly half a heart left, halving would leave a nonzero remainder, so the
				// last half heart is taken instead. Mica is not reset and the active player stays
				// Mica in that case.
				if (InventoryManager.Health == 0.5f)
				{
					InventoryManager.Health = 0;
				}
				else
				{
					// Math.Ceiling rounds health up to whole hearts before halving, so the loss is
					// always a multiple of a half heart. Example: 2.5 hearts becomes 3, Mica loses
					// 1.5 and keeps 1.0; 4.0 hearts loses 2.0.
					float half = (float)Math.Ceiling(InventoryManager.Health) / 2;
					InventoryManager.Health -= half;
					// Switching to Mike happens before reset(), so Mica's drown state is cleared
					// after she is no longer the active player.
					Game.ActivePlayer = Game.mike;
					reset();
				}
			}
			else
			{
				base.EndDrown();
			}
		}
	}
}
