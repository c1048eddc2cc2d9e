/*
 * Draws the heads-up panel from one display texture: background, selection box and heart rows,
 * then either the weapon slots or the item slots with their counts. The constructor allocates the
 * texel table and setupTextureCoordinates fills it with cell coordinates. Each draw helper picks a
 * cell by index, either a DisplayEnum value or a weapon or item enum value cast to int. draw binds
 * the texture once and picks weapons or items from the pause state, reading InventoryManager and
 * Game on each call.
 */
using System;
using Tao.OpenGl;

using Tao.OpenAl;

namespace ST3 {
  public class Display: Sprite {
    /// <summary>
    /// The values are texel indices, not a running sequence: DisplayIcons is 30, so
    /// DisplayMagicItems, HalfBlack, Full, Half and Empty are 31 to 35, and Nothing is fixed at 25.
    /// </summary>
    enum DisplayEnum {
      Bottom = 0,
      Selection,
      WeaponYoyo,
      WeaponFireStick,
      ItemRedPotion,
      DisplayIcons = 30,
      DisplayMagicItems,
      HalfBlack,
      Full,
      Half,
      Empty,
      Nothing = 25,
    };

    /// <summary>
    /// A single translucent black 48x16 quad at y 39, shared by both counter methods, which move
    /// its X to each slot before drawing it.
    /// </summary>
    TitleScreen.TitleScreenSolidQuad dimmer = new TitleScreen.TitleScreenSolidQuad(new PointF(0, 39), 48, 16, TitleScreen.TitleScreenSolidQuad.QuadColor.BlackAlpha);

    public Display() {
      // The 37 slots cover indices 0 to 36; setupTextureCoordinates writes into existing entries,
      // so they are created first.
      texels = new Sprite.TextureCoordinates[37];

      for (int i = 0; i < 37; ++i) {
        texels[i] = new Sprite.TextureCoordinates();
      }

      setupTextureCoordinates(TextureValue.none);
    }

    /// <summary>
    /// Coordinates are pixel positions in the texture divided by 256.
    /// </summary>
    protected override void setupTextureCoordinates(TextureValue textureValue) {
      /* bottom area */
      texels[0].s[0] = 0.0f;
      // Bottom panel: texture rows 160 to 256 across the full width.
      texels[0].t[0] = 160.0f / 256.0f;
      texels[0].s[1] = 1.0f;
      texels[0].t[1] = 1.0f;

      /* current weapons */
      for (int i = 0; i < 9; ++i) {
        // Indices 1 to 9 are 24x32-pixel cells on the top row; index 3 (i = 2) spans s 48/256 to
        // 72/256.
        texels[1 + i].s[0] = (i * 24.0f) / 256.0f;
        texels[1 + i].t[0] = 0.0f;
        texels[1 + i].s[1] = ((i * 24.0f) + 24.0f) / 256.0f;
        texels[1 + i].t[1] = 32.0f / 256.0f;
      }

      for (int i = 0; i < 10; ++i) {
        // Indices 10 to 19 and then 20 to 29 repeat the grid on the next two 32-pixel rows.
        texels[10 + i].s[0] = (i * 24.0f) / 256.0f;
        texels[10 + i].t[0] = 32.0f / 256.0f;
        texels[10 + i].s[1] = ((i * 24.0f) + 24.0f) / 256.0f;
        texels[10 + i].t[1] = 64.0f / 256.0f;
      }

      for (int i = 0; i < 10; ++i) {
        texels[20 + i].s[0] = (i * 24) / 256.0f;
        texels[20 + i].t[0] = 64.0f / 256.0f;
        texels[20 + i].s[1] = ((i * 24) + 24.0f) / 256.0f;
        texels[20 + i].t[1] = 96.0f / 256.0f;
      }

      for (int i = 0; i < 5; ++i) {
        // Indices 30 to 34 are 87x16 strips stacked upward from row 144, so 30 covers rows 144 to
        // 160 and 31 covers 128 to 144.
        texels[30 + i].s[0] = 0.0f / 256.0f;
        texels[30 + i].t[0] = (144.0f - (i * 16.0f)) / 256.0f;
        texels[30 + i].s[1] = 87.0f / 256.0f;
        texels[30 + i].t[1] = (160.0f - (i * 16.0f)) / 256.0f;
      }

      for (int i = 0; i < 4; ++i) {
        // This loop must stay after the strip loop: it overwrites indices 32 to 34 and sets 35
        // with 8x16 heart cells at x 224, 232, 240 and 248. In the other order the heart indices
        // would point at strips.
        texels[32 + i].s[0] = (224.0f + (i * 8.0f)) / 256.0f;
        texels[32 + i].t[0] = 0.0f / 256.0f;
        texels[32 + i].s[1] = (224.0f + (i * 8.0f) + 8.0f) / 256.0f;
        texels[32 + i].t[1] = 16.0f / 256.0f;
      }
    }

    /// <summary>
    /// Every quad drawn by the helpers samples the texture bound here. Weapons show during play and
    /// on the dungeon-weapons pause page; any other pause page shows items and magic items.
    /// </summary>
    public override void draw() {
      Gl.glBindTexture(Gl.GL_TEXTURE_2D, Game.textures.displayTexture);
      drawDisplay();
      drawSelectionBox();
      drawHearts();

      if (Game.isPaused == false) {
        drawWeapons();
        drawIcons();
        drawWeaponCounters();
      } else if (Game.pauseScreen == Game.PauseScreen.DungeonWeapons) {
        drawWeapons();
        drawIcons();
        drawWeaponCounters();
      } else {
        drawItems();
        drawMagicItems();
        drawItemCounters();
      }
    }

    void drawDisplay() {
      Gl.glPushMatrix();

      int i = (int)DisplayEnum.Bottom;

      // The 256-pixel-wide texture region is drawn 512 wide, a 2:1 horizontal stretch also used
      // for the 24-pixel slot cells drawn 48 wide and the 8-pixel hearts drawn 16 wide.
      Gl.glBegin(Gl.GL_QUADS);
      Gl.glTexCoord2f(texels[i].s[0], texels[i].t[0]);
      Gl.glVertex2f(0, 0);
      Gl.glTexCoord2f(texels[i].s[0], texels[i].t[1]);
      Gl.glVertex2f(0, 96);
      Gl.glTexCoord2f(texels[i].s[1], texels[i].t[1]);
      Gl.glVertex2f(512, 96);
      Gl.glTexCoord2f(texels[i].s[1], texels[i].t[0]);
      Gl.glVertex2f(512, 0);
      Gl.glEnd();

      Gl.glPopMatrix();
    }

    void drawSelectionBox() {
      Gl.glPushMatrix();

      // Slot n sits at x = 40 + 64n, y 56; any other selection value leaves the box at the origin.
      switch (InventoryManager.CurrentSelection) {
      case 0:
        Gl.glTranslatef(40, 56, 0);
        break;
      case 1:
        Gl.glTranslatef(104, 56, 0);
        break;
      case 2:
        Gl.glTranslatef(168, 56, 0);
        break;
      case 3:
        Gl.glTranslatef(232, 56, 0);
        break;
      default:
        break;
      }

      int j = (int)DisplayEnum.Selection;

      Gl.glBegin(Gl.GL_QUADS);
      Gl.glTexCoord2f(texels[j].s[0], texels[j].t[0]);
      Gl.glVertex2f(0, 0);
      Gl.glTexCoord2f(texels[j].s[0], texels[j].t[1]);
      Gl.glVertex2f(0, 32);
      Gl.glTexCoord2f(texels[j].s[1], texels[j].t[1]);
      Gl.glVertex2f(48, 32);
      Gl.glTexCoord2f(texels[j].s[1], texels[j].t[0]);
      Gl.glVertex2f(48, 0);
      Gl.glEnd();

      Gl.glPopMatrix();
    }

    void drawWeapons() {
      // Draw the weapons...
      for (int i = 0; i < 4 /* LENGTH_WEAPON_INVENTORY */; ++i) {
        if (InventoryManager.Weapons[i] != WeaponType.Nothing) {
          Gl.glPushMatrix();
          switch (i) {
          case 0:
            Gl.glTranslatef(40, 56, 0);
            break;
          case 1:
            Gl.glTranslatef(104, 56, 0);
            break;
          case 2:
            Gl.glTranslatef(168, 56, 0);
            break;
          case 3:
            Gl.glTranslatef(232, 56, 0);
            break;
          default:
            break;
          }

          // The weapon's enum value is used directly as the texel index, so WeaponType values must
          // match cell indices; a value of 2 draws texels[2], the second top-row cell.
          int j = (int)InventoryManager.Weapons[i];

          Gl.glBegin(Gl.GL_QUADS);
          Gl.glTexCoord2f(texels[j].s[0], texels[j].t[0]);
          Gl.glVertex2f(0, 0);
          Gl.glTexCoord2f(texels[j].s[0], texels[j].t[1]);
          Gl.glVertex2f(0, 32);
          Gl.glTexCoord2f(texels[j].s[1], texels[j].t[1]);
          Gl.glVertex2f(48, 32);
          Gl.glTexCoord2f(texels[j].s[1], texels[j].t[0]);
          Gl.glVertex2f(48, 0);
          Gl.glEnd();

          Gl.glPopMatrix();
        }
      }
    }

    void drawWeaponCounters() {
      // Starts at slot 1, so slot 0 never gets a count or a dimmer.
      for (int i = 1; i < 4; ++i) {
        int amount = InventoryManager.WeaponAmountRemaining[i];
        if (amount > 0) {
          // Single digits are zero-padded: 7 prints as 07.
          if (amount < 10) {
            Game.font.print(48 + (i * 64), 39, "0" + amount.ToString());
          } else {
            Game.font.print(48 + (i * 64), 39, amount.ToString());
          }
        }

        // Only display the dimmer over the currently unselected weapons
        if (InventoryManager.WeaponSelected != i && InventoryManager.Weapons[i] != WeaponType.Nothing) {
          // The dimmer lines up with the slot at 40 + 64i and covers every filled slot except the
          // selected one.
          dimmer.Location.X = (40 + (i * 64));
          dimmer.draw();
        }
      }
    }

    void drawHearts() {
      // The first 11 hearts go on the row at y 71 and the rest on y 55, 16 pixels apart from x
      // 305; heart index 11 starts the second row back at x 305.
      for (uint i = 0; i < InventoryManager.TotalHearts; ++i) {
        Gl.glPushMatrix();

        if (i < 11)
          Gl.glTranslatef(305 + (16 * i), 71, 0);
        else
          Gl.glTranslatef(305 + (16 * (i - 11)), 55, 0);

        DisplayEnum displayEnum;
        // With Health 2.5, hearts 0 and 1 are full, heart 2 is half because 2.5 is not below 2.5,
        // and heart 3 is empty because 2.5 < 3.5.
        if (InventoryManager.Health >= i + 1)
          displayEnum = DisplayEnum.Full;
        else if (InventoryManager.Health < i + 0.5f)
          displayEnum = DisplayEnum.Empty;
        else {
          // A half heart uses the HalfBlack cell while Vitamin X is active and health exceeds the
          // count recorded before it.
          if (InventoryManager.IsUsingVitaminX && InventoryManager.Health > InventoryManager.NumHeartsBeforeVitaminX)
            displayEnum = DisplayEnum.HalfBlack;
          else
            displayEnum = DisplayEnum.Half;
        }

        int j = (int)displayEnum;

        Gl.glBegin(Gl.GL_QUADS);
        Gl.glTexCoord2f(texels[j].s[0], texels[j].t[0]);
        Gl.glVertex2f(0, 0);
        Gl.glTexCoord2f(texels[j].s[0], texels[j].t[1]);
        Gl.glVertex2f(0, 16);
        Gl.glTexCoord2f(texels[j].s[1], texels[j].t[1]);
        Gl.glVertex2f(16, 16);
        Gl.glTexCoord2f(texels[j].s[1], texels[j].t[0]);
        Gl.glVertex2f(16, 0);
        Gl.glEnd();

        Gl.glPopMatrix();
      }
    }



    void drawItems() {
      for (int i = 0; i < 4 /* LENGTH_WEAPON_INVENTORY */; ++i) {
        if (InventoryManager.Items[i] != ItemType.Nothing) {
          Gl.glPushMatrix();
          switch (i) {
          case 0:
            Gl.glTranslatef(40, 56, 0);
            break;
          case 1:
            Gl.glTranslatef(104, 56, 0);
            break;
          case 2:
            Gl.glTranslatef(168, 56, 0);
            break;
          case 3:
            Gl.glTranslatef(232, 56, 0);
            break;
          default:
            break;
          }

          // As with weapons, the ItemType value is the texel index.
          int j = (int)InventoryManager.Items[i];

          Gl.glBegin(Gl.GL_QUADS);
          Gl.glTexCoord2f(texels[j].s[0], texels[j].t[0]);
          Gl.glVertex2f(0, 0);
          Gl.glTexCoord2f(texels[j].s[0], texels[j].t[1]);
          Gl.glVertex2f(0, 32);
          Gl.glTexCoord2f(texels[j].s[1], texels[j].t[1]);
          Gl.glVertex2f(48, 32);
          Gl.glTexCoord2f(texels[j].s[1], texels[j].t[0]);
          Gl.glVertex2f(48, 0);
          Gl.glEnd();

          Gl.glPopMatrix();
        }
      }
    }

    void drawItemCounters() {
      // Unlike the weapon counters this starts at slot 0 and prints any non-zero amount.
      for (int i = 0; i < 4 /* LENGTH_WEAPON_INVENTORY */; ++i) {
        int amount = InventoryManager.ItemAmountRemaining[i];
        if (amount != 0) {
          if (amount < 10) {
            Game.font.print(48 + (i * 64), 39, "0" + amount.ToString());
          } else {
            Game.font.print(48 + (i * 64), 39, amount.ToString());
          }
        }

        // Only display the dimmer over the currently unselected items
        if (InventoryManager.ItemSelected != i && InventoryManager.Items[i] != ItemType.Nothing) {
          dimmer.Location.X = 40 + (i * 64);
          dimmer.draw();
        }
      }
    }

    void drawIcons() {
      Gl.glPushMatrix();
      // The 172x16 icon strip shares this position with the magic-item strip; the three counts are
      // printed over it at x 337, 401 and 464.
      Gl.glTranslatef(305, 39, 0);

      int i = (int)DisplayEnum.DisplayIcons;

      Gl.glBegin(Gl.GL_QUADS);
      Gl.glTexCoord2f(texels[i].s[0], texels[i].t[0]);
      Gl.glVertex2f(0, 0);
      Gl.glTexCoord2f(texels[i].s[0], texels[i].t[1]);
      Gl.glVertex2f(0, 16);
      Gl.glTexCoord2f(texels[i].s[1], texels[i].t[1]);
      Gl.glVertex2f(172, 16);
      Gl.glTexCoord2f(texels[i].s[1], texels[i].t[0]);
      Gl.glVertex2f(172, 0);
      Gl.glEnd();

      Gl.glPopMatrix();

      Game.font.print(337, 39, InventoryManager.RedPotionCount.ToString());
      Game.font.print(401, 39, InventoryManager.StarCount.ToString());
      Game.font.print(464, 39, InventoryManager.LivesRemaining.ToString());
    }

    void drawMagicItems() {
      Gl.glPushMatrix();
      Gl.glTranslatef(305, 39, 0);

      // Same placement as drawIcons, but a different strip and no counts.
      int i = (int)DisplayEnum.DisplayMagicItems;

      Gl.glBegin(Gl.GL_QUADS);
      Gl.glTexCoord2f(texels[i].s[0], texels[i].t[0]);
      Gl.glVertex2f(0, 0);
      Gl.glTexCoord2f(texels[i].s[0], texels[i].t[1]);
      Gl.glVertex2f(0, 16);
      Gl.glTexCoord2f(texels[i].s[1], texels[i].t[1]);
      Gl.glVertex2f(172, 16);
      Gl.glTexCoord2f(texels[i].s[1], texels[i].t[0]);
      Gl.glVertex2f(172, 0);
      Gl.glEnd();

      Gl.glPopMatrix();
    }
  }
}
