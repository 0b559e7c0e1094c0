/*
 * Lists the four HTTP methods a connection can be made with.
 */
using LitJson;

namespace NCMB.Internal
{
	internal enum ConnectType
	{
		GET,
		POST,
		PUT,
		DELETE
	}
}
