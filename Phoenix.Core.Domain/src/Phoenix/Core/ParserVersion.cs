/*
 * Parser version selector; SEED is zero and therefore the default.
 */
namespace Phoenix.Core;

public enum ParserVersion
{
	SEED,
	V1,
	V2_DEFAULT,
	V2_SERVICE_TYPE_OVERRIDE
}
