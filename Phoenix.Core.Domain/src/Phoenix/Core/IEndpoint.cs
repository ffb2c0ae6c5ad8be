/*
 * Builds server base URLs, plain or secure, from write-only Host and Path values.
 */
namespace Phoenix.Core
{
    public interface IEndPoint
    {
        string Host { set; }
        string Path { set; }

        string ServerBase(string customPath = "");

        string SecureServerBase(string customPath = "");
    }
}
