namespace ST3
{
    /// <summary>
    /// Sizes shared by the sprites that snap to the room grid.
    /// </summary>
    public static class SpriteObject
    {
        /// <summary>
        /// One full tile in pixels.
        /// </summary>
        public const int FULL = 32;
    }
}
