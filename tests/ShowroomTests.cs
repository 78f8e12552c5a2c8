/*
 * Drives the showroom scene through Host. Load builds Bus1 to Bus4 and the shop texts, and Run
 * sends handlers such as OnForwardClick or Purchase followed by one frame. The checks read Score,
 * PurchasedBuses and paint flags from PlayerPrefs, along with which objects are shown and which
 * texture or color each bus part wears. Whenever a test saves a new Score after loading, it runs a
 * frame or a click before buying.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ShowroomTests : FreshInstall
{
	/// <summary>
	/// Ordered as browsed, so buses[i] is the bus shown after i forward clicks, up to Bus4.
	/// </summary>
	static readonly string[] buses = { "Bus1", "Bus2", "Bus3", "Bus4" };
	static readonly string[] bus3Parts = { "Object005", "Object006", "wheel_b_l002", "wheel_b_r002", "wheel_f_l 003", "wheel_f_r003", "polySurface364" };

	static IEnumerable<string> Textures (IEnumerable<string> parts)
	{
		// Distinct folds the parts to one name when they agree, so a one-element result means
		// every part wears that texture.
		return parts.Select (part => GameObject.Find (part).renderer.material.mainTexture.name).Distinct ();
	}

	static IEnumerable<string> Bus1Textures ()
	{
		// Twenty-three numbers from 629 give polySurface629 to polySurface651, the parts that
		// BuildShowroom paints.
		return Textures (Enumerable.Range (629, 23).Select (number => "polySurface" + number));
	}

	[Fact]
	public void OpeningGivesAFreshInstall100PointsOnceShowsThePricesAndGrowsTheBars ()
	{
		Host.Load ("UIItemSelection");
		Assert.Equal ("100", TextOf ("ScoreText"));
		Assert.Equal ("$300", TextOf ("bluePriceText"));
		Assert.Equal ("$500", TextOf ("blackPriceText"));
		Assert.True (Shown ("nextButton"));
		Assert.False (Shown ("price"));
		// At timeScale 1 each frame's deltaTime is 1/60, so 60 frames are one second of growth.
		Host.Frames (60);
		Assert.InRange (GameObject.Find ("powerBar").transform.localScale.x, 0.2f, 0.4f);
		Assert.InRange (GameObject.Find ("maxBar").transform.localScale.x, 0.3f, 0.6f);

		// Reloading with 40 saved shows 40, so the 100 is not granted again.
		PlayerPrefs.SetInt ("Score", 40);
		Host.Load ("UIItemSelection");
		Assert.Equal ("40", TextOf ("ScoreText"));
	}

	[Fact]
	public void BrowsingShowsOneBusAtATimeWithItsPriceStopsAtTheEndsAndClearsTheMessage ()
	{
		// Indexed by bus. The fourth forward click stays on Bus4, and priceText still reads 400
		// there.
		string[] prices = { null, "250", "400", "400" };
		Host.Load ("UIItemSelection");
		for (int click = 1; click <= 4; click++) {
			Host.Run ("OnForwardClick");
			int bus = System.Math.Min (click, 3);
			Assert.Equal (new[] { buses[bus] }, buses.Where (Shown));
			Assert.Equal (prices[bus], TextOf ("priceText"));
		}
		// Four back clicks from Bus4 end on Bus1; the extra click changes nothing.
		for (int click = 1; click <= 4; click++)
			Host.Run ("OnPreviousClick");
		Assert.Equal (new[] { "Bus1" }, buses.Where (Shown));

		Host.Run ("OnForwardClick");
		Host.Run ("Purchase");
		Assert.Equal ("You dont have enough points to but this", TextOf ("messageText"));
		Host.Run ("OnPreviousClick");
		Assert.Equal ("", TextOf ("messageText"));
	}

	[Fact]
	public void BuyingChargesOnlyAboveThePriceSavesTheCountAndUnlocksTheNextBus ()
	{
		Host.Load ("UIItemSelection");
		// A score of 250 equals the Bus2 price and is refused. 251 buys it, leaves 1, saves
		// PurchasedBuses 1 and makes Bus3 the priced bus.
		PlayerPrefs.SetInt ("Score", 250);
		Host.Run ("OnForwardClick");
		Host.Run ("Purchase");
		Assert.Equal ("You dont have enough points to but this", TextOf ("messageText"));
		Assert.Equal (250, PlayerPrefs.GetInt ("Score"));
		Assert.True (Shown ("price"));

		PlayerPrefs.SetInt ("Score", 251);
		Host.Frames (1);
		Host.Run ("Purchase");
		Assert.Equal (1, PlayerPrefs.GetInt ("Score"));
		Assert.Equal (1, PlayerPrefs.GetInt ("PurchasedBuses"));
		Assert.True (Shown ("nextButton"));
		Assert.False (Shown ("price"));
		Host.Run ("OnForwardClick");
		Assert.True (Shown ("price"));
	}

	[Fact]
	public void TheUnlockLadderOwnsBusesInOrderAndPricesOnlyTheNextOne ()
	{
		string locked = "Not purchasable yet";
		// With n buses bought, buses 1 to n+1 are selectable, bus n+2 shows its price, and later
		// buses show the locked message.
		string[] ladder = { "select|price|" + locked + "|" + locked, "select|select|price|" + locked, "select|select|select|price", "select|select|select|select" };
		for (int bought = 0; bought < 4; bought++) {
			PlayerPrefs.SetInt ("PurchasedBuses", bought);
			Host.Load ("UIItemSelection");
			List<string> states = new List<string> ();
			for (int bus = 0; bus < 4; bus++) {
				// Each bus is classed by what is shown: nextButton first, else price, else the
				// message text.
				states.Add (Shown ("nextButton") ? "select" : Shown ("price") ? "price" : TextOf ("messageText"));
				Host.Run ("OnForwardClick");
			}
			Assert.Equal (ladder[bought], string.Join ("|", states));
		}
	}

	[Fact]
	public void PaintOnBus1IsChargedOnceAboveItsPriceThenReappliedFree ()
	{
		Host.Load ("UIItemSelection");
		// A score of 300 equals the blue price and buys nothing. At 1000, blue costs 300, black
		// costs 500 and yellow is free, and a bought paint is reapplied free, even after a reload.
		PlayerPrefs.SetInt ("Score", 300);
		Host.Frames (1);
		Host.Run ("PurchaseBlue");
		Assert.Equal (300, PlayerPrefs.GetInt ("Score"));
		Assert.Equal (new[] { "bus1yellow" }, Bus1Textures ());

		PlayerPrefs.SetInt ("Score", 1000);
		Host.Frames (1);
		Host.Run ("PurchaseBlue");
		Assert.Equal (700, PlayerPrefs.GetInt ("Score"));
		Assert.Equal (1, PlayerPrefs.GetInt ("PurchasedBlue1"));
		Assert.Equal (new[] { "bus1blue" }, Bus1Textures ());
		Host.Run ("PurchaseBlue");
		Assert.Equal (700, PlayerPrefs.GetInt ("Score"));
		Host.Run ("Yellow");
		Assert.Equal (new[] { "bus1yellow" }, Bus1Textures ());
		Host.Run ("PurchaseBlack");
		Assert.Equal (200, PlayerPrefs.GetInt ("Score"));
		Assert.Equal (new[] { "bus1black" }, Bus1Textures ());

		Host.Load ("UIItemSelection");
		Host.Run ("PurchaseBlue");
		Assert.Equal (200, PlayerPrefs.GetInt ("Score"));
		Assert.Equal (new[] { "bus1blue" }, Bus1Textures ());
	}

	[Fact]
	public void PaintTintsBus2sSharedMaterialAndSwapsBus3sTextures ()
	{
		Host.Load ("UIItemSelection");
		// Paints are charged per bus: 2000 minus 300 and 500 for Bus2 leaves 1200, and the same on
		// Bus3 leaves 400.
		PlayerPrefs.SetInt ("Score", 2000);
		Host.Run ("OnForwardClick");
		Host.Run ("PurchaseBlue");
		Assert.Equal (Color.blue, GameObject.Find ("body").renderer.material.color);
		Host.Run ("PurchaseBlack");
		Assert.Equal (Color.black, GameObject.Find ("body").renderer.material.color);
		Host.Run ("Yellow");
		Assert.Equal (Color.yellow, GameObject.Find ("body").renderer.material.color);
		Assert.Equal (1200, PlayerPrefs.GetInt ("Score"));

		Host.Run ("OnForwardClick");
		Host.Run ("PurchaseBlue");
		Assert.Equal (new[] { "bus3blue" }, Textures (bus3Parts));
		Host.Run ("PurchaseBlack");
		Assert.Equal (new[] { "bus3black" }, Textures (bus3Parts));
		Host.Run ("Yellow");
		Assert.Equal (new[] { "bus3yellow" }, Textures (bus3Parts));
		Assert.Equal (400, PlayerPrefs.GetInt ("Score"));
	}

	[Fact]
	public void SelectTakesTheChosenBusToTheLevelAndBackGoesToTheMenu ()
	{
		Host.Load ("UIItemSelection");
		Host.Run ("OnForwardClick");
		// Bus2, chosen here, shows as PoliceCar2 in Level1, so the choice outlives the scene
		// change.
		Host.Run ("OnSelectClick");
		Assert.Equal ("UILevelSelection", Host.scene);
		Host.Load ("Level1");
		Assert.Equal (new[] { "PoliceCar2" }, PoliceCarsShown ());

		Host.Load ("UIItemSelection");
		Host.Run ("OnBackClick");
		Assert.Equal ("UIMainMenu", Host.scene);
	}
}
