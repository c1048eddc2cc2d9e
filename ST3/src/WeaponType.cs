/*
 * Weapon kinds: 0 means none, and weapons and toggles use 2 to 24, leaving 1, 4 and 17 to 19
 * unnamed. Three projectiles sit apart at 100, 101 and 103, while RefletedProjectile stays at 12.
 */
namespace ST3
{
    public enum WeaponType
    {
        Nothing = 0,
        Yoyo = 2,
        FireStick = 3,
        Bola = 5,
        Slingshot = 6, 
        BaseballBat = 7,
        ShootingStar = 8,
        ShootingStarProjectile = 100,
        SuperNova = 9,
        SuperNovaProjectile = 101,
        HorseHide = 10,
        Mirror = 11,
        RefletedProjectile = 12,
        Asterisk = 13,
        AsteriskProjectile = 103,
        RayGun = 14,
        LaserGun = 15,
        SpikedShoes = 16,
        PsychicShockwave = 20,
        SuperPsychicShockwave = 21,
        UltraPsychicShockwave = 22,        
        MikeToggle = 23,
        MicaToggle = 24
    }
}
