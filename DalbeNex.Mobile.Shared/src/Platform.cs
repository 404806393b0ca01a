namespace DalbeNex.Mobile.Shared.Models
{
}
