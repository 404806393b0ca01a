/*
 * Exposes a company's logo. LogoID serves as the file name, BusinessModelBase resolves it to a
 * path, and that path feeds a Base64 string, an availability check and an ImageSource. The path is
 * resolved again on each property read.
 */
using DalbeNex.Mobile.Shared.Models;
using Xamarin.Forms;
using DalbeNex.Mobile.App.Shared.Interfaces;

namespace DalbeNex.Mobile.App.Shared.BusinessModels
{
    public class CompanyBM : BusinessModelBase<Company>
    {
        internal CompanyBM(Company model) : base(model)
        {
        }

        public string LogoFileName
        {
            get
            {
                return Model.LogoID;
            }
        }

        public string LogoFilePath
        {
            get
            {
                return GetFilePathForFileName(LogoFileName);
            }
        }

        public string LogoAsBase64
        {
            get
            {
                return GetBase64StringForBinary(LogoFilePath);
            }
        }

        public bool IsLogoAvailable
        {
            get
            {
                // Checks that the path is non-empty before asking the I_IO service whether the
                // file exists.
                return !string.IsNullOrEmpty(LogoFilePath) && DependencyService.Get<I_IO>().FileExists(LogoFilePath);
            }
        }

        public ImageSource LogoImageSource
        {
            get
            {
                if (IsLogoAvailable)
                {
                    return ImageSource.FromFile(LogoFilePath);
                }

                // A missing logo falls back to the image file "NoImage.png".
                return ImageSource.FromFile("NoImage.png");
            }
        }
    }
}
