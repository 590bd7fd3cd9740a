using UnityEngine;

/// <summary>
/// Holds the shared UI objects, such as the mouse tooltip; other code reaches it through instance.
/// </summary>
public class UIVisibilityManager : MonoBehaviour
{
	public static UIVisibilityManager instance;
	public GameObject mouseToolTip;

	private void Awake()
	{
		instance = this;
	}
}
