/*
 * Enumerates the static CMS pages: afterwork, beacon, contact, facts, imprint, privacy, social
 * media, travel and program.
 */
using DalbeNex.Mobile.App.Shared.Configuration;
using DalbeNex.Mobile.App.Shared.DataAccess;
using DalbeNex.Mobile.App.Shared.Interfaces;

namespace DalbeNex.Mobile.App.Shared.ModelAccess
{
	public enum StaticCmsPage
	{
		Afterwork,
		Beacon,
		Contact,
		Facts,
		Imprint,
		Privacy,
		SocialMedia,
		Travel,
		Program
	}
}
