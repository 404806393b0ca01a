/*
 * Supplies the prefixes that the file base class joins with the model ID to name product images
 * and thumbnails.
 */
using DalbeNex.Mobile.Shared.Models;


namespace DalbeNex.Mobile.App.Shared.BusinessModels
  {
  public class ProductFileBM : FileBMBase<ProductFile>
    {

    public ProductFileBM (ProductFile productFile) : base (productFile)
      {
      }

    protected override string FileBaseName => "product_image";

    protected override string ThumbBaseName => "product_thumbnail";
    }
  }
