/*
 * Weapon names; a name plus a statistics type forms a count key, as in PistolWeaponCarsKills.
 */
namespace Game.Shop;

public enum WeaponNameList
{
    Pistol, Shotgun, Uzi, AK47, Sniper, Bazooka
}
