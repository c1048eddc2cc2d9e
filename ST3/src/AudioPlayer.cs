/*
 * Plays the game's sound effects through OpenAL and hands music off to OggWrapper. The constructor
 * fills the effect and music tables, opens the default device and context, and loads one buffer
 * per sfx value with ALUT. It then sets the listener and creates one source per buffer, so
 * sources[i] plays buffers[i] and the index is the sfx value itself. playSFX only indexes into
 * those lists, while playMusic looks up a file name and loop position and passes them on. Dispose
 * frees sources, buffers, the context and the device in that order, and does so once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Tao.OpenAl;
using Tao.OpenGl;


namespace ST3
{
    public class AudioPlayer : IDisposable
    {
        #region Enums

        /// <summary>
        /// Values double as keys into musicMap, which holds an entry for every one of them, none
        /// included.
        /// </summary>
        public enum music
        {
            none,

            death,
            titleScreen,
            dungeon,
            tense,
            boss,
            victory,
            potionRoom,
            spaceshipDungeon,
            subC,
            island,
            miracola,
            shecola,
            spaceship,
            danger,
            eerie,
            ruins,
            standard,
            ominous,
            chief,
            queenShecola,
            insideSubC,
            parrot,
            reunion,
            argonian,
            ending,
            credits,
            noLives
        }

        /// <summary>
        /// Each member's numeric value is also its index into buffers and sources, so members must
        /// keep the default 0-based, gap-free numbering. none sits at 0, has no file, and playSFX
        /// ignores it.
        /// </summary>
        public enum sfx
        {
            none,

            // Mike
            jump_start,
            jump_end,
            jump_long,
            mike_hit,

            // Weapon SFX
            yoyo,
            shooting_star,
            supernova,
            psychic_shockwave,
            super_psychic_shockwave,
            ultra_psychic_shockwave,
            baseball_bat,
            mirror,
            spiked_shoes,

            // Enemy SFX
            enemy_hit,
            enemy_destroyed,
            arrow,
            dimhag,
            froppa,
            hoodoo_doll,
            madmuddy,
            megaton_roll,
            megaton_stop,
            mudofish,
            puff_rising,
            puff_sinking,
            spider_attack,
            trooper_bullet,

            // Speech
            speech_human,
            speech_parrot,
            speech_robot,
            speech_dolphin,

            // Miscellaneous
            door_sound,
            get_item1,
            get_object,
            low_health,
            pause,
            select,
            sub_dive,
            tile_appearing,
            tile_sink,
            treasure_chest_opening,
            wall_explode,
        }
        #endregion

        /// <summary>
        /// Relative WAV path for every sfx value except none, filled before loadALData reads it.
        /// </summary>
        private Dictionary<sfx, string> sfxMap = new Dictionary<sfx, string>();
        /// <summary>
        /// One OpenAL buffer name per sfx value, sized in the constructor from the enum's value
        /// count (43 here, none included).
        /// </summary>
        private int[] buffers;
        /// <summary>
        /// Source names in creation order, so sources[i] is bound to buffers[i]. That pairing holds
        /// only while every alGenSources call succeeds, because a failed call adds nothing and
        /// shifts every later entry down by one.
        /// </summary>
        private List<int> sources = new List<int>();
        /// <summary>
        /// These four vectors stay all zero, so every source and the listener sit at the origin
        /// with no motion and effects play without positional panning.
        /// </summary>
        private float[] sourcePosition = new float[3];
        private float[] sourceVelocity = new float[3];
        private float[] listenerPosition = new float[3];
        private float[] listenerVelocity = new float[3];
        /// <summary>
        /// Six floats in OpenAL's order: the "at" vector (0,0,-1), facing down negative Z, then the
        /// "up" vector (0,1,0).
        /// </summary>
        private float[] listenerOrientation = new float[] { 0.0f, 0.0f, -1.0f, 0.0f, 1.0f, 0.0f };

        /// <summary>
        /// File path and loop position for each music value; playMusic reads it and nothing changes
        /// it after the constructor.
        /// </summary>
        private Dictionary<music, MusicInfo> musicMap = new Dictionary<music, MusicInfo>();


        /// <summary>
        /// Set once teardown has run, so repeated Dispose calls do nothing.
        /// </summary>
        private bool disposed;

        #region Converters

        /// <summary>
        /// Returning true from both overrides makes a property editor show a drop-down that accepts
        /// only listed values. The base EnumConverter lists every music value, and the subclasses
        /// narrow that list.
        /// </summary>
        public class MusicTypeConverter : EnumConverter
        {
            public MusicTypeConverter() : base(typeof(music)) { }

            public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
            {
                return true;
            }

            public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
            {
                return true;
            }
        }

        /// <summary>
        /// Offers none plus the values whose files sit under music\dungeon.
        /// </summary>
        public class DungeonMusicTypeConverter : MusicTypeConverter
        {
            public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
            {
                List<music> allowedValues = new List<music>{music.none, music.boss, music.dungeon, music.potionRoom, music.spaceshipDungeon, music.tense, music.victory};
                return new StandardValuesCollection(allowedValues);
            }
        }

        /// <summary>
        /// Offers none plus the music\overworld tracks except subC.
        /// </summary>
        public class OverworldMusicTypeConverter : MusicTypeConverter
        {
            public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
            {
                List<music> allowedValues = new List<music>{music.none, music.danger, music.eerie, music.island, music.miracola, music.ruins, music.shecola, music.spaceship};
                return new StandardValuesCollection(allowedValues);
            }
        }

        /// <summary>
        /// Offers none plus the two music\chapterIntro tracks.
        /// </summary>
        public class ChapterIntroMusicTypeConverter : MusicTypeConverter
        {
            public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
            {
                List<music> allowedValues = new List<music>{music.none, music.ominous, music.standard};
                return new StandardValuesCollection(allowedValues);
            }
        }

        /// <summary>
        /// Offers none, every music\cutscene track, and boss from the dungeon set.
        /// </summary>
        public class CutsceneMusicTypeConverter : MusicTypeConverter
        {
            public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
            {
                List<music> allowedValues = new List<music>{music.none, music.argonian, music.boss, music.chief, music.credits, music.ending, music.insideSubC, music.noLives, music.parrot, music.queenShecola, music.reunion};
                return new StandardValuesCollection(allowedValues);
            }
        }

        #endregion

        /// <summary>
        /// Immutable pair handed to OggWrapper.playMusic: the file path and a loop position, passed
        /// through unchanged.
        /// </summary>
        public struct MusicInfo
        {
            public readonly string FileName;
            public readonly double LoopPosition;

            public MusicInfo(string fileName, double loopPosition)
            {
                FileName = fileName;
                LoopPosition = loopPosition;
            }
        }

        public AudioPlayer()
        {
            Array sfxValueArray = Enum.GetValues(typeof(sfx));
            // Sizing from GetValues rather than sfxMap.Count keeps a slot for none, so index i
            // lines up with (sfx)i.
            buffers = new int[sfxValueArray.Length];

            // Both maps must be filled before loadALData, which reads sfxMap to find each file.
            addSFXItemsToMap();
            addMusicItemsToMap();

            // The context must be current before loadALData, the listener calls and addSource,
            // since every al* call acts on the current context.
            initOpenAL();
            loadALData();

            // The listener is set once here; nothing later in this class moves it.
            Al.alListenerfv(Al.AL_POSITION, listenerPosition);
            Al.alListenerfv(Al.AL_VELOCITY, listenerVelocity);
            Al.alListenerfv(Al.AL_ORIENTATION, listenerOrientation);

            // Each index passed is below buffers.Length, so every source takes the non-looping
            // branch of addSource.
            for (int i = 0; i < buffers.Length; ++i)
                addSource(i);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                // Sources go first because OpenAL refuses to delete a buffer that is still
                // attached to a source.
                int[] sourceArray = sources.ToArray();
                Al.alDeleteSources(sourceArray.Length, sourceArray);
                Al.alDeleteBuffers(buffers.Length, buffers);

                // The context is found as whatever is current, so this relies on the one made
                // current by initOpenAL still being current. It is unbound before destruction, and
                // the device is closed last, after its context is gone.
                IntPtr context = Alc.alcGetCurrentContext();
                IntPtr device = Alc.alcGetContextsDevice(context);
                Alc.alcMakeContextCurrent(IntPtr.Zero);
                Alc.alcDestroyContext(context);
                Alc.alcCloseDevice(device);

                disposed = true;
            }
        }

        ~AudioPlayer()
        {
            Dispose(false);
        }

        /// <summary>
        /// Initialize the audio system
        /// </summary>
        /// <returns>True if Audio Library is initialized</returns>
        private bool initOpenAL()
        {
            // Opens the default device; the result of alcOpenDevice is not checked before a
            // context is created on it.
            IntPtr device = Alc.alcOpenDevice(null);
            IntPtr context = Alc.alcCreateContext(device, IntPtr.Zero);
            Alc.alcMakeContextCurrent(context);

            if (Alc.alcGetError(device) != Alc.ALC_NO_ERROR)
                return false;

            // Clears any pending AL error, so the alGetError checks in loadALData see only their
            // own failures.
            Al.alGetError();
            return true;
        }

        /// <summary>
        /// Load audio data
        /// </summary>
        private bool loadALData()
        {
            // Fills every slot with a generated buffer name, none's slot included; mapped slots
            // are replaced below by the buffers ALUT creates.
            Al.alGenBuffers(buffers.Length, buffers);
            if (Al.alGetError() != Al.AL_NO_ERROR)
                return false;

            // ALUT is initialised without making its own context, so it uses the one initOpenAL
            // made current; null, null passes no command-line arguments.
            if (Alut.alutInitWithoutContext(null, null) == Al.AL_FALSE)
                return false;

            for (int i = 0; i < buffers.Length; ++i)
            {
                string sfxFilePath;
                // (sfx)i turns the slot back into its enum value; none finds no entry and keeps
                // its generated buffer.
                if (sfxMap.TryGetValue((sfx)i, out sfxFilePath))
                {
                    // Alut is native, so the path takes forward slashes, which Windows reads too.
                    buffers[i] = Alut.alutCreateBufferFromFile(sfxFilePath.Replace('\\', '/'));
                    // A failed load leaves buffers[i] as AL_NONE, so that sound's source plays
                    // nothing. Its error is cleared; Mono would free alutGetErrorString's static
                    // text, so that is not read.
                    if (buffers[i] == Al.AL_NONE)
                    { 
                        int error = Alut.alutGetError();
                    }
                }
            }

            // A single check after the loop catches AL errors raised by any of the loads.
            if (Al.alGetError() != Al.AL_NO_ERROR)
                return false;

            return true;
        }

        /// <summary>
        /// Creates one source and binds it to buffers[soundIndex] at unit pitch, using the shared
        /// zero position and velocity. It then appends the source to sources when soundIndex is in
        /// range.
        /// </summary>
        private void addSource(int soundIndex)
        {
            int source;

            Al.alGenSources(1, out source);
            if (Al.alGetError() != Al.AL_NO_ERROR)
            {
                return;
            }

            Al.alSourcei(source, Al.AL_BUFFER, buffers[soundIndex]);
            Al.alSourcef(source, Al.AL_PITCH, 1.0f);
            Al.alSourcefv(source, Al.AL_POSITION, sourcePosition);
            Al.alSourcefv(source, Al.AL_VELOCITY, sourceVelocity);

            if (soundIndex < buffers.Length)
            {
                // Effects do not loop, so each play runs once and the source stops at the end of
                // its buffer.
                Al.alSourcei(source, Al.AL_LOOPING, Al.AL_FALSE);
                sources.Add(source);
            }
            else
            {
                Al.alSourcei(source, Al.AL_LOOPING, Al.AL_TRUE);
                Al.alSourceStop(sources[sources.Count - 1]);
                int source2 = sources[sources.Count - 1];
                Al.alDeleteSources(1, ref source2);

                sources.RemoveAt(sources.Count - 1);
                sources.Add(buffers.Length);

                Al.alSourcePlay(buffers.Length);
            }
        }

        /// <summary>
        /// Each effect has a single source, and alSourcePlay on a playing source restarts it.
        /// Triggering a sound again therefore cuts off the copy already playing instead of layering
        /// over it.
        /// </summary>
        public void playSFX(sfx sfxToPlay)
        {
            // AL_NONE is 0, the value of sfx.none, so that value plays nothing.
            if ((int)sfxToPlay == Al.AL_NONE)
                return;

            // Gain is set on every play, so a change to Game.SfxVolume applies from the next
            // effect onward. A value cast from outside the enum's range throws from the list
            // indexer.
            Al.alSourcef(sources[(int)sfxToPlay], Al.AL_GAIN, Game.SfxVolume);
            Al.alSourcePlay(sources[(int)sfxToPlay]);
        }

        /// <summary>
        /// For any defined value TryGetValue finds an entry. For an undefined cast value it leaves
        /// the default MusicInfo, so a null file name and a 0 loop position reach OggWrapper. none
        /// passes an empty file name and -1.
        /// </summary>
        public void playMusic(music musicToPlay)
        {
            MusicInfo musicInfo;
            musicMap.TryGetValue(musicToPlay, out musicInfo);

            OggWrapper.playMusic(musicInfo.FileName, Game.MusicVolume, musicInfo.LoopPosition);
        }

        /// <summary>
        /// Dictionary.Add throws on a repeated key, so each sfx value may appear once. Paths use
        /// backslashes, which loadALData converts before handing them to ALUT.
        /// </summary>
        private void addSFXItemsToMap()
        {
            sfxMap.Add(sfx.jump_start, "sfx\\mike\\jump_start.wav");
            sfxMap.Add(sfx.jump_end, "sfx\\mike\\jump_end.wav");
            sfxMap.Add(sfx.jump_long, "sfx\\mike\\jump_long.wav");

            sfxMap.Add(sfx.mike_hit, "sfx\\mike\\mike_hit.wav");

            sfxMap.Add(sfx.yoyo, "sfx\\weapon\\yoyo.wav");
            sfxMap.Add(sfx.shooting_star, "sfx\\weapon\\shooting_star.wav");
            sfxMap.Add(sfx.supernova, "sfx\\weapon\\supernova.wav");
            sfxMap.Add(sfx.psychic_shockwave, "sfx\\weapon\\psychic_shockwave.wav");
            sfxMap.Add(sfx.super_psychic_shockwave, "sfx\\weapon\\super_psychic_shockwave.wav");
            sfxMap.Add(sfx.ultra_psychic_shockwave, "sfx\\weapon\\ultra_psychic_shockwave.wav");
            sfxMap.Add(sfx.baseball_bat, "sfx\\weapon\\baseball_bat.wav");
            sfxMap.Add(sfx.mirror, "sfx\\weapon\\mirror.wav");
            sfxMap.Add(sfx.spiked_shoes, "sfx\\weapon\\spiked_shoes.wav");

            sfxMap.Add(sfx.enemy_hit, "sfx\\enemy\\enemy_hit.wav");
            sfxMap.Add(sfx.enemy_destroyed, "sfx\\enemy\\enemy_destroyed.wav");
            sfxMap.Add(sfx.arrow, "sfx\\enemy\\arrow.wav");
            sfxMap.Add(sfx.dimhag, "sfx\\enemy\\dimhag.wav");
            sfxMap.Add(sfx.froppa, "sfx\\enemy\\froppa.wav");
            sfxMap.Add(sfx.hoodoo_doll, "sfx\\enemy\\hoodoo_doll.wav");
            sfxMap.Add(sfx.madmuddy, "sfx\\enemy\\madmuddy.wav");
            sfxMap.Add(sfx.megaton_roll, "sfx\\enemy\\megaton_roll.wav");
            sfxMap.Add(sfx.megaton_stop, "sfx\\enemy\\megaton_stop.wav");
            sfxMap.Add(sfx.mudofish, "sfx\\enemy\\mudofish.wav");
            sfxMap.Add(sfx.puff_rising, "sfx\\enemy\\puff_rising.wav");
            sfxMap.Add(sfx.puff_sinking, "sfx\\enemy\\puff_sinking.wav");
            sfxMap.Add(sfx.spider_attack, "sfx\\enemy\\spider_attack.wav");
            sfxMap.Add(sfx.trooper_bullet, "sfx\\enemy\\trooper_bullet.wav");

            sfxMap.Add(sfx.speech_human, "sfx\\speech\\speech_human.wav");
            sfxMap.Add(sfx.speech_parrot, "sfx\\speech\\speech_parrot.wav");
            sfxMap.Add(sfx.speech_robot, "sfx\\speech\\speech_robot.wav");
            sfxMap.Add(sfx.speech_dolphin, "sfx\\speech\\speech_dolphin.wav");

            sfxMap.Add(sfx.door_sound, "sfx\\misc\\door_sound.wav");
            sfxMap.Add(sfx.get_item1, "sfx\\misc\\get_item1.wav");
            sfxMap.Add(sfx.get_object, "sfx\\misc\\get_object.wav");
            sfxMap.Add(sfx.low_health, "sfx\\misc\\low_health.wav");
            sfxMap.Add(sfx.pause, "sfx\\misc\\pause.wav");
            sfxMap.Add(sfx.select, "sfx\\misc\\select.wav");
            sfxMap.Add(sfx.sub_dive, "sfx\\misc\\sub_dive.wav");
            sfxMap.Add(sfx.tile_appearing, "sfx\\misc\\tile_appearing.wav");
            sfxMap.Add(sfx.tile_sink, "sfx\\misc\\tile_sink.wav");
            sfxMap.Add(sfx.treasure_chest_opening, "sfx\\misc\\treasure_chest_opening.wav");
            sfxMap.Add(sfx.wall_explode, "sfx\\misc\\wall_explode.wav");
        }

        /// <summary>
        /// Holds every music value, none included. Loop positions are -1 for none, death,
        /// titleScreen and the two chapter intros, 0 for most tracks, and a fractional figure for
        /// tense, boss, victory and potionRoom; all reach OggWrapper unchanged.
        /// </summary>
        private void addMusicItemsToMap()
        {
            musicMap.Add(music.none, new MusicInfo("", -1d));
            
            musicMap.Add(music.death, new MusicInfo("music\\misc\\death.ogg", -1d));
            musicMap.Add(music.titleScreen, new MusicInfo("music\\misc\\titleScreen.ogg", -1d));

            musicMap.Add(music.dungeon, new MusicInfo("music\\dungeon\\dungeon.ogg", 0d));
            musicMap.Add(music.tense, new MusicInfo("music\\dungeon\\tense.ogg", 2.741));
            musicMap.Add(music.boss, new MusicInfo("music\\dungeon\\boss.ogg", 3.041));
            musicMap.Add(music.victory, new MusicInfo("music\\dungeon\\victory.ogg", 5.961));
            musicMap.Add(music.potionRoom, new MusicInfo("music\\dungeon\\potionRoom.ogg", 2.781));
            musicMap.Add(music.spaceshipDungeon, new MusicInfo("music\\dungeon\\spaceshipDungeon.ogg", 0d));

            musicMap.Add(music.subC, new MusicInfo("music\\overworld\\subC.ogg", 0d));
            musicMap.Add(music.island, new MusicInfo("music\\overworld\\island.ogg", 0d));
            musicMap.Add(music.miracola, new MusicInfo("music\\overworld\\miracola.ogg", 0d));
            musicMap.Add(music.shecola, new MusicInfo("music\\overworld\\shecola.ogg", 0d));
            musicMap.Add(music.spaceship, new MusicInfo("music\\overworld\\spaceship.ogg", 0d));
            musicMap.Add(music.danger, new MusicInfo("music\\overworld\\danger.ogg", 0d));
            musicMap.Add(music.eerie, new MusicInfo("music\\overworld\\eerie.ogg", 0d));
            musicMap.Add(music.ruins, new MusicInfo("music\\overworld\\ruins.ogg", 0d));

            musicMap.Add(music.standard, new MusicInfo("music\\chapterIntro\\standard.ogg", -1d));
            musicMap.Add(music.ominous, new MusicInfo("music\\chapterIntro\\ominous.ogg", -1d));

            musicMap.Add(music.chief, new MusicInfo("music\\cutscene\\chief.ogg", 0d));
            musicMap.Add(music.queenShecola, new MusicInfo("music\\cutscene\\queenShecola.ogg", 0d));
            musicMap.Add(music.insideSubC, new MusicInfo("music\\cutscene\\insideSubC.ogg", 0d));
            musicMap.Add(music.parrot, new MusicInfo("music\\cutscene\\parrot.ogg", 0d));
            musicMap.Add(music.reunion, new MusicInfo("music\\cutscene\\reunion.ogg", 0d));
            musicMap.Add(music.argonian, new MusicInfo("music\\cutscene\\argonian.ogg", 0d));
            musicMap.Add(music.ending, new MusicInfo("music\\cutscene\\ending.ogg", 0d));
            musicMap.Add(music.credits, new MusicInfo("music\\cutscene\\credits.ogg", 0d));
            musicMap.Add(music.noLives, new MusicInfo("music\\cutscene\\noLives.ogg", 0d));
        }
    }
}
