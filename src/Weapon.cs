/*
 * Pairs a weapon's list name with the sprite shown for it.
 */
using Game.Shop;
using UnityEngine;

namespace Game.Weapons;

public class Weapon
{
    public WeaponNameList NameInList;
    public Sprite image;
}
