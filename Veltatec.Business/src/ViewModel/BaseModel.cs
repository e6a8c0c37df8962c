/*
 * Generic view model that stores one data item in a settable Data property.
 */
namespace Veltatec.Business.ViewModel
{
    public class BaseModel<T> : DefaultContext
    {
        public BaseModel(T data)
        {
            Data = data;
        }

        public T Data { get; set; }
    }
}
