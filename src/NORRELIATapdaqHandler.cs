/*
 * Drives cross-promotion ads on the main menu and at level end through TapdaqManager. Start
 * initializes Tapdaq with OnAdAvailable as its callback, and that callback shows the main-menu ad
 * when an overall ad arrives, unless the player has already closed it. For level end,
 * RequestLevelEndAd must run first. It picks cpAdType from the level lists and preloads the
 * matching ad, and ShowLevelEndAd, ClickLevelEndAd and CloseAd then read that shared field.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class NORRELIATapdaqHandler : MonoBehaviour
{
	public GameObject mainMenuCPObject;

	public GameObject levelEndCPObject;

	public Image mainMenuImage;

	public Image levelEndImage;

	public static bool isMainMenuAd = false;

	private bool isMenuAdHidden = false;

	/// <summary>
	/// Entries are two-digit numbers joined by commas, so they match the "{0:00}," format used in
	/// RequestLevelEndAd.
	/// </summary>
	public string overallAtLevel = "06,12,18,24,30";

	public string categoryAtLevel = "03,09,15,21,27";

	private AdType cpAdType = AdType.CPCategory;

	private void Awake()
	{
		// Keeps this handler across scene loads, so the Tapdaq callback target and cpAdType
		// survive level changes.
		DontDestroyOnLoad(gameObject);
	}

	private void Start()
	{
		TapdaqManager.Intance.InitTapdaq(true, OnAdAvailable);
		isMainMenuAd = true;
	}

	private void Update()
	{
	}

	private void OnAdAvailable(AdType type)
	{
		CommonMethods.Log("NORRELIATapdaqHandler: Ad Is Available");
		if (type == AdType.CPOverAll)
		{
			ShowOverAllMainMenu();
		}
	}

	public void ShowOverAllMainMenu()
	{
		if (!isMenuAdHidden)
		{
			CommonMethods.Log("NORRELIATapdaqHandler: Show Overall MainMenu");
			// The panel stays visible only when ShowCrosspromotionAd returns true.
			mainMenuCPObject.SetActive(TapdaqManager.Intance.ShowCrosspromotionAd(mainMenuImage, AdType.CPOverAll));
			isMainMenuAd = false;
		}
	}

	private void ShowOverallLevelEnd()
	{
		CommonMethods.Log("NORRELIATapdaqHandler: Show Overall LevelEnd");
		levelEndCPObject.SetActive(TapdaqManager.Intance.ShowCrosspromotionAd(levelEndImage, AdType.CPOverAll));
	}

	private void ShowCategoryLevelEnd()
	{
		CommonMethods.Log("NORRELIATapdaqHandler: Show Category LevelEnd");
		levelEndCPObject.SetActive(TapdaqManager.Intance.ShowCrosspromotionAd(levelEndImage, AdType.CPCategory));
	}

	public void RequestLevelEndAd(int currentLevel)
	{
		// Appending a comma and formatting the level as two digits plus a comma makes only whole
		// entries match. For example, level 3 becomes "03," and matches "03,09,15,21,27,", and
		// level 30 matches the last overall entry only because of the appended comma. The category
		// list is checked first, so it wins if a level appears in both lists.
		if ((categoryAtLevel + ",").Contains(string.Format("{0:00},", currentLevel)))
		{
			CommonMethods.Log("NORRELIATapdaqHandler: Request Category LevelEnd");
			if (!TapdaqManager.IsCategoryCPAvailable)
			{
				TapdaqManager.Intance.LoadNativeCPCategory();
			}
			cpAdType = AdType.CPCategory;
		}
		else if ((overallAtLevel + ",").Contains(string.Format("{0:00},", currentLevel)))
		{
			CommonMethods.Log("NORRELIATapdaqHandler: Request Overall LevelEnd");
			if (!TapdaqManager.IsOverllCPAvailable)
			{
				TapdaqManager.Intance.LoadNativeCpOverall();
			}
			cpAdType = AdType.CPOverAll;
		}
		else
		{
			// With None, the show, click and close methods send no ad action, though click and
			// close still hide their panel.
			cpAdType = AdType.None;
		}
	}

	public void ShowLevelEndAd()
	{
		if (cpAdType == AdType.CPCategory)
		{
			ShowCategoryLevelEnd();
		}
		else if (cpAdType == AdType.CPOverAll)
		{
			ShowOverallLevelEnd();
		}
	}

	public void ClickMainMenuAd()
	{
		CommonMethods.Log("NORRELIATapdaqHandler: Clicked Overall MainMenu");
		TapdaqManager.Intance.CrosspromotionAction("GetItNow", AdType.CPOverAll);
		CloseMenuAd();
	}

	public void ClickLevelEndAd()
	{
		if (cpAdType == AdType.CPCategory)
		{
			CommonMethods.Log("NORRELIATapdaqHandler: Clicked Category LevelEnd");
			TapdaqManager.Intance.CrosspromotionAction("GetItNow", AdType.CPCategory);
		}
		else if (cpAdType == AdType.CPOverAll)
		{
			CommonMethods.Log("NORRELIATapdaqHandler: Clicked Overall LevelEnd");
			TapdaqManager.Intance.CrosspromotionAction("GetItNow", AdType.CPOverAll);
		}
		levelEndCPObject.SetActive(false);
	}

	public void CloseMenuAd()
	{
		// Setting this flag stops later OnAdAvailable callbacks from reopening the main-menu ad.
		isMenuAdHidden = true;
		mainMenuCPObject.SetActive(false);
	}

	public void CloseAd(GameObject adObject)
	{
		adObject.SetActive(false);
		if (cpAdType == AdType.CPCategory)
		{
			CommonMethods.Log("NORRELIATapdaqHandler: Cancel Category LevelEnd");
			TapdaqManager.Intance.CrosspromotionAction("Cancel", AdType.CPCategory);
		}
		else if (cpAdType == AdType.CPOverAll)
		{
			CommonMethods.Log("NORRELIATapdaqHandler: Cancel Overall LevelEnd");
			TapdaqManager.Intance.CrosspromotionAction("Cancel", AdType.CPOverAll);
		}
	}
}
