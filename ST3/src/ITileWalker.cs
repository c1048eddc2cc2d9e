namespace ST3
{
    /// <summary>
    /// Marks an enemy that may cross Tile objects: a Tile collision is cleared for it.
    /// </summary>
    public interface ITileWalker
    {
    }
}
