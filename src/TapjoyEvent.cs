/// <summary>
/// Declares the ad size and view type enumerations and the callback interface that reports how a
/// TapjoyEvent was sent and what happened to its content.
/// </summary>
public enum TapjoyDisplayAdSize
{
	[System.ComponentModel.Description("320x50")]
	SIZE_320X50			= 0,
	[System.ComponentModel.Description("640x100")]
	SIZE_640X100		= 1,
	[System.ComponentModel.Description("768x90")]
	SIZE_768X90			= 2
}

public enum TapjoyViewType 
{
	OFFERWALL			= 0,
	FULL_SCREEN_AD		= 1,
	VIDEO_AD			= 2
}


/// <summary>
/// Each callback receives the TapjoyEvent it concerns, so one implementer can handle several
/// events.
/// </summary>
public interface ITapjoyEvent
{
	void SendEventSucceeded (TapjoyEvent tapjoyEvent, bool contentIsAvailable);
		
	void SendEventFailed (TapjoyEvent tapjoyEvent, string error);

	void ContentIsReady(TapjoyEvent tapjoyEvent, int status);
	 	
	void ContentDidAppear (TapjoyEvent tapjoyEvent);
			 
	void ContentDidDisappear (TapjoyEvent tapjoyEvent);
	 
	void DidRequestAction(TapjoyEvent tapjoyEvent, TapjoyEventRequest tapjoyEventRequest);
}
