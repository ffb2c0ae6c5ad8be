/*
 * Ad metadata element that fills itself from a Json.NET token and reacts to context changes passed
 * as string dictionaries. It exposes its ID and a horizontal content mode of wrap or flex.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

namespace Phoenix.Core.AdUnits;

public interface IPhxAdUnitMediaMetadataElement
{
	public enum HorizontalContentModeType
	{
		Wrap,
		Flex
	}

	// Properties
	HorizontalContentModeType HorizontalContentMode { get; }
    string Id { get; }

    // Methods
    void Parse(JToken token);
    void OnContextChanged(Dictionary<string, string> context);


}
