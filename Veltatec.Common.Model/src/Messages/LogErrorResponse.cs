/*
 * Adds no fields; success is read from HasErrors and Code.
 */
namespace Veltatec.Common.Model.Messages
{
	public class LogErrorResponse : BaseResponse
	{
	}
}
