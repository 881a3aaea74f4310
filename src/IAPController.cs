using Billing;
using UnityEngine;

/// <summary>
/// The game's side of the store: tells whether a product was bought.
/// </summary>
public class IAPController : MonoBehaviour
{
	public static IAPController Instance;

	void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public bool IsProductPurchased(string productId)
	{
		return BillingStore.IsPurchased(productId);
	}
}
