namespace ST3
{
    /// <summary>
    /// Marks an enemy that only reflected projectiles damage.
    /// </summary>
    public interface IDamagedByReflection
    {
    }
}
