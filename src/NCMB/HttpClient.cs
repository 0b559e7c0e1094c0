/*
 * Callback shapes for HTTP results: status code, a text or byte response, and an error.
 */
using NCMB.Internal;

namespace NCMB
{
	internal delegate void HttpClientCallback (int statusCode, string responseData, NCMBException e);
	
	internal delegate void HttpClientFileDataCallback (int statusCode, byte[] responseData, NCMBException e);
}
