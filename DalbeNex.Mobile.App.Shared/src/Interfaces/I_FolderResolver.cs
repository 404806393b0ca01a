/*
 * Resolves paths for the user folder and the photo target folder.
 */
namespace DalbeNex.Mobile.App.Shared.Interfaces
{
	public interface I_FolderResolver
	{
		string UserFolder { get; }
		string PhotoTargetFolder { get; }
	}
}
