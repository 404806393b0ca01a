/*
 * Contract for models that supply a caption describing their type.
 */
namespace DalbeNex.Mobile.Shared.Models
{
    public interface IAppDataModel
    {
       string TypeCaption {get;} 
    }

}
