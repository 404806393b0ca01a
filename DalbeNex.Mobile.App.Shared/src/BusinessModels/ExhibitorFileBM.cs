/*
 * Supplies the prefixes that the file base class joins with the model ID, e.g. "exhibitor_image" +
 * 42 gives "exhibitor_image42".
 */
using DalbeNex.Mobile.Shared.Models;
using ICSharpCode.SharpZipLib.Core;


namespace DalbeNex.Mobile.App.Shared.BusinessModels
  {
  public class ExhibitorFileBM : FileBMBase<ExhibitorFile>
    {

    internal ExhibitorFileBM (ExhibitorFile exhibitorFile) : base (exhibitorFile)
      {
      }

    protected override string FileBaseName => "exhibitor_image";

    protected override string ThumbBaseName => "exhibitor_thumbnail";
    }

  }
