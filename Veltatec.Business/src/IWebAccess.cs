/*
 * Declares navigation to a URI with an optional user token, raising start and completion events.
 */
using System;
using Veltatec.Common.Model;

namespace Veltatec.Business
{
    public interface IWebAccess
    {
        event EventHandler<Uri> NavigationStarting;
        event EventHandler<Uri> NavigationCompleted;

        void Navigate(Uri uri, string userToken = null);

        void OnCompleted(OperationStatus status = null);
    }
}
