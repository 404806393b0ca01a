/*
 * Reporting events for a popup ad: displayed, clicked and closed.
 */
namespace DalbeNex.Mobile.App.Shared.Reporting
{
	public enum ReporterEvent
	{
		PopupAdDisplayed,
		PopupAdClicked,
		PopupAdClosed
	}
}
