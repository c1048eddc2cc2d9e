/*
 * Loads the game's TGA images through Texture.LoadTGA and keeps the returned uint handles in
 * public fields, plus a dictionary of cutscene images keyed by file name. LoadTextures fills
 * everything in one pass: shared images first, then cutscenes, then the game-only set. For the
 * level editor it skips the nine game-only images, so those fields stay at 0. Every handle is 0
 * until LoadTextures runs, so call it before anything reads a field.
 */
using System.Collections.Generic;

namespace ST3
{
    /// <summary>
    /// Game.textures holds the shared instance, and callers read its fields directly.
    /// </summary>
    public class Textures
    {
        // These textures include all the main graphics in StarTropics.
        public uint objectTexture1; 
        public uint objectTexture2;
        public uint objectTexture3;
        public uint objectTexture4;
        public uint objectTexture5;
        public uint objectTexture6;
        public uint objectTexture7;
        public uint caveRedTexture;
        public uint caveDarkTealTexture;
        public uint caveGrayTexture;
        public uint objectTexture8;
        public uint objectTexture9;
        public uint ruinsRedLavaTexture;
        public uint objectTexture10;
        public uint objectTexture11;
        /// <summary>
        /// The four dark object sets are game-only: they are loaded only when LoadTextures receives
        /// false, and they stay 0 in the level editor.
        /// </summary>
        public uint objectTextureDark1;
        public uint objectTextureDark2;
        public uint objectTextureDark3;
        public uint objectTextureDark4;
        public uint itemTexture;
        /// <summary>
        /// enemyTexture loads in both modes, while its paired enemyHitTexture is loaded only for
        /// the game.
        /// </summary>
        public uint enemyTexture;
        public uint enemyHitTexture;
        public uint projectileTexture;
        public uint weaponTexture;
        public uint displayTexture;
        /// <summary>
        /// Game-only as well, so it stays 0 when loading for the level editor.
        /// </summary>
        public uint titleScreenTexutre;
        public uint overworldTexture;
        public uint villageTexture1;
        public uint villageTexture2;
        public uint villageTexture3;
        public uint villageTexture4;
        public uint villageTexture5;
        public uint villageTexture6;
        public uint villageCommonTexure;
        public uint peopleTexture;
        public uint chatWindowTexture;

        /// <summary>
        /// Keys are bare file names such as "rob_1.tga", while the files load from
        /// images\cutscenes\, so lookups use the name without the folder.
        /// </summary>
        public Dictionary<string, uint> cutsceneTextures = new Dictionary<string, uint>();

        /// <summary>
        /// Each call loads every image again and writes the new handles over the old ones in the
        /// fields.
        /// </summary>
        public void LoadTextures(bool isLevelEditor) //Load textures differently if Level Editor.
        {
            objectTexture1 = Texture.LoadTGA("images\\objects1.tga");
            objectTexture2 = Texture.LoadTGA("images\\objects2.tga");
            objectTexture3 = Texture.LoadTGA("images\\objects3.tga");
            objectTexture4 = Texture.LoadTGA("images\\objects4.tga");
            objectTexture5 = Texture.LoadTGA("images\\objects5.tga");
            objectTexture6 = Texture.LoadTGA("images\\objects6.tga");
            objectTexture7 = Texture.LoadTGA("images\\objects7.tga");
            caveRedTexture = Texture.LoadTGA("images\\cave_red.tga");
            caveDarkTealTexture = Texture.LoadTGA("images\\cave_darkteal.tga");
            caveGrayTexture = Texture.LoadTGA("images\\cave_gray.tga");
            objectTexture8 = Texture.LoadTGA("images\\objects8.tga");
            objectTexture9 = Texture.LoadTGA("images\\objects9.tga");
            ruinsRedLavaTexture = Texture.LoadTGA("images\\ruins_redlava.tga");
            objectTexture10 = Texture.LoadTGA("images\\objects10.tga");
            objectTexture11 = Texture.LoadTGA("images\\objects11.tga");
            enemyTexture = Texture.LoadTGA("images\\enemies-normal.tga");
            itemTexture = Texture.LoadTGA("images\\items.tga");
            overworldTexture = Texture.LoadTGA("images\\overworld.tga");
            villageTexture1 = Texture.LoadTGA("images\\village1.tga");
            villageTexture2 = Texture.LoadTGA("images\\village2.tga");
            villageTexture3 = Texture.LoadTGA("images\\village3.tga");
            villageTexture4 = Texture.LoadTGA("images\\village4.tga");
            villageTexture5 = Texture.LoadTGA("images\\village5.tga");
            villageTexture6 = Texture.LoadTGA("images\\village6.tga");
            villageCommonTexure = Texture.LoadTGA("images\\village-common.tga");
            peopleTexture = Texture.LoadTGA("images\\people.tga");
            chatWindowTexture = Texture.LoadTGA("images\\chat-window.tga");

            // Dictionary.Add throws ArgumentException for a key that is already present. A second
            // LoadTextures call on the same instance therefore fails here, after the shared images
            // have been reloaded, so call it only once per instance.
            cutsceneTextures.Add("argonian_children_1.tga", Texture.LoadTGA("images\\cutscenes\\argonian_children_1.tga"));
            cutsceneTextures.Add("argonian_children_2.tga", Texture.LoadTGA("images\\cutscenes\\argonian_children_2.tga"));
            cutsceneTextures.Add("argonian_children_3.tga", Texture.LoadTGA("images\\cutscenes\\argonian_children_3.tga"));
            cutsceneTextures.Add("chapter_intro.tga", Texture.LoadTGA("images\\cutscenes\\chapter_intro.tga"));
            cutsceneTextures.Add("chief_bellcola_1.tga", Texture.LoadTGA("images\\cutscenes\\chief_bellcola_1.tga"));
            cutsceneTextures.Add("chief_bellcola_2.tga", Texture.LoadTGA("images\\cutscenes\\chief_bellcola_2.tga"));
            cutsceneTextures.Add("chief_coralcola_1.tga", Texture.LoadTGA("images\\cutscenes\\chief_coralcola_1.tga"));
            cutsceneTextures.Add("chief_coralcola_2.tga", Texture.LoadTGA("images\\cutscenes\\chief_coralcola_2.tga"));
            cutsceneTextures.Add("chief_miracola_1.tga", Texture.LoadTGA("images\\cutscenes\\chief_miracola_1.tga"));
            cutsceneTextures.Add("chief_miracola_2.tga", Texture.LoadTGA("images\\cutscenes\\chief_miracola_2.tga"));
            cutsceneTextures.Add("dr_jones_1.tga", Texture.LoadTGA("images\\cutscenes\\dr_jones_1.tga"));
            cutsceneTextures.Add("dr_jones_2.tga", Texture.LoadTGA("images\\cutscenes\\dr_jones_2.tga"));
            cutsceneTextures.Add("peter_1.tga", Texture.LoadTGA("images\\cutscenes\\peter_1.tga"));
            cutsceneTextures.Add("peter_2.tga", Texture.LoadTGA("images\\cutscenes\\peter_2.tga"));
            cutsceneTextures.Add("queen_shecola_1.tga", Texture.LoadTGA("images\\cutscenes\\queen_shecola_1.tga"));
            cutsceneTextures.Add("queen_shecola_2.tga", Texture.LoadTGA("images\\cutscenes\\queen_shecola_2.tga"));
            cutsceneTextures.Add("rob_1.tga", Texture.LoadTGA("images\\cutscenes\\rob_1.tga"));
            cutsceneTextures.Add("rob_2.tga", Texture.LoadTGA("images\\cutscenes\\rob_2.tga"));
            cutsceneTextures.Add("rob_3.tga", Texture.LoadTGA("images\\cutscenes\\rob_3.tga"));
            cutsceneTextures.Add("shaman_1.tga", Texture.LoadTGA("images\\cutscenes\\shaman_1.tga"));
            cutsceneTextures.Add("shaman_2.tga", Texture.LoadTGA("images\\cutscenes\\shaman_2.tga"));
            cutsceneTextures.Add("shaman_3.tga", Texture.LoadTGA("images\\cutscenes\\shaman_3.tga"));
            cutsceneTextures.Add("shaman_4.tga", Texture.LoadTGA("images\\cutscenes\\shaman_4.tga"));
            cutsceneTextures.Add("shaman_5.tga", Texture.LoadTGA("images\\cutscenes\\shaman_5.tga"));
            cutsceneTextures.Add("zoda_1.tga", Texture.LoadTGA("images\\cutscenes\\zoda_1.tga"));
            cutsceneTextures.Add("zoda_2.tga", Texture.LoadTGA("images\\cutscenes\\zoda_2.tga"));
            
            // With isLevelEditor true, these nine fields keep their default of 0, so editor
            // drawing code must not use them.
            if (!isLevelEditor) //Load main game textures only if game and not level editor.
            {
                enemyHitTexture = Texture.LoadTGA("images\\enemies-hit.tga");
                projectileTexture = Texture.LoadTGA("images\\projectiles.tga");
                objectTextureDark1 = Texture.LoadTGA("images\\objects-dark1.tga");
                objectTextureDark2 = Texture.LoadTGA("images\\objects-dark2.tga");
                objectTextureDark3 = Texture.LoadTGA("images\\objects-dark3.tga");
                objectTextureDark4 = Texture.LoadTGA("images\\objects-dark4.tga");
                weaponTexture = Texture.LoadTGA("images\\weapons.tga");
                displayTexture = Texture.LoadTGA("images\\display.tga");
                titleScreenTexutre = Texture.LoadTGA("images\\title_screen.tga");
            }
        }
    }
}
