namespace Core.Services
{
	/// <summary>
	/// Told how a shown ad went, for example "shown", "closed" or "finished".
	/// </summary>
	public interface IAdsListener
	{
		void OnAdsCompleted(AdsType adsType, string result);
	}
}
