/*
 * Checks the build menu against two units in turn on one shared menu of 6 turret, 5 hangar and 12
 * point-defence slot buttons. The cruiser is loaded first, then the smaller corvette, so the
 * second half tests that the menu hides the extra buttons and drops the earlier icons. The helpers
 * reduce a list of slot buttons to arrays, so a whole row compares in one assert.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts and the stand-in engine keep static state (instance, unitToLoad, time, mouse): one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class BuildMenuTests
{
	/// <summary>
	/// Reads each button's own activeSelf flag, not whether its parents are active.
	/// </summary>
	private static bool[] Shown(List<GameObject> slots)
	{
		return slots.Select(slot => slot.activeSelf).ToArray();
	}

	private static string[] Icons(List<GameObject> slots)
	{
		// Joins child names with "+": an empty button gives "", and two icons in one button would
		// give "A+B".
		return slots.Select(slot => string.Join("+", slot.transform.Cast<Transform>().Select(icon => icon.gameObject.name))).ToArray();
	}

	[Fact]
	public void ShowsEachUnitsSlotsAtItsPositionsWithCopiesOfItsIcons()
	{
		UIBuildUnitScaler scaler = Program.MakeMenu();
		// Before any unit is loaded, every button is expected to be hidden.
		Assert.DoesNotContain(true, Shown(scaler.turretUISlots).Concat(Shown(scaler.hangarUISlots)).Concat(Shown(scaler.PDUISlots)));

		GameObject cruiser = Program.MakeUnit("Cruiser", 1f, 1f, 1f, 3, 2, 4);
		Program.Fit(cruiser, "TurretSlot1", "LaserIcon");
		Program.Fit(cruiser, "Hangar2", "FighterIcon");
		Program.Fit(cruiser, "PointDefense4", "FlakIcon");
		UIBuildUnitScaler.unitToLoad = cruiser;
		scaler.SetUpUnitSlots();
		// The frame runs Update and then that frame's deferred Destroys, so the asserts see the
		// state after both.
		EngineLoop.RunFrame(0.1f);

		Assert.Equal(new[] { true, true, true, false, false, false }, Shown(scaler.turretUISlots));
		Assert.Equal(new[] { true, true, false, false, false }, Shown(scaler.hangarUISlots));
		Assert.Equal(new[] { true, true, true, true, false, false, false, false, false, false, false, false }, Shown(scaler.PDUISlots));
		UnitUIScript unitUI = cruiser.GetComponent<UnitUIScript>();
		// Row places slot i at x = -100 + 40 * i, so the cruiser's turret buttons should sit at
		// (-100, 60), (-60, 60) and (-20, 60).
		Assert.Equal(unitUI.turretUIPositions, scaler.turretUISlots.Take(3).Select(slot => slot.transform.anchoredPosition));
		Assert.Equal(unitUI.hangarUIPositions, scaler.hangarUISlots.Take(2).Select(slot => slot.transform.anchoredPosition));
		Assert.Equal(unitUI.pdUIPositions, scaler.PDUISlots.Take(4).Select(slot => slot.transform.anchoredPosition));
		// Each icon is expected to land in the button whose index matches its ship slot's number,
		// as an Instantiate copy named with "(Clone)".
		Assert.Equal(new[] { "LaserIcon(Clone)", "", "", "", "", "" }, Icons(scaler.turretUISlots));
		Assert.Equal(new[] { "", "FighterIcon(Clone)", "", "", "" }, Icons(scaler.hangarUISlots));
		Assert.Equal("FlakIcon(Clone)", Icons(scaler.PDUISlots)[3]);
		GameObject laserIcon = cruiser.transform.Find("ShipSprite").Find("TurretSlot1").GetChild(0).GetComponent<UpgradableItem>().itemIcon;
		// The copy goes under a button, while the item's own icon is expected to keep no parent.
		Assert.Null(laserIcon.transform.parent);

		GameObject corvette = Program.MakeUnit("Corvette", 1f, 1f, 1f, 1, 0, 2);
		Program.Fit(corvette, "TurretSlot1", "MissileIcon");
		UIBuildUnitScaler.unitToLoad = corvette;
		scaler.SetUpUnitSlots();
		EngineLoop.RunFrame(0.1f);

		Assert.Equal(new[] { true, false, false, false, false, false }, Shown(scaler.turretUISlots));
		Assert.DoesNotContain(true, Shown(scaler.hangarUISlots));
		Assert.Equal(2, Shown(scaler.PDUISlots).Count(shown => shown));
		Assert.Equal(new[] { "MissileIcon(Clone)", "", "", "", "", "" }, Icons(scaler.turretUISlots));
		// The corvette has no hangars and no fitted point defences, so none of the cruiser's icons
		// may remain.
		Assert.DoesNotContain(Icons(scaler.hangarUISlots).Concat(Icons(scaler.PDUISlots)), icons => icons != "");
	}
}
