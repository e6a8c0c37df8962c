/*
 * Wraps one account field for display, pairing its value with a title looked up by the field key
 * in the Fields resources.
 */
using Veltatec.Common.Model;
using Windows.ApplicationModel.Resources;

namespace Veltatec.Business.ViewModel.Entities
{
  public class FieldModel : BaseModel<Field>
  {
    #region Constructors
    public FieldModel( Field field ) :
      base( field )
    {
    }
    #endregion

    #region Properties
    public string Title
    {
      get {
        return ResourceHelper.Fields.GetString(Data.Key);
      }
    }

    public string Value => Data.Value;
    #endregion
  }
}
