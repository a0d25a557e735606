/*
 * Outcomes an ad provider reports through its Show callback.
 */
namespace Hello.Ads
{
	public enum AdsCallback
	{
		Finished,
		Skipped,
		Failed,
		NoAds,
	}
}
