/*
 * Wraps any value in BaseModel so it can be shown as a tag.
 */
using System;

namespace Veltatec.Business.ViewModel
{
  public class ValueModel : BaseModel<Object>
  {
    #region Constructors
    public ValueModel( object value ) :
      base( value )
    {
    }
    #endregion
  }
}
