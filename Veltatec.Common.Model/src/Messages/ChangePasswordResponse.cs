/*
 * Adds no fields; the outcome is read from HasErrors and Code.
 */
namespace Veltatec.Common.Model.Messages
{
	public class ChangePasswordResponse : BaseResponse
	{
	}
}
