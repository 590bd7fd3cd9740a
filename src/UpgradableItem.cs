using UnityEngine;

/// <summary>
/// Sits on an item fitted in a ship slot; the build menu copies its icon into the matching slot.
/// </summary>
public class UpgradableItem : MonoBehaviour
{
	public GameObject itemIcon;
}
