/*
 * Single method for updating from one EPG item.
 */
namespace Phoenix.Core;

public interface IUpdateAssetEPGData
{
	void UpdateWithEPGItem(IEPGItem epgItem);
}
