/*
 * Opens each panel through Program with saved key=value counts and compares the text Drawn gives
 * with the expected rows, slices and names. The stub PlayerPrefs is one static store, so the tests
 * save under different keys.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Program;
using static StatisticsManager;

public class StatisticsDrawerTests
{
    [Fact]
    public void WeaponPanelListsTheFiveHighestCarKillsWithTheWeaponsPicture()
    {
        // Pistol's 9 human kills are under another key, and its 1 car kill is the sixth highest,
        // so the expected rows are the other five, highest first, each showing the sprite named
        // after its weapon.
        GameObject panel = Open(StatisticsType.WeaponCarsKills, "PistolWeaponHumanKills=9", "PistolWeaponCarsKills=1",
            "ShotgunWeaponCarsKills=6", "UziWeaponCarsKills=5", "AK47WeaponCarsKills=4", "SniperWeaponCarsKills=2", "BazookaWeaponCarsKills=3");
        Assert.Equal(new[] { "Shotgun, Kills: 6, Shotgun", "Uzi, Kills: 5, Uzi", "AK47, Kills: 4, AK47", "Bazooka, Kills: 3, Bazooka", "Sniper, Kills: 2, Sniper" },
            Drawn(panel));
    }

    [Fact]
    public void FactionPanelLeavesOutZeroCountsAndHidesTheImageAndClosingClearsIt()
    {
        // Civilian, Army and Gangster have no saved count and so read 0; the expected rows leave
        // them out and show image hidden.
        GameObject panel = Open(StatisticsType.FactionsKills, "PoliceFactionsKills=7", "BikerFactionsKills=2");
        Assert.Equal(new[] { "Police, Kills: 7, image hidden", "Biker, Kills: 2, image hidden" }, Drawn(panel));
        panel.SetActive(false);
        Assert.Empty(Drawn(panel));
    }

    [Fact]
    public void TransformerChartDrawsSharesAndRereadsTheSavedCountsOnEachOpening()
    {
        // With 30 + 60 + 10 = 100 the expected fills are 0.1, 0.6 and 0.3, and the colours follow
        // TransformerColors by enum index, so Tank at 3 gives (1, 1, 0).
        GameObject panel = Open(StatisticsType.Transformer, "CarTransformer=30", "TruckTransformer=60", "TankTransformer=10");
        Assert.Equal(new[]
        {
            "Tank : 10%, fill 0.1, rotation 0, Color { r = 1, g = 1, b = 0, a = 1 }",
            "Truck : 60%, fill 0.6, rotation 324, Color { r = 0, g = 1, b = 0, a = 1 }",
            "Car : 30%, fill 0.3, rotation 468, Color { r = 1, g = 0, b = 0, a = 1 }",
            "Tank : 10%", "Truck : 60%", "Car : 30%"
        }, Drawn(panel));
        // Between openings the counts change, and the test expects the reopened panel to show them
        // with Car at 0 dropped; Skip(2) passes over the two slices to reach the names.
        panel.SetActive(false);
        Save("CarTransformer=0", "TruckTransformer=90");
        panel.SetActive(true);
        Assert.Equal(new[] { "Tank : 10%", "Truck : 90%" }, Drawn(panel).Skip(2));
        panel.SetActive(false);
        // With every saved count at zero, the test expects nothing to be drawn.
        Save("TruckTransformer=0", "TankTransformer=0");
        panel.SetActive(true);
        Assert.Empty(Drawn(panel));
    }
}
