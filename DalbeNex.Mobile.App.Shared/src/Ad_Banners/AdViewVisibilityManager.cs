/*
 * Shows an ad only when the config flag enables ads, the id is non-blank and the connection counts
 * as fast.
 */
using DalbeNex.Mobile.App.Shared.Interfaces;
using DalbeNex.Mobile.App.Shared.ModelAccess;
using Xamarin.Forms;

namespace DalbeNex.Mobile.App.Shared.Ad_Banners
{
	public static class AdViewVisibilityManager
	{
		static bool IsFastConnection()
		{
			var connectionType = DependencyService.Get<I_DeviceAccess>().ResolveCurrentConnectionType();

			switch (connectionType)
			{
				case ConnectionType.WLAN:
					return true;

				case ConnectionType._2G:
					return false;

				case ConnectionType._3G:
					return true;

				case ConnectionType._4G:
					return true;

				// Only WLAN, 3G and 4G count as fast; 2G, None and Unknown hide ads.
				default:
					return false;
			}
		}

		public static bool IsAdViewVisible(string id)
		{
			return BaseConfigAccess.Shared.ShowAdView
				&& !string.IsNullOrWhiteSpace(id)
				&& IsFastConnection();
		}
	}
}
