/*
 * Drives UIToolTip through pointer enters and exits, with frames of chosen lengths, and checks the
 * shared mouse tooltip's visibility, text and position. Each test makes its own manager, whose
 * Awake sets UIVisibilityManager.instance.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class ToolTipTests
{
	private static GameObject Control(string term)
	{
		GameObject control = new GameObject("Button");
		control.AddComponent<UIToolTip>().tooltipLocalizationTerm = term;
		return control;
	}

	private static void Enter(GameObject control)
	{
		control.GetComponent<EventTrigger>().OnPointerEnter(new BaseEventData());
	}

	private static void Exit(GameObject control)
	{
		control.GetComponent<EventTrigger>().OnPointerExit(new BaseEventData());
	}

	[Fact]
	public void ShowsTheTermsTextAtTheMouseAfterTheDelayAndHidesOnExit()
	{
		GameObject mouseToolTip = Program.MakeToolTip().mouseToolTip;
		GameObject control = Control("Tooltips/HangarSlot");
		Input.mousePosition = new Vector3(320f, 240f, 0f);

		Enter(control);
		// After 0.6 s the tooltip is still hidden, and after 0.7 s it shows, so the delay lies
		// between the two.
		EngineLoop.RunFrame(0.6f);
		Assert.False(mouseToolTip.activeSelf);
		EngineLoop.RunFrame(0.1f);
		Assert.True(mouseToolTip.activeSelf);
		Assert.Equal("Hangar slot: fit a fighter or bomber wing", mouseToolTip.GetComponent<MouseToolTip>().toolTipText.text);
		Assert.Equal(new Vector3(320f, 240f, 0f), mouseToolTip.transform.position);

		Exit(control);
		Assert.False(mouseToolTip.activeSelf);
		// A fresh enter followed by one 0.1 s frame stays hidden, so the wait starts again on each
		// enter.
		Enter(control);
		EngineLoop.RunFrame(0.1f);
		Assert.False(mouseToolTip.activeSelf);
		Exit(control);
	}

	[Fact]
	public void DisablingTheControlHidesOnlyItsOwnTooltip()
	{
		GameObject mouseToolTip = Program.MakeToolTip().mouseToolTip;
		GameObject first = Control("Tooltips/TurretSlot");
		GameObject second = Control("Tooltips/PointDefenseSlot");

		Enter(first);
		EngineLoop.RunFrame(0.7f);
		first.SetActive(false);
		Assert.False(mouseToolTip.activeSelf);

		first.SetActive(true);
		Enter(second);
		EngineLoop.RunFrame(0.7f);
		// Once the second control has taken over, disabling the first is expected to leave the
		// tooltip shown.
		first.SetActive(false);
		Assert.True(mouseToolTip.activeSelf);
		Exit(second);

		// With no manager set, the test passes only if disabling the control does not throw.
		UIVisibilityManager.instance = null;
		second.SetActive(false);
	}
}
