/*
 * Wraps a place for a selectable list. It formats the distance in metres, so 150 becomes "150m",
 * and converts the image margin to a XAML Thickness.
 */
using Veltatec.Common.Model;
using System;
using Windows.UI.Xaml;

namespace Veltatec.Business.ViewModel
{
  public class PlaceModel : BaseModel<Place>
  {
    private bool _isSelected;

    public PlaceModel( Place place ):
      base( place )
    {
    }

    public string Distance
    {
      get {
        return String.Format("{0}m", Data.Distance);
      }
    }

    public Thickness ImageMargin
    {
      get {
        return new Thickness(Data.ImageMargin.Left, Data.ImageMargin.Top, Data.ImageMargin.Right, Data.ImageMargin.Bottom);
      }
    }

    public bool IsSelected
    {
      get {
        return _isSelected;
      }
      // Raises the change notification on every set, even when the value has not changed.
      set {
        _isSelected= value;
        FirePropertyChanged(nameof(IsSelected));
      }
    }
  }
}
