using System.Diagnostics;
using System.Threading;
using ST3;
using Tao.OpenAl;
using Xunit;

namespace ST3.Tests
{
    public class AudioTests
    {
        /// <summary>
        /// Calls updateBuffers as the music thread does, for up to the given time; false once it
        /// says the track has ended.
        /// </summary>
        static bool MusicLastsFor(int milliseconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < milliseconds)
            {
                if (!OggWrapper.updateBuffers())
                    return false;
                Thread.Sleep(5);
            }
            return true;
        }

        [Fact]
        public void DungeonMusicLoopsWhileTheTitleTrackPlaysOnce()
        {
            TestFiles.StartGame();

            // Both tracks are the same 0.4 s clip; the dungeon track loops from 0 s.
            Game.audioPlayer.playMusic(AudioPlayer.music.dungeon);
            Assert.True(OggWrapper.playing());
            Assert.True(MusicLastsFor(1500));
            Assert.True(OggWrapper.playing());
            OggWrapper.releaseStream();

            Game.audioPlayer.playMusic(AudioPlayer.music.titleScreen);
            Assert.True(OggWrapper.playing());
            Assert.False(MusicLastsFor(3000));
            OggWrapper.releaseStream();
        }

        /// <summary>
        /// Counts the OpenAL sources that play a buffer.
        /// </summary>
        static int SoundsPlaying()
        {
            int count = 0;
            for (int source = 1; source < 200; source++)
            {
                int state, buffer;
                if (Al.alIsSource(source) == Al.AL_TRUE)
                {
                    Al.alGetSourcei(source, Al.AL_SOURCE_STATE, out state);
                    Al.alGetSourcei(source, Al.AL_BUFFER, out buffer);
                    if (state == Al.AL_PLAYING && buffer != 0)
                        count++;
                }
            }
            return count;
        }

        [Fact]
        public void ASoundEffectPlaysOnTheDefaultDevice()
        {
            TestFiles.StartGame();
            OggWrapper.releaseStream();
            // Sounds that other tests started end within their quarter second.
            for (int wait = 0; wait < 100 && SoundsPlaying() > 0; wait++)
                Thread.Sleep(10);
            Assert.Equal(0, SoundsPlaying());

            Game.audioPlayer.playSFX(AudioPlayer.sfx.select);

            Assert.Equal(1, SoundsPlaying());
        }
    }
}
