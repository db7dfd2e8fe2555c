/*
 * Ad choices: screen position, loading status and ad format.
 */
namespace CYRETIX
{
	public enum AdPosition { Top, Bottom }

	public enum AdStatus { Asleep, Loading, Loaded, Tried }

	public enum AdType { Banner, Interstitial, Square }
}
