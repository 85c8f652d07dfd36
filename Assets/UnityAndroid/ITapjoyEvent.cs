/// <summary>
/// Declares callbacks a listener implements to hear, per TapjoyEvent, about send success or
/// failure, content readiness, appearance, disappearance and requested actions.
/// </summary>
public interface ITapjoyEvent
{
	void SendEventSucceeded (TapjoyEvent tapjoyEvent, bool contentIsAvailable);
	void SendEventFailed (TapjoyEvent tapjoyEvent, string error);
	void ContentIsReady(TapjoyEvent tapjoyEvent, int status);
	void ContentDidAppear(TapjoyEvent tapjoyEvent);
	void ContentDidDisappear(TapjoyEvent tapjoyEvent);
	void DidRequestAction(TapjoyEvent tapjoyEvent, TapjoyEventRequest tapjoyEventRequest);
}
