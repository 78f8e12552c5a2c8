/*
 * Runs an item-selection screen: goItemSelection entries are shown one at a time, and the static
 * startCounter tracks which one is visible. Progress lives in PlayerPrefs, with "Score" as the
 * currency, "PurchasedBuses" counting unlocked items, and per-item flags for bought blue and black
 * colours. Start seeds a score of 100 on first run and loads these values. Update then re-reads
 * the score each frame, eases two bars toward per-item sizes, and chooses between the price panel
 * and the next button. The button handlers navigate, load scenes, spend score on items or colours,
 * and recolour the visible model while setting the static colour flags.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemSelectionScript : MonoBehaviour 
{
	/// <summary>
	/// Items shown one at a time. The navigation methods hide the entry at startCounter and show
	/// its neighbour, so they assume the entry at startCounter is the one currently visible.
	/// </summary>
	public GameObject[] goItemSelection;
	/// <summary>
	/// Cached array length from Start; forward navigation stops at endCounter - 1.
	/// </summary>
	int endCounter;

	/// <summary>
	/// Index of the visible item. Being public static, it keeps its value across the scene load in
	/// OnSelectClick and can be read from anywhere, while Start resets it to 0 each time this
	/// screen opens.
	/// </summary>
	public static int startCounter = 0;

	public Text ScoreText;

	/// <summary>
	/// Update shows price while the visible item is the next one available to buy, and shows
	/// nextButton once the item is unlocked.
	/// </summary>
	public GameObject price;
	public GameObject nextButton;

	public Text priceText;
	public Text bluePriceText;
	public Text blackPriceText;
	public Text messageText;

	/// <summary>
	/// bus2Price is charged for index 1, and bus3Price is charged for both index 2 and index 3.
	/// </summary>
	public int bus2Price;
	public int bus3Price;


	/// <summary>
	/// Each colour branch below sets one of these to true and the other two to false; Start makes
	/// yellow the active one.
	/// </summary>
	public static bool yellowActive;
	public static bool blueActive;
	public static bool blackActive;

	/// <summary>
	/// Count of items unlocked beyond index 0. Update treats index i (1 to 3) as unlocked when this
	/// count is at least i.
	/// </summary>
	int purchasedBuses;
	/// <summary>
	/// Flags read as 0 or 1 for items 0, 1 and 2; a missing PlayerPrefs key reads as 0, meaning not
	/// bought.
	/// </summary>
	int purchasedBlue1;
	int purchasedBlue2;
	int purchasedBlue3;
	int purchasedBlack1;
	int purchasedBlack2;
	int purchasedBlack3;

	public Texture bus1blue;
	public Texture bus1yellow;

	/// <summary>
	/// Item 1 is recoloured by tinting this one material's color instead of swapping textures, so
	/// every renderer sharing it changes together.
	/// </summary>
	public Material bus2blueBlack;

	public Texture bus3blue;
	public Texture bus3yellow;

	public Texture bus1black;
	public Texture bus3black;

	/// <summary>
	/// Found by name in Start. Update dereferences them every frame, so objects named "powerBar"
	/// and "maxBar" must be active in the scene when Start runs.
	/// </summary>
	GameObject powerBar;
	GameObject maxSpeedBar;

	/// <summary>
	/// Refreshed from PlayerPrefs at the top of every Update, so the purchase methods spend the
	/// value read on the most recent frame.
	/// </summary>
	int score;

	void Start()
	{
		// GetInt returns 0 for a key that was never set, so only the first run grants 100 points.
		// The flag is written afterwards so later visits keep the saved score.
		if(PlayerPrefs.GetInt("welcomeFirstTime") != 1)
		{
			PlayerPrefs.SetInt("Score", 100);
		}
		PlayerPrefs.SetInt("welcomeFirstTime", 1);

		powerBar = GameObject.Find("powerBar");
		maxSpeedBar = GameObject.Find("maxBar");

		// Resets the colour flags to yellow every time the screen opens, whatever colours were
		// bought earlier.
		yellowActive = true;
		blueActive = false;
		blackActive = false;

		purchasedBuses = PlayerPrefs.GetInt("PurchasedBuses");

		purchasedBlue1 = PlayerPrefs.GetInt("PurchasedBlue1");
		purchasedBlue2 = PlayerPrefs.GetInt("PurchasedBlue2");
		purchasedBlue3 = PlayerPrefs.GetInt("PurchasedBlue3");

		purchasedBlack1 = PlayerPrefs.GetInt("PurchasedBlack1");
		purchasedBlack2 = PlayerPrefs.GetInt("PurchasedBlack2");
		purchasedBlack3 = PlayerPrefs.GetInt("PurchasedBlack3");

		// Always opens on the first item. With four entries, endCounter is 4 and the valid indices
		// are 0 to 3.
		startCounter = 0;
		endCounter = goItemSelection.Length;
		Debug.Log("PurchasedBuses : " + purchasedBuses);
	}
	
	
	void Update()
	{
		// Reading the score every frame lets the label pick up spending done by the purchase
		// methods on the next frame.
		score = PlayerPrefs.GetInt("Score");
		ScoreText.text = score.ToString();

		Debug.Log("startCounter : " + startCounter);

		// Each index has its own bar targets: 0 → 0.4/0.6, 1 → 0.5/0.7, 2 → 0.6/0.8, 3 → 0.8/0.95.
		// Lerp with Time.deltaTime closes that fraction of the remaining gap each frame. For
		// example, at 60 fps, moving from 0.4 toward 0.5 first adds about 0.1/60 ≈ 0.0017, giving
		// a smooth approach that slows as it nears the target.
		if(startCounter == 0)
		{
			powerBar.transform.localScale = new Vector3(Mathf.Lerp(powerBar.transform.localScale.x, 0.4f, Time.deltaTime)  ,1 ,1);
			maxSpeedBar.transform.localScale = new Vector3(Mathf.Lerp(maxSpeedBar.transform.localScale.x, 0.6f, Time.deltaTime)  ,1 ,1);
			Debug.Log("here iam ");
			// The blue price label is blanked once that item's blue colour is owned and shows the
			// fixed 300 otherwise, matching the charge in PurchaseBlue.
			if(purchasedBlue1 == 1)
				bluePriceText.text = " ";
			else
				bluePriceText.text = "$300";
		}

		if(startCounter == 1)
		{
			powerBar.transform.localScale = new Vector3(Mathf.Lerp(powerBar.transform.localScale.x, 0.5f, Time.deltaTime)  ,1 ,1);
			maxSpeedBar.transform.localScale = new Vector3(Mathf.Lerp(maxSpeedBar.transform.localScale.x, 0.7f, Time.deltaTime)  ,1 ,1);
			if(purchasedBlue2 == 1)
				bluePriceText.text = " ";
			else
				bluePriceText.text = "$300";
		}

		if(startCounter == 2)
		{
			powerBar.transform.localScale = new Vector3(Mathf.Lerp(powerBar.transform.localScale.x, 0.6f, Time.deltaTime)  ,1 ,1);
			maxSpeedBar.transform.localScale = new Vector3(Mathf.Lerp(maxSpeedBar.transform.localScale.x, 0.8f, Time.deltaTime)  ,1 ,1);
			if(purchasedBlue3 == 1)
				bluePriceText.text = "";
			else
				bluePriceText.text = "$300";
		}

		if(startCounter == 3)
		{
			powerBar.transform.localScale = new Vector3(Mathf.Lerp(powerBar.transform.localScale.x, 0.8f, Time.deltaTime)  ,1 ,1);
			maxSpeedBar.transform.localScale = new Vector3(Mathf.Lerp(maxSpeedBar.transform.localScale.x, 0.95f, Time.deltaTime)  ,1 ,1);
			if(purchasedBlue3 == 1)
				bluePriceText.text = "";
			else
				bluePriceText.text = "$300";
		}

		// Black colour labels follow the same owned-or-price rule, using the 500 charged in
		// PurchaseBlack.
		if(startCounter == 0)
		{
			if(purchasedBlack1 == 1)
				blackPriceText.text = "";
			else
				blackPriceText.text = "$500";
		}

		if(startCounter == 1)
		{
			if(purchasedBlack2 == 1)
				blackPriceText.text = "";
			else
				blackPriceText.text = "$500";
		}

		if(startCounter == 2)
		{
			if(purchasedBlack3 == 1)
				blackPriceText.text = "";
			else
				blackPriceText.text = "$500";
	
		}


		Debug.Log("startCounter : " + startCounter);

		// The first matching branch wins, and items unlock strictly in order. Index 0 is always
		// free. For example, with purchasedBuses = 1, index 2 falls through to the final else and
		// shows the price panel, while index 3 hits the "Not purchasable yet" branch. So only the
		// next locked item is ever offered for sale.
		if(startCounter == 0)
		{
			Debug.Log("startCounter : " + startCounter);

			price.SetActive(false);
			nextButton.SetActive(true);
		}

		else if(startCounter == 1 && (purchasedBuses == 1 || purchasedBuses == 2 || purchasedBuses == 3))
		{
			price.SetActive(false);
			nextButton.SetActive(true);
		}
		else if(startCounter == 2 && (purchasedBuses == 2 || purchasedBuses == 3))
		{
			price.SetActive(false);
			nextButton.SetActive(true);
		}
		else if(startCounter == 3 && (purchasedBuses == 3))
		{
			price.SetActive(false);
			nextButton.SetActive(true);
		}
		else if(purchasedBuses == 0 && (startCounter == 2))
		{
			price.SetActive(false);
			messageText.text = "Not purchasable yet";
			nextButton.SetActive(false);
		}
		else if((purchasedBuses == 0 || purchasedBuses == 1) && (startCounter == 3))
		{
			price.SetActive(false);
			messageText.text = "Not purchasable yet";
			nextButton.SetActive(false);
		}
		else
		{
			price.SetActive(true);
			nextButton.SetActive(false);
		}
	}
	
	/// <summary>
	/// Loads the level-selection scene; the chosen index stays in the static startCounter.
	/// </summary>
	public void OnSelectClick()
	{
		Debug.Log("startCounter : " + startCounter);
		Application.LoadLevel("UILevelSelection");
	}
	
	public void OnBackClick()
	{
		Application.LoadLevel("UIMainMenu");
	}
	
	/// <summary>
	/// Clamped at the last index, so clicking there changes nothing but the price label. Index 0
	/// gets no price text, because Update hides the price panel for it.
	/// </summary>
	public void OnForwardClick()
	{
		messageText.text = "";
		if(startCounter < endCounter - 1)
		{
			goItemSelection[startCounter].SetActive(false);
			startCounter++;
			goItemSelection[startCounter].SetActive(true);
		}
		// The label is chosen after the move so that it matches the newly shown item.
		if(startCounter == 1)
		{
			priceText.text = bus2Price.ToString();
		}
		if(startCounter == 2)
		{
			priceText.text = bus3Price.ToString();
		}
		if(startCounter == 3)
		{
			priceText.text = bus3Price.ToString();
		}
	}
	
	/// <summary>
	/// Mirror of OnForwardClick, clamped at index 0, with the same price label mapping for indices
	/// 1 to 3.
	/// </summary>
	public void OnPreviousClick()
	{
		messageText.text = "";
		if(startCounter > 0)
		{
			goItemSelection[startCounter].SetActive(false);
			startCounter--;
			goItemSelection[startCounter].SetActive(true);
		}
		if(startCounter == 1)
		{
			priceText.text = bus2Price.ToString();
		}
		if(startCounter == 2)
		{
			priceText.text = bus3Price.ToString();
		}
		if(startCounter == 3)
		{
			priceText.text = bus3Price.ToString();
		}
	}

	/// <summary>
	/// The check is strictly greater than, so a score of exactly 500 cannot buy a 500-point item.
	/// The unlock count is incremented whatever the index, so the next item in Update's chain
	/// becomes unlocked. At index 0, or when points fall short, only the message is set.
	/// </summary>
	public void Purchase()
	{
		if(startCounter == 1 && score > bus2Price)
		{
			purchasedBuses++;
			PlayerPrefs.SetInt("PurchasedBuses", purchasedBuses);
			score -= bus2Price;
			PlayerPrefs.SetInt("Score", score);
		}
		else if(startCounter == 2 && score > bus3Price)
		{
			purchasedBuses++;
			score -= bus3Price;
			PlayerPrefs.SetInt("Score", score);
			PlayerPrefs.SetInt("PurchasedBuses", purchasedBuses);
		}
		else if(startCounter == 3 && score > bus3Price)
		{
			purchasedBuses++;
			score -= bus3Price;
			PlayerPrefs.SetInt("Score", score);
			PlayerPrefs.SetInt("PurchasedBuses", purchasedBuses);
		}
		else
		{
			messageText.text = "You dont have enough points to but this";
		}
	}

	/// <summary>
	/// Yellow is free, so no purchase check is made. Index 0 and index 2 swap the main texture on
	/// named parts, index 1 tints the shared material, and index 3 changes nothing. Each
	/// GameObject.Find must locate an active object, or the following access fails.
	/// </summary>
	public void Yellow()
	{
		if(startCounter == 0)
		{
			// Reading renderer.material gives each part its own material instance, so the texture
			// swap applies to that object only.
			GameObject.Find("polySurface629").renderer.material.mainTexture = bus1yellow;
			GameObject.Find("polySurface630").renderer.material.mainTexture = bus1yellow;
			GameObject.Find("polySurface631").renderer.material.mainTexture = bus1yellow;
			GameObject.Find("polySurface632").renderer.material.mainTexture = bus1yellow;
			GameObject.Find("polySurface633").renderer.material.mainTexture = bus1yellow;
			GameObject.Find("polySurface634").renderer.material.mainTexture = bus1yellow;
			GameObject.Find("polySurface635").renderer.material.mainTexture = bus1yellow;
			GameObject.Find("polySurface636").renderer.material.mainTexture = bus1yellow;
			GameObject.Find("polySurface637").renderer.material.mainTexture = bus1yellow;
			GameObject.Find("polySurface638").renderer.material.mainTexture = bus1yellow;
			GameObject.Find("polySurface639").renderer.material.mainTexture = bus1yellow;
			GameObject.Find("polySurface640").renderer.material.mainTexture = bus1yellow;
			GameObject.Find("polySurface641").renderer.material.mainTexture = bus1yellow;
			GameObject.Find("polySurface642").renderer.material.mainTexture = bus1yellow;
			GameObject.Find("polySurface643").renderer.material.mainTexture = bus1yellow;
			GameObject.Find("polySurface644").renderer.material.mainTexture = bus1yellow;
			GameObject.Find("polySurface645").renderer.material.mainTexture = bus1yellow;
			GameObject.Find("polySurface646").renderer.material.mainTexture = bus1yellow;
			GameObject.Find("polySurface647").renderer.material.mainTexture = bus1yellow;
			GameObject.Find("polySurface648").renderer.material.mainTexture = bus1yellow;
			GameObject.Find("polySurface649").renderer.material.mainTexture = bus1yellow;
			GameObject.Find("polySurface650").renderer.material.mainTexture = bus1yellow;
			GameObject.Find("polySurface651").renderer.material.mainTexture = bus1yellow;
			blueActive = false;
			yellowActive = true;
			blackActive = false;
			Debug.Log("yellow 1 set");
		}

		if(startCounter == 1)
		{
			bus2blueBlack.color = Color.yellow;
			blueActive = false;
			yellowActive = true;
			blackActive = false;
			Debug.Log("yellow 2 set");
		}

		if(startCounter == 2)
		{
			GameObject.Find("Object005").renderer.material.mainTexture = bus3yellow;
			GameObject.Find("Object006").renderer.material.mainTexture = bus3yellow;
			GameObject.Find("wheel_b_l002").renderer.material.mainTexture = bus3yellow;
			GameObject.Find("wheel_b_r002").renderer.material.mainTexture = bus3yellow;
			GameObject.Find("wheel_f_l 003").renderer.material.mainTexture = bus3yellow;
			GameObject.Find("wheel_f_r003").renderer.material.mainTexture = bus3yellow;
			GameObject.Find("polySurface364").renderer.material.mainTexture = bus3yellow;
			blueActive = false;
			yellowActive = true;
			blackActive = false;
			Debug.Log("yellow 3 set");
		}
	}

	/// <summary>
	/// For each index, the colour is bought if it is not owned and the score exceeds 300;
	/// otherwise, if already owned, it is simply reapplied. If it is not owned and the score is 300
	/// or less, nothing happens and no message is shown. The separate ifs never overlap, because
	/// startCounter holds one value.
	/// </summary>
	public void PurchaseBlue()
	{
		if(startCounter == 0 && purchasedBlue1 == 0 && score > 300)
		{
			// The owned flag is saved before the score is reduced, and the label is blanked
			// immediately instead of waiting for the next Update.
			purchasedBlue1 = 1;
			PlayerPrefs.SetInt("PurchasedBlue1", 1);
			bluePriceText.text = "";
			score -= 300;
			PlayerPrefs.SetInt("Score", score);
			GameObject.Find("polySurface629").renderer.material.mainTexture = bus1blue;
			GameObject.Find("polySurface630").renderer.material.mainTexture = bus1blue;
			GameObject.Find("polySurface631").renderer.material.mainTexture = bus1blue;
			GameObject.Find("polySurface632").renderer.material.mainTexture = bus1blue;
			GameObject.Find("polySurface633").renderer.material.mainTexture = bus1blue;
			GameObject.Find("polySurface634").renderer.material.mainTexture = bus1blue;
			GameObject.Find("polySurface635").renderer.material.mainTexture = bus1blue;
			GameObject.Find("polySurface636").renderer.material.mainTexture = bus1blue;
			GameObject.Find("polySurface637").renderer.material.mainTexture = bus1blue;
			GameObject.Find("polySurface638").renderer.material.mainTexture = bus1blue;
			GameObject.Find("polySurface639").renderer.material.mainTexture = bus1blue;
			GameObject.Find("polySurface640").renderer.material.mainTexture = bus1blue;
			GameObject.Find("polySurface641").renderer.material.mainTexture = bus1blue;
			GameObject.Find("polySurface642").renderer.material.mainTexture = bus1blue;
			GameObject.Find("polySurface643").renderer.material.mainTexture = bus1blue;
			GameObject.Find("polySurface644").renderer.material.mainTexture = bus1blue;
			GameObject.Find("polySurface645").renderer.material.mainTexture = bus1blue;
			GameObject.Find("polySurface646").renderer.material.mainTexture = bus1blue;
			GameObject.Find("polySurface647").renderer.material.mainTexture = bus1blue;
			GameObject.Find("polySurface648").renderer.material.mainTexture = bus1blue;
			GameObject.Find("polySurface649").renderer.material.mainTexture = bus1blue;
			GameObject.Find("polySurface650").renderer.material.mainTexture = bus1blue;
			GameObject.Find("polySurface651").renderer.material.mainTexture = bus1blue;
			blueActive = true;
			yellowActive = false;
			blackActive = false;
		}

		else if(startCounter == 0 && purchasedBlue1 == 1)
		{
			GameObject.Find("polySurface629").renderer.material.mainTexture = bus1blue;
			GameObject.Find("polySurface630").renderer.material.mainTexture = bus1blue;
			GameObject.Find("polySurface631").renderer.material.mainTexture = bus1blue;
			GameObject.Find("polySurface632").renderer.material.mainTexture = bus1blue;
			GameObject.Find("polySurface633").renderer.material.mainTexture = bus1blue;
			GameObject.Find("polySurface634").renderer.material.mainTexture = bus1blue;
			GameObject.Find("polySurface635").renderer.material.mainTexture = bus1blue;
			GameObject.Find("polySurface636").renderer.material.mainTexture = bus1blue;
			GameObject.Find("polySurface637").renderer.material.mainTexture = bus1blue;
			GameObject.Find("polySurface638").renderer.material.mainTexture = bus1blue;
			GameObject.Find("polySurface639").renderer.material.mainTexture = bus1blue;
			GameObject.Find("polySurface640").renderer.material.mainTexture = bus1blue;
			GameObject.Find("polySurface641").renderer.material.mainTexture = bus1blue;
			GameObject.Find("polySurface642").renderer.material.mainTexture = bus1blue;
			GameObject.Find("polySurface643").renderer.material.mainTexture = bus1blue;
			GameObject.Find("polySurface644").renderer.material.mainTexture = bus1blue;
			GameObject.Find("polySurface645").renderer.material.mainTexture = bus1blue;
			GameObject.Find("polySurface646").renderer.material.mainTexture = bus1blue;
			GameObject.Find("polySurface647").renderer.material.mainTexture = bus1blue;
			GameObject.Find("polySurface648").renderer.material.mainTexture = bus1blue;
			GameObject.Find("polySurface649").renderer.material.mainTexture = bus1blue;
			GameObject.Find("polySurface650").renderer.material.mainTexture = bus1blue;
			GameObject.Find("polySurface651").renderer.material.mainTexture = bus1blue;
			blueActive = true;
			yellowActive = false;
			blackActive = false;
			Debug.Log("blue 1 set");
		}

	
		if(startCounter == 1 && purchasedBlue2 == 0 && score > 300)
		{
			purchasedBlue2 = 1;
			PlayerPrefs.SetInt("PurchasedBlue2", 1);
			bluePriceText.text = "";
			score -= 300;
			PlayerPrefs.SetInt("Score", score);

			// Tints the material shared by item 1, the same one Yellow and PurchaseBlack change.
			bus2blueBlack.color = Color.blue;
			blueActive = true;
			yellowActive = false;
			blackActive = false;
		}

		else if(startCounter == 1 && purchasedBlue2 == 1)
		{
			bus2blueBlack.color = Color.blue;
			Debug.Log("blue 2 set");
			blueActive = true;
			yellowActive = false;
			blackActive = false;
		}

		// Item 2's blue reuses the same parts list that Yellow textures at this index.
		if(startCounter == 2 && purchasedBlue3 == 0 && score > 300)
		{
			purchasedBlue3 = 1;
			PlayerPrefs.SetInt("PurchasedBlue3", 1);
			bluePriceText.text = "";
			score -= 300;
			PlayerPrefs.SetInt("Score", score);
			GameObject.Find("Object005").renderer.material.mainTexture = bus3blue;
			GameObject.Find("Object006").renderer.material.mainTexture = bus3blue;
			GameObject.Find("wheel_b_l002").renderer.material.mainTexture = bus3blue;
			GameObject.Find("wheel_b_r002").renderer.material.mainTexture = bus3blue;
			GameObject.Find("wheel_f_l 003").renderer.material.mainTexture = bus3blue;
			GameObject.Find("wheel_f_r003").renderer.material.mainTexture = bus3blue;
			GameObject.Find("polySurface364").renderer.material.mainTexture = bus3blue;
			blueActive = true;
			yellowActive = false;
			blackActive = false;
		}
		else if(startCounter == 2 && purchasedBlue3 == 1)
		{
			GameObject.Find("Object005").renderer.material.mainTexture = bus3blue;
			GameObject.Find("Object006").renderer.material.mainTexture = bus3blue;
			GameObject.Find("wheel_b_l002").renderer.material.mainTexture = bus3blue;
			GameObject.Find("wheel_b_r002").renderer.material.mainTexture = bus3blue;
			GameObject.Find("wheel_f_l 003").renderer.material.mainTexture = bus3blue;
			GameObject.Find("wheel_f_r003").renderer.material.mainTexture = bus3blue;
			GameObject.Find("polySurface364").renderer.material.mainTexture = bus3blue;
			blueActive = true;
			yellowActive = false;
			blackActive = false;
			Debug.Log("blue 3 set");
		}
	}

	/// <summary>
	/// Same buy-or-reapply pattern as PurchaseBlue, but at a cost of 500; the score must exceed 500
	/// for the purchase to go through.
	/// </summary>
	public void PurchaseBlack()
	{
		if(startCounter == 0 && purchasedBlack1 == 0 && score > 500)
		{
			purchasedBlack1 = 1;
			PlayerPrefs.SetInt("PurchasedBlack1", 1);
			blackPriceText.text = "";
			score -= 500;
			PlayerPrefs.SetInt("Score", score);
			GameObject.Find("polySurface629").renderer.material.mainTexture = bus1black;
			GameObject.Find("polySurface630").renderer.material.mainTexture = bus1black;
			GameObject.Find("polySurface631").renderer.material.mainTexture = bus1black;
			GameObject.Find("polySurface632").renderer.material.mainTexture = bus1black;
			GameObject.Find("polySurface633").renderer.material.mainTexture = bus1black;
			GameObject.Find("polySurface634").renderer.material.mainTexture = bus1black;
			GameObject.Find("polySurface635").renderer.material.mainTexture = bus1black;
			GameObject.Find("polySurface636").renderer.material.mainTexture = bus1black;
			GameObject.Find("polySurface637").renderer.material.mainTexture = bus1black;
			GameObject.Find("polySurface638").renderer.material.mainTexture = bus1black;
			GameObject.Find("polySurface639").renderer.material.mainTexture = bus1black;
			GameObject.Find("polySurface640").renderer.material.mainTexture = bus1black;
			GameObject.Find("polySurface641").renderer.material.mainTexture = bus1black;
			GameObject.Find("polySurface642").renderer.material.mainTexture = bus1black;
			GameObject.Find("polySurface643").renderer.material.mainTexture = bus1black;
			GameObject.Find("polySurface644").renderer.material.mainTexture = bus1black;
			GameObject.Find("polySurface645").renderer.material.mainTexture = bus1black;
			GameObject.Find("polySurface646").renderer.material.mainTexture = bus1black;
			GameObject.Find("polySurface647").renderer.material.mainTexture = bus1black;
			GameObject.Find("polySurface648").renderer.material.mainTexture = bus1black;
			GameObject.Find("polySurface649").renderer.material.mainTexture = bus1black;
			GameObject.Find("polySurface650").renderer.material.mainTexture = bus1black;
			GameObject.Find("polySurface651").renderer.material.mainTexture = bus1black;
			blueActive = false;
			yellowActive = false;
			blackActive = true;
		}

		else if(startCounter == 0 && purchasedBlack1 == 1)
		{
			GameObject.Find("polySurface629").renderer.material.mainTexture = bus1black;
			GameObject.Find("polySurface630").renderer.material.mainTexture = bus1black;
			GameObject.Find("polySurface631").renderer.material.mainTexture = bus1black;
			GameObject.Find("polySurface632").renderer.material.mainTexture = bus1black;
			GameObject.Find("polySurface633").renderer.material.mainTexture = bus1black;
			GameObject.Find("polySurface634").renderer.material.mainTexture = bus1black;
			GameObject.Find("polySurface635").renderer.material.mainTexture = bus1black;
			GameObject.Find("polySurface636").renderer.material.mainTexture = bus1black;
			GameObject.Find("polySurface637").renderer.material.mainTexture = bus1black;
			GameObject.Find("polySurface638").renderer.material.mainTexture = bus1black;
			GameObject.Find("polySurface639").renderer.material.mainTexture = bus1black;
			GameObject.Find("polySurface640").renderer.material.mainTexture = bus1black;
			GameObject.Find("polySurface641").renderer.material.mainTexture = bus1black;
			GameObject.Find("polySurface642").renderer.material.mainTexture = bus1black;
			GameObject.Find("polySurface643").renderer.material.mainTexture = bus1black;
			GameObject.Find("polySurface644").renderer.material.mainTexture = bus1black;
			GameObject.Find("polySurface645").renderer.material.mainTexture = bus1black;
			GameObject.Find("polySurface646").renderer.material.mainTexture = bus1black;
			GameObject.Find("polySurface647").renderer.material.mainTexture = bus1black;
			GameObject.Find("polySurface648").renderer.material.mainTexture = bus1black;
			GameObject.Find("polySurface649").renderer.material.mainTexture = bus1black;
			GameObject.Find("polySurface650").renderer.material.mainTexture = bus1black;
			GameObject.Find("polySurface651").renderer.material.mainTexture = bus1black;
			blueActive = false;
			yellowActive = false;
			blackActive = true;
			Debug.Log("black 1 set");
		}


		// The index-1 and index-2 cases are chained with else if, but they exclude each other
		// anyway because startCounter can match only one of them.
		if(startCounter == 1 && purchasedBlack2 == 0 && score > 500)
		{
			purchasedBlack2 = 1;
			PlayerPrefs.SetInt("PurchasedBlack2", 1);
			blackPriceText.text = "";
			score -= 500;
			PlayerPrefs.SetInt("Score", score);

			bus2blueBlack.color = Color.black;
			blueActive = false;
			yellowActive = false;
			blackActive = true;
		}

		else if(startCounter == 1 && purchasedBlack2 == 1)
		{
			bus2blueBlack.color = Color.black;
			blueActive = false;
			yellowActive = false;
			blackActive = true;
			Debug.Log("black 2 set");
		}

		else if(startCounter == 2 && purchasedBlack3 == 0 && score > 500)
		{
			purchasedBlack3 = 1;
			PlayerPrefs.SetInt("PurchasedBlack3", 1);
			blackPriceText.text = "";
			score -= 500;
			PlayerPrefs.SetInt("Score", score);
			// Item 2's black applies the texture to the same seven named parts as its yellow and
			// blue options.
			GameObject.Find("Object005").renderer.material.mainTexture = bus3black;
			GameObject.Find("Object006").renderer.material.mainTexture = bus3black;
			GameObject.Find("wheel_b_l002").renderer.material.mainTexture = bus3black;
			GameObject.Find("wheel_b_r002").renderer.material.mainTexture = bus3black;
			GameObject.Find("wheel_f_l 003").renderer.material.mainTexture = bus3black;
			GameObject.Find("wheel_f_r003").renderer.material.mainTexture = bus3black;
			GameObject.Find("polySurface364").renderer.material.mainTexture = bus3black;
			blueActive = false;
			yellowActive = false;
			blackActive = true;
		}
		else if(startCounter == 2 && purchasedBlack3 == 1)
		{
			GameObject.Find("Object005").renderer.material.mainTexture = bus3black;
			GameObject.Find("Object006").renderer.material.mainTexture = bus3black;
			GameObject.Find("wheel_b_l002").renderer.material.mainTexture = bus3black;
			GameObject.Find("wheel_b_r002").renderer.material.mainTexture = bus3black;
			GameObject.Find("wheel_f_l 003").renderer.material.mainTexture = bus3black;
			GameObject.Find("wheel_f_r003").renderer.material.mainTexture = bus3black;
			GameObject.Find("polySurface364").renderer.material.mainTexture = bus3black;
			blueActive = false;
			yellowActive = false;
			blackActive = true;
			Debug.Log("black 3 set");
		}
	}
}
