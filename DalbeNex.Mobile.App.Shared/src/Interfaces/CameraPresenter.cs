/*
 * Opens the camera for an image path and reports back via a callback.
 */
namespace DalbeNex.Mobile.App.Shared.Interfaces
{
	public delegate void PhotoTakenHandler(string imageFilePath);

	public interface I_CameraPresenter
	{
		void PresentCameraApp(string imageFilePath, PhotoTakenHandler photoTakenHandler);
	}
}
