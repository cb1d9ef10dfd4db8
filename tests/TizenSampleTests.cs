using Tizen.IAP;
using Xunit;

public class TizenSampleTests : PlayTest
{
	public TizenSampleTests()
	{
		Play.Start(Play.TizenSample);
	}

	[Fact]
	public void CountriesAreListedWithTheUserData()
	{
		string lShown = Run("click Countries");
		Assert.Contains("[UnityAppLOG]India\n[UnityAppLOG]404\n", lShown);
		Assert.Contains("User Data Value : 12", lShown);
		Assert.Contains("button Countries: disabled", lShown);
		Assert.Contains("button Countries: enabled", Run("wait 10"));
	}

	[Fact]
	public void MncListSetsItsPlaceholder()
	{
		Assert.Contains("text MNCPlaceholder: 01", Run("click MncList"));
	}

	[Fact]
	public void ItemsAreAskedWithTheDefaultsOrTheTypedValues()
	{
		string lShown = Run("click Buy", "click ItemList");
		Assert.Contains("[UnityAppLOG]item1\n[UnityAppLOG]item2\nUser Data Value : 12", lShown);
		Assert.Contains("text MCCPlaceholder: 404\ntext MNCText: \ntext MNCPlaceholder: 01\ntext GrpIdInputText: \ntext GrpIdInputPlaceholder: 100000070614\ntext ItemTypeCodeText: \ntext ItemTypeCodePlaceholder: 10", lShown);
		Assert.Contains("button Buy: enabled", lShown);

		lShown = Run("type MCC 450", "type MNC 05", "type ItemTypeCode 00", "wait 10", "click ItemList");
		Assert.Contains("[UnityAppLOG]item3\nUser Data Value : 12\n", lShown);
		Assert.Contains("[UnityAppLOG]450\n[UnityAppLOG]05\n[UnityAppLOG]100000070614\n[UnityAppLOG]00", lShown);
		Assert.DoesNotContain("[UnityAppLOG]item1", lShown);

		Assert.Contains("[UnityAppLOG] Invalid Mcc Param", Run("type MCC 45", "wait 10", "click ItemList"));
	}

	[Fact]
	public void PurchasedListIsEmptyUntilPaid()
	{
		string lShown = Run("click Buy", "click PurchasedList");
		Assert.Contains("[ENTER CALLBACK ...........  UNITY APP\nUser Data Value : 12", lShown);
		Assert.Contains("button Buy: enabled", lShown);
	}

	[Fact]
	public void BuyingIsCancelledUnlessPaid()
	{
		string lShown = Run("type BuyItem item2", "click Buy");
		Assert.Contains("[UnityAppLOG] Result cancelled", lShown);
		Assert.Contains("button Buy: disabled", lShown);
		Assert.Contains("button Buy: enabled", Run("wait 10"));

		StoreProvider.Instance.MarkPaid("item2");
		Assert.Contains("[UnityAppLOG]Purchased Item is item2", Run("click Buy"));
		Assert.Contains("[UnityAppLOG]item2\nUser Data Value", Run("wait 10", "click PurchasedList"));
	}
}
