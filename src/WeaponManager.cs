/*
 * Holds the weapon list and finds a weapon by its list name; Awake publishes the latest component
 * through Instance.
 */
using System.Collections.Generic;
using Game.Shop;
using UnityEngine;

namespace Game.Weapons;

public class WeaponManager : MonoBehaviour
{
    public static WeaponManager Instance;
    public List<Weapon> Weapons = new List<Weapon>();

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Find gives null when no weapon matches, and the first one when several do.
    /// </summary>
    public Weapon GetWeaponByNameInList(WeaponNameList nameInList)
    {
        return Weapons.Find(weapon => weapon.NameInList == nameInList);
    }
}
