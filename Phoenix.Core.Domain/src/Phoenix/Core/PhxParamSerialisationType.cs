/*
 * Parameter serialisation: none, URL encoding, or an MD5 or SHA1 hash; NONE is the default.
 */
namespace Phoenix.Core;

public enum PhxParamSerialisationType
{
	NONE,
	URLEncode,
	MD5,
	SHA1
}
