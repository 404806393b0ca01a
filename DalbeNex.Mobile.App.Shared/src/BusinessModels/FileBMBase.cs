using DalbeNex.Mobile.Shared.Models;
using Xamarin.Forms;

namespace DalbeNex.Mobile.App.Shared.BusinessModels
{
	/// <summary>
	/// Base for image records; the subclass supplies the name prefixes and the model ID makes each
	/// name unique.
	/// </summary>
	public abstract class FileBMBase<T> : BusinessModelBase<T> where T : BaseModel
    {
        #region Constructors
        protected FileBMBase(T model) : base(model)
        {
        }
        #endregion

        #region methods
        protected abstract string FileBaseName { get;}
        protected abstract string ThumbBaseName { get;}

        //Gibt den Namen der FileBM zurück
        public string Filename { get { return FileBaseName + Model.ID; } }
        //Gibt den Namen der ThumbnailBM zurück
        public string ThumbFilename { get { return ThumbBaseName + Model.ID; } }

        //Gibt den lokalen Speicherort des Bildes return string
        public string FilePath { get { return base.GetFilePathForFileName(this.Filename); } }
        //Gibt den lokalen Speicherort des Thumbnails return string
        public string ThumbFilePath { get { return base.GetFilePathForFileName(this.ThumbFilename); } }

        //Get the Image encoded Base64 as string
        public string AsBase64 { get { return base.GetBase64StringForBinary(FilePath); } }
        //Get the ThumbImage encoded Base64 as string
        public string ThumbAsBase64 { get { return base.GetBase64StringForBinary (ThumbFilePath); } }
        #endregion
    }

}
