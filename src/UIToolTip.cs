/*
 * Shows a localized tooltip after the pointer stays on this object for 0.65 seconds. Awake adds an
 * EventTrigger whose enter and exit entries switch the hover state. Update adds up hover time and
 * asks the shared MouseToolTip held by UIVisibilityManager to show tooltipLocalizationTerm at the
 * mouse. Leaving the object, or disabling it, hides the tooltip and resets the timer.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using I2.Loc;

public class UIToolTip : MonoBehaviour
{
    [TermsPopup]
    public string tooltipLocalizationTerm;
    GameObject button;

	private bool pointerOnObject;
	private float timeOnObject;

	private bool tooltipActivated;



	private void Awake()
    {


		EventTrigger.Entry tPointerEnter = new EventTrigger.Entry();

		tPointerEnter.eventID = EventTriggerType.PointerEnter;

		tPointerEnter.callback.AddListener((eventData) => OnEnter());

		EventTrigger.Entry tPointerExit = new EventTrigger.Entry();

		tPointerExit.eventID = EventTriggerType.PointerExit;

		tPointerExit.callback.AddListener((eventData) => OnExit());

		this.gameObject.AddComponent<EventTrigger>();


		this.gameObject.GetComponent<EventTrigger>().triggers.Add(tPointerEnter);

		this.gameObject.GetComponent<EventTrigger>().triggers.Add(tPointerExit);



	}

	private void Update()
	{
		if (pointerOnObject == true)
		{
			timeOnObject += Time.deltaTime;
			// tooltipActivated limits this to one SetToolTip call per hover; OnExit clears it.
			if (timeOnObject >= 0.650f && tooltipActivated == false)
			{
				ActivateToolTip();
				tooltipActivated = true;
			}
		}
	}

	private void OnEnter()
    {
		pointerOnObject = true;

		// Records this object as the current owner, which OnDisable checks.
		UIVisibilityManager.instance.mouseToolTip.GetComponent<MouseToolTip>().currentUITooltip = this;
	}
    private void OnExit()
    {
		pointerOnObject = false;
		UIVisibilityManager.instance.mouseToolTip.GetComponent<MouseToolTip>().DeactivateToolTip();
		tooltipActivated = false;
		timeOnObject = 0f;
	}

	private void ActivateToolTip()
    {
		UIVisibilityManager.instance.mouseToolTip.GetComponent<MouseToolTip>().SetToolTip(tooltipLocalizationTerm);
		UIVisibilityManager.instance.mouseToolTip.transform.position = Input.mousePosition;
	}


	/// <summary>
	/// Only the current owner hides the shared tooltip, so disabling some other object leaves open
	/// a tooltip shown for a different element.
	/// </summary>
	private void OnDisable()
	{
		if(UIVisibilityManager.instance != null)
		if(UIVisibilityManager.instance.mouseToolTip.GetComponent<MouseToolTip>().currentUITooltip == this)
			{
				OnExit();
			}
	}

}
