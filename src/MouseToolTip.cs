using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

/// <summary>
/// The tooltip shown at the mouse; currentUITooltip is the control the pointer last entered.
/// </summary>
public class MouseToolTip : MonoBehaviour
{
	public UIToolTip currentUITooltip;
	public Text toolTipText;

	public void SetToolTip(string term)
	{
		toolTipText.text = LocalizationManager.GetTranslation(term);
		gameObject.SetActive(true);
	}

	public void DeactivateToolTip()
	{
		gameObject.SetActive(false);
	}
}
