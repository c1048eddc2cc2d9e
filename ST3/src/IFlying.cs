namespace ST3
{
    /// <summary>
    /// Marks an enemy that flies: treasure chests never block it.
    /// </summary>
    public interface IFlying
    {
    }
}
