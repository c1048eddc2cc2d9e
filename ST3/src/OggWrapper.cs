using System.Runtime.InteropServices;

namespace ST3
{
    /// <summary>
    /// A wrapper for OggWrapper.dll. This is used to provide double-buffered
    /// intro=>loop version=>loop music for the game.
    /// </summary>
    public static class OggWrapper
    {
        // Definition for the OggWrapper.dll file.
        private const string DllLocation = "OggWrapper.dll";


        /// <summary>
        /// Starts music; loopPosition is where playback returns after the intro. The string is
        /// passed as ANSI.
        /// </summary>
        [DllImport(DllLocation, EntryPoint="playMusic", CharSet=CharSet.Ansi)]
        public static extern void playMusic(string filename, float volumePercentage, double loopPosition);

        /// <summary>
        /// Release the music.
        /// </summary>
        [DllImport(DllLocation, EntryPoint = "releaseStream")]
        public static extern void releaseStream();

        /// <summary>
        /// Continue playing the music file.
        /// </summary>
        /// <returns>true if the file still has more audio to play, false otherwise</returns>
        [DllImport(DllLocation, EntryPoint = "updateBuffers")]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool updateBuffers();

        /// <summary>
        /// Set the volume (for music volume).
        /// </summary>
        /// <param name="volumePercentage">The new intended volume, as a value between 0.0 and 1.0</param>
        [DllImport(DllLocation, EntryPoint="setVolume")]
        public static extern void setVolume(float volumePercentage);

        /// <summary>
        /// Check to see if this file is still playing.
        /// </summary>
        [DllImport(DllLocation, EntryPoint = "playing")]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool playing();
    }
}
