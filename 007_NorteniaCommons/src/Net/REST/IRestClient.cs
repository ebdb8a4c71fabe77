/*
 * A client that retrieves, creates, posts to and checks the existence of resources by URL.
 */
namespace Nortenia.Commons.Net.REST
{
	public interface IRestClient
	{
		WebParsedObject<T> RetrieveObject<T>(string url);
		void CreateObject<T>(string url, T obj);
		string PostAndRetrieveContent(string url, string requestBody);
		bool Exists(string url);
		string Retrieve(string url);
	}
}
