/*
 * Kinds of ad that callers ask AdsManager to show or hide.
 */
namespace Core.Services
{
	public enum AdsType
	{
		Intersitial = 0,
		Reward,
		Banner,
		BannerBottom,
		BannerTop
	}
}
