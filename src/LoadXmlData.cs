/*
 * Loads one language's XML string table from Unity Resources and copies it into six public lists
 * of string dictionaries: settings, intro, main menu, levels menu, levels and tutorials. Awake
 * registers the first instance as a static singleton that survives scene loads, loads nine
 * TextAssets and calls CheckLanguage. CheckLanguage picks an asset index from the stored
 * CFG_Language preference, parses that asset into the shared xmlDoc, clears every list and then
 * runs the six Set methods in turn. Each Set method walks the direct children of its section
 * elements and maps title, button and message entries, by their name attribute, to fixed
 * dictionary keys. It then appends one dictionary to its list. For the index the code marks as
 * Arabic, each entry's text is first passed through ArabicFixer.Fix and written back into the
 * document.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Xml;
using ArabicSupport;



/// <summary>
/// Other scripts reach the loaded text through LoadXmlData.instance. The lists are filled only once
/// Awake has run, so a read made from another script's Awake may see empty lists, depending on
/// Unity's script execution order.
/// </summary>
public class LoadXmlData : MonoBehaviour {

	/// <summary>
	/// Set by the first Awake to run. Later copies compare against it and remove themselves instead
	/// of loading anything.
	/// </summary>
	public static LoadXmlData instance;

	/// <summary>
	/// Indexed by the language number stored under CFG_Language. Awake fills slots 0 to 8, and
	/// CheckLanguage reads the slot at languageIndex without checking it for null.
	/// </summary>
	private TextAsset[] gameAsset;
	/// <summary>
	/// Both flags are set together in CheckLanguage. They are true only for language index 6, and
	/// false for every other index and when no preference is stored.
	/// </summary>
	private bool rightAlignment;
	/// <summary>
	/// When true, every Set method passes each entry's text through ArabicFixer.Fix before storing
	/// it.
	/// </summary>
	private bool useArabicFix;
	/// <summary>
	/// Position in gameAsset chosen by CheckLanguage. It is 0 when the preference key is absent.
	/// </summary>
	private int languageIndex;
	private int languageIndexTemp;

	//---

	private XmlNodeList settingsNode;
	/// <summary>
	/// Each field keeps the section element list found by the latest call to its Set method and is
	/// replaced on every call.
	/// </summary>
	private XmlNodeList mainMenuNode;
	private XmlNodeList introNode;
	private XmlNodeList levelsMenuNode;
	private XmlNodeList levelsNode;
	private XmlNodeList tutorialsNode;

	//---

	public List<Dictionary<string, string>> settings = new List<Dictionary<string, string>>();
	/// <summary>
	/// After a successful CheckLanguage, each list holds exactly one dictionary, at index 0, with
	/// the entries for the current language. The lists are cleared and refilled on every call, so a
	/// reference kept to an earlier dictionary still holds the previous language's text.
	/// </summary>
	public List<Dictionary<string, string>> intro = new List<Dictionary<string, string>>();
	public List<Dictionary<string, string>> mainMenu = new List<Dictionary<string, string>>();
	public List<Dictionary<string, string>> levelsMenu = new List<Dictionary<string, string>>();
	public List<Dictionary<string, string>> levels = new List<Dictionary<string, string>>();
	public List<Dictionary<string, string>> tutorials = new List<Dictionary<string, string>>();

	//---

	XmlDocument xmlDoc = new XmlDocument();

	//---

	void Awake () 
	{

		// Only the first instance registers itself. Unity's overloaded equality makes a destroyed
		// object compare equal to null, so after DeleteGameObject a new copy passes this test and
		// registers again.
		if (instance == null)
		{
			instance = this;
		}
		else
		{
			// Destroy(this) removes just this component; its GameObject and any other components
			// on it stay in the scene. The return keeps the duplicate from loading assets or
			// touching the shared lists.
			Destroy(this);
			return;
		}

		// Keeps this GameObject, and with it the loaded text, alive when a new scene is loaded.
		DontDestroyOnLoad(gameObject);

		//---

		gameAsset = new TextAsset[9];
		// Resources.Load returns null when no asset of that name is in a Resources folder, and the
		// as cast gives null for an asset that is not text. Either way the slot stays null, and
		// CheckLanguage throws NullReferenceException if that index is selected. An asset's
		// position here is the number read from the preference, so the order must match the values
		// stored under CFG_Language.
		gameAsset[0] = Resources.Load ("GrandShooter_EN")as TextAsset;
		gameAsset[1] = Resources.Load ("GrandShooter_PT")as TextAsset;
		gameAsset[2] = Resources.Load ("GrandShooter_CN")as TextAsset;
		gameAsset[3] = Resources.Load ("GrandShooter_CT")as TextAsset;
		gameAsset[4] = Resources.Load ("GrandShooter_RO")as TextAsset;
		gameAsset[5] = Resources.Load ("GrandShooter_SP")as TextAsset;
		gameAsset[6] = Resources.Load ("GrandShooter_AR")as TextAsset;
		gameAsset[7] = Resources.Load ("GrandShooter_FR")as TextAsset;
		gameAsset[8] = Resources.Load ("GrandShooter_DE")as TextAsset;

		//---

		CheckLanguage();
	}

	//---

	public void CheckLanguage()
	{
		// The presence of the key is checked in PlayerPrefs before the value is read. A first run
		// with no stored choice takes the else branch below.
		if (PlayerPrefs.HasKey("CFG_Language"))
		{
			// A stored value outside 0 to 8 makes gameAsset[languageIndex] throw
			// IndexOutOfRangeException below. That happens after the flags are set but before any
			// list is cleared.
			languageIndex = PlayerPrefsEncrypted.GetInt("CFG_Language");

			switch (languageIndex)
			{

			// Index 6 is the only case that turns on both the text shaping in the Set methods and
			// right alignment. For example, a stored 6 gives useArabicFix true and
			// LanguageUsesRightAlignment() true, while a stored 1 gives false for both.
			case 6: //Arabic
				useArabicFix = true;
				rightAlignment = true;

				break;

			// Every other index, including out-of-range ones, resets both flags here. A bad index
			// therefore leaves the flags at false while the lists still hold the previous
			// language's text.
			default:
				useArabicFix = false;
				rightAlignment = false;
				break;
			}
		}
		else
		{
			// With no stored preference, the asset at index 0 is used and both flags are cleared.
			// A flag left on from an earlier call does not carry over.
			languageIndex = 0;
			useArabicFix = false;
			rightAlignment = false;
		}
		
		// LoadXml replaces the whole document and discards any text the Arabic fix wrote back
		// during a previous load, so reloading never shapes the same string twice. A malformed
		// asset throws XmlException here, before the lists are cleared, so they keep the previous
		// language.
		xmlDoc.LoadXml (gameAsset[languageIndex].text);

		//---
		
		settings.Clear ();
		// Clearing before the Set calls keeps each list at one dictionary. Without it, every
		// language change would append another dictionary, and index 0 would still hold the first
		// language loaded.
		mainMenu.Clear ();
		intro.Clear ();
		levelsMenu.Clear ();
		levels.Clear ();
		tutorials.Clear ();

		//---

		SetSettings ();
		SetMainMenu ();
		SetIntro ();
		SetLevelsMenu();
		SetLevels();
		SetTutorials();
	}

	//---

	public void DeleteGameObject()
	{
		// Destroys the whole GameObject, unlike the component-only Destroy in Awake. The static
		// instance still refers to the destroyed object, which Unity then reports as null.
		Destroy (this.gameObject);
	}

	//---

	public bool LanguageUsesRightAlignment()
	{
		// Reports the value set by the last CheckLanguage call, which is false before Awake has
		// run.
		return rightAlignment;
	}



	//---
	
	//Load settings
	public void SetSettings()
	{
		// GetElementsByTagName returns every element named settings anywhere in the document, at
		// any depth. All of them feed the same dictionary, so a name repeated across two such
		// sections still collides.
		settingsNode = xmlDoc.GetElementsByTagName ("settings");

		// One dictionary is built per call. It is added to the list even when no section or entry
		// is found, so settings[0] exists after a load even for a file with no settings element.
		Dictionary<string,string> a_settings = new Dictionary<string, string> ();
		
		foreach (XmlNode _settingsChildNode in settingsNode) {
			
			XmlNodeList _childNodes = _settingsChildNode.ChildNodes;
			
			// Only direct children are visited, and deeper entries are not read. Child nodes that
			// are not elements, such as XML comments, fall through the switch below because their
			// Name matches no case.
			foreach (XmlNode _lang_node in _childNodes) {
				
				// The shaped text is written back into xmlDoc, replacing the element's children
				// with a single text node. This runs on every child, including ones the switch
				// then ignores.
				if (useArabicFix) {
					_lang_node.InnerText = ArabicFixer.Fix (_lang_node.InnerText, false, false);
				}
				
				// The element name picks the key prefix, and the name attribute picks the entry.
				// An element here without a name attribute throws NullReferenceException at the
				// Attributes lookup. Names with no case are skipped silently, so a missing
				// translation shows up later as an absent key rather than as an error here.
				switch (_lang_node.Name) {
					
					//TITLES
				case "title":
					
					// For example, a title element named frameRate with text Frame rate is stored
					// as key titleFrameRate with value Frame rate.
					switch (_lang_node.Attributes ["name"].Value) {
						
					case "settings":
						
						// Dictionary.Add throws ArgumentException when the key is already present,
						// so each name may appear only once per tag across all settings sections
						// in the file.
						a_settings.Add ("titleSettings", _lang_node.InnerText);
						
						break;
						
					case "resolution":
						a_settings.Add ("titleResolution", _lang_node.InnerText);
						break;
						
					case "saveBattery":
						a_settings.Add ("titleSaveBattery", _lang_node.InnerText);
						break;
						
					case "vibrate":
						
						a_settings.Add ("titleVibrate", _lang_node.InnerText);
						
						break;
					case "frameRate":
						
						a_settings.Add ("titleFrameRate", _lang_node.InnerText);
						
						break;
					case "vsync":
						a_settings.Add ("titleVsync", _lang_node.InnerText);
						break;
					case "music":
						a_settings.Add ("titleMusic", _lang_node.InnerText);
						break;
					case "soundFx":
						a_settings.Add ("titleSoundFx", _lang_node.InnerText);
						break;
					case "savedData":
						a_settings.Add ("titleSavedData", _lang_node.InnerText);
						break;
					case "language":
						a_settings.Add ("titleLanguage", _lang_node.InnerText);
						break;
					case "tutorials":
						a_settings.Add ("titleTutorials", _lang_node.InnerText);
						break;
					case "restart":
						a_settings.Add ("titleRestart", _lang_node.InnerText);
						break;
					case "endlessTokens":
						a_settings.Add ("titleEndlessTokens", _lang_node.InnerText);
						break;
						
					}
					break;
					
					//BUTTONS
				case "button":
					// Button keys are button plus the name with its first letter raised; for
					// example, loadFromCloud becomes buttonLoadFromCloud.
					switch (_lang_node.Attributes ["name"].Value) {
						
					case "video":
						a_settings.Add ("buttonVideo", _lang_node.InnerText);
						break;
					case "audio":
						a_settings.Add ("buttonAudio", _lang_node.InnerText);
						break;
					case "credits":
						a_settings.Add ("buttonCredits", _lang_node.InnerText);
						break;
					case "options":
						a_settings.Add ("buttonOptions", _lang_node.InnerText);
						break;
					case "back":
						a_settings.Add ("buttonBack", _lang_node.InnerText);
						break;
					case "quit":
						a_settings.Add ("buttonQuit", _lang_node.InnerText);
						break;
					case "mainMenu":
						a_settings.Add ("buttonMainMenu", _lang_node.InnerText);
						break;
					// restart appears under both title and button, but the keys differ
					// (titleRestart and buttonRestart), so the two entries do not collide.
					case "restart":
						a_settings.Add ("buttonRestart", _lang_node.InnerText);
						break;
					case "resume":
						a_settings.Add ("buttonResume", _lang_node.InnerText);
						break;
					case "none":
						a_settings.Add ("buttonNone", _lang_node.InnerText);
						break;
					case "half":
						a_settings.Add ("buttonHalf", _lang_node.InnerText);
						break;
					case "full":
						a_settings.Add ("buttonFull", _lang_node.InnerText);
						break;
					case "custom":
						a_settings.Add ("buttonCustom", _lang_node.InnerText);
						break;
					case "on":
						a_settings.Add ("buttonOn", _lang_node.InnerText);
						break;
					case "off":
						a_settings.Add ("buttonOff", _lang_node.InnerText);
						break;
					case "delete":
						a_settings.Add ("buttonDelete", _lang_node.InnerText);
						break;
					case "loadFromCloud":
						a_settings.Add ("buttonLoadFromCloud", _lang_node.InnerText);
						break;
					case "english":
						a_settings.Add ("buttonEnglish", _lang_node.InnerText);
						break;
					case "portuguese":
						a_settings.Add ("buttonPortuguese", _lang_node.InnerText);
						break;
					case "yes":
						a_settings.Add ("buttonYes", _lang_node.InnerText);
						break;
					case "no":
						a_settings.Add ("buttonNo", _lang_node.InnerText);
						break;
					case "cancel":
						a_settings.Add ("buttonCancel", _lang_node.InnerText);
						break;
					case "high":
						a_settings.Add ("buttonHigh", _lang_node.InnerText);
						break;
					case "mid":
						a_settings.Add ("buttonMid", _lang_node.InnerText);
						break;
					case "low":
						a_settings.Add ("buttonLow", _lang_node.InnerText);
						break;
					}
					break;
					
					//MESSAGES
				case "message":
					// Message keys are the name attribute unchanged, with no prefix added. For
					// example, messageRestart stays messageRestart, and notification_dailyReward
					// keeps its underscore.
					switch (_lang_node.Attributes ["name"].Value) {
						
					case "messageBackMainMenu":
						a_settings.Add ("messageBackMainMenu", _lang_node.InnerText);
						break;
					case "messageRestart":
						a_settings.Add ("messageRestart", _lang_node.InnerText);
						break;
					case "messageQuit":
						a_settings.Add ("messageQuit", _lang_node.InnerText);
						break;
					case "messageDeleteData":
						a_settings.Add ("messageDeleteData", _lang_node.InnerText);
						break;
					case "notification_newPromotionAvailable":
						a_settings.Add ("notification_newPromotionAvailable", _lang_node.InnerText);
						break;
					case "notification_dailyReward":
						a_settings.Add ("notification_dailyReward", _lang_node.InnerText);
						break;
					case "notification_tokensRecovered":
						a_settings.Add ("notification_tokensRecovered", _lang_node.InnerText);
						break;
					case "messageEndlessTokens":
						a_settings.Add ("messageEndlessTokens", _lang_node.InnerText);
						break;
					case "descriptionEndlessTokens":
						a_settings.Add ("descriptionEndlessTokens", _lang_node.InnerText);
						break;
					}
					break;
				}
			}
		}
		// Appended once after all sections are read. Because CheckLanguage clears the list first,
		// this becomes settings[0].
		settings.Add(a_settings);
	}

	//---

	//Load main menu
	public void SetMainMenu()
	{
		// Follows the same steps as SetSettings, over elements named mainMenu. Entries go into a
		// separate dictionary, so keys here may repeat keys used in settings without clashing.
		mainMenuNode = xmlDoc.GetElementsByTagName ("mainMenu");

		Dictionary<string,string> a_mainMenu = new Dictionary<string, string> ();

		foreach (XmlNode _mainMenuChildNode in mainMenuNode) {

			XmlNodeList _childNodes = _mainMenuChildNode.ChildNodes;

			foreach (XmlNode _lang_node in _childNodes) {

				if (useArabicFix) {
					_lang_node.InnerText = ArabicFixer.Fix (_lang_node.InnerText, false, false);
				}

				switch (_lang_node.Name) {

				//TITLES
				case "title":

					switch (_lang_node.Attributes ["name"].Value) {

					case "level":

						a_mainMenu.Add ("titleLevel", _lang_node.InnerText);

						break;

					case "getFreeDiamonds":
						a_mainMenu.Add ("titleGetFreeDiamonds", _lang_node.InnerText);
						break;

					case "diamondPacks":

						a_mainMenu.Add ("titleDiamondPacks", _lang_node.InnerText);

						break;
					case "weaponReload":
						a_mainMenu.Add ("titleWeaponReload", _lang_node.InnerText);
						break;
					case "weaponDamage":
						a_mainMenu.Add ("titleWeaponDamage", _lang_node.InnerText);
						break;
					case "weaponClipSize":
						a_mainMenu.Add ("titleWeaponClipSize", _lang_node.InnerText);
						break;
					case "weaponYouHaveIt":

						a_mainMenu.Add ("titleWeaponYouHaveIt", _lang_node.InnerText);

						break;
					case "emptySlot":
						a_mainMenu.Add ("titleEmptySlot", _lang_node.InnerText);
						break;
					case "kevlarVest":
						a_mainMenu.Add ("titleKevlarVest", _lang_node.InnerText);
						break;
					case "fastLoader":
						a_mainMenu.Add ("titleFastLoader", _lang_node.InnerText);
						break;
					case "boxOfAmmo":
						a_mainMenu.Add ("titleBoxOfAmmo", _lang_node.InnerText);
						break;
					case "bigBoxOfAmmo":
						a_mainMenu.Add ("titleBigBoxOfAmmo", _lang_node.InnerText);
						break;
					case "adrenaline":
						a_mainMenu.Add ("titleAdrenaline", _lang_node.InnerText);
						break;
					case "currentBalance":
						a_mainMenu.Add ("titleCurrentBalance", _lang_node.InnerText);
						break;
					case "newBalance":
						a_mainMenu.Add ("titleNewBalance", _lang_node.InnerText);
						break;
					case "diamonds":
						a_mainMenu.Add ("titleDiamonds", _lang_node.InnerText);
						break;
					case "lifeMainMenu":
						a_mainMenu.Add ("titleLifeMainMenu", _lang_node.InnerText);
						break;
					case "tokens":
						a_mainMenu.Add ("titleTokens", _lang_node.InnerText);
						break;
					case "cost":
						a_mainMenu.Add ("titleCost", _lang_node.InnerText);
						break;
					case "equipment":
						a_mainMenu.Add ("titleEquipment", _lang_node.InnerText);
						break;
					case "buyWith":
						a_mainMenu.Add ("titleBuyWith", _lang_node.InnerText);
						break;
					case "youHave":
						a_mainMenu.Add ("titleYouHave", _lang_node.InnerText);
						break;
					case "itemForFree":
						a_mainMenu.Add ("titleItemForFree", _lang_node.InnerText);
						break;
					case "specialSale":
						a_mainMenu.Add ("titleSpecialSale", _lang_node.InnerText);
						break;
					case "discount":
						a_mainMenu.Add ("titleDiscount", _lang_node.InnerText);
						break;
					case "priceOnStore":
						a_mainMenu.Add ("titlePriceOnStore", _lang_node.InnerText);
						break;
					case "newLevelAchieved":

						a_mainMenu.Add ("titleNewLevelAchieved", _lang_node.InnerText);

						break;
					case "pleaseWait":

						a_mainMenu.Add ("titlePleaseWait", _lang_node.InnerText);

						break;
					case "sorry":

						a_mainMenu.Add ("titleSorry", _lang_node.InnerText);

						break;
					case "loadingAd":
						a_mainMenu.Add ("titleLoadingAd", _lang_node.InnerText);
						break;
					case "mainWeapon":
						a_mainMenu.Add ("titleMainWeapon", _lang_node.InnerText);
						break;
					case "specialWeapon":
						a_mainMenu.Add ("titleSpecialWeapon", _lang_node.InnerText);
						break;
					case "slot":
						a_mainMenu.Add ("titleSlot", _lang_node.InnerText);
						break;
					case "dailyReward":
						a_mainMenu.Add ("titleDailyReward", _lang_node.InnerText);
						break;
					case "weapons":
						a_mainMenu.Add ("titleWeapons", _lang_node.InnerText);
						break;
					case "items":
						a_mainMenu.Add ("titleItems", _lang_node.InnerText);
						break;
					case "acquired":
						a_mainMenu.Add ("titleAcquired", _lang_node.InnerText);
						break;
					
					}
					break;

				//BUTTONS

				case "button":
					switch (_lang_node.Attributes ["name"].Value) {
					
					case "play":
						a_mainMenu.Add ("buttonPlay", _lang_node.InnerText);
						break;
					case "freeTokens":
						a_mainMenu.Add ("buttonFreeTokens", _lang_node.InnerText);
						break;
					case "requireLevel":
						a_mainMenu.Add ("buttonRequireLevel", _lang_node.InnerText);
						break;
					case "free":
						a_mainMenu.Add ("buttonFree", _lang_node.InnerText);
						break;
					case "bigHeadMode":
						a_mainMenu.Add ("buttonBigHeadMode", _lang_node.InnerText);
						break;
					case "misc":
						a_mainMenu.Add ("buttonMisc", _lang_node.InnerText);
						break;
					case "watchVideo":
						a_mainMenu.Add ("buttonWatchVideo", _lang_node.InnerText);
						break;
					// cancel is stored as buttonCancelMenu, not buttonCancel, so callers must ask
					// this dictionary for that exact key.
					case "cancel":
						a_mainMenu.Add ("buttonCancelMenu", _lang_node.InnerText);
						break;
					case "spend":
						a_mainMenu.Add ("buttonSpend", _lang_node.InnerText);
						break;
					case "notEnoughMoney":
						a_mainMenu.Add ("buttonNotEnoughMoney", _lang_node.InnerText);
						break;
					case "equip":
						a_mainMenu.Add ("buttonEquip", _lang_node.InnerText);
						break;
					case "buy":
						a_mainMenu.Add ("buttonBuy", _lang_node.InnerText);
						break;
					case "inUse":
						a_mainMenu.Add ("buttonInUse", _lang_node.InnerText);
						break;
					case "getYourItem":
						a_mainMenu.Add ("buttonGetYourItem", _lang_node.InnerText);
						break;
					case "mainTab":
						a_mainMenu.Add ("buttonMainTab", _lang_node.InnerText);
						break;
					case "storeTab":
						a_mainMenu.Add ("buttonStoreTab", _lang_node.InnerText);
						break;
					case "modsTab":
						a_mainMenu.Add ("buttonModsTab", _lang_node.InnerText);
						break;
					case "getItNow":
						a_mainMenu.Add ("buttonGetItNow", _lang_node.InnerText);
						break;
					}
					break;

				//MESSAGES

				case "message":
					switch (_lang_node.Attributes ["name"].Value) {

					// Description names gain the message prefix with a raised first letter; for
					// example, adrenalineDescription becomes messageAdrenalineDescription.
					case "emptySlotDescription":
						a_mainMenu.Add ("messageEmptySlotDescription", _lang_node.InnerText);
						break;
					case "kevlarVestDescription":
						a_mainMenu.Add ("messageKevlarVestDescription", _lang_node.InnerText);
						break;
					case "fastLoaderDescription":
						a_mainMenu.Add ("messageFastLoaderDescription", _lang_node.InnerText);
						break;
					case "boxOfAmmoDescription":
						a_mainMenu.Add ("messageBoxOfAmmoDescription", _lang_node.InnerText);
						break;
					case "bigBoxOfAmmoDescription":
						a_mainMenu.Add ("messageBigBoxOfAmmoDescription", _lang_node.InnerText);
						break;
					case "adrenalineDescription":
						a_mainMenu.Add ("messageAdrenalineDescription", _lang_node.InnerText);
						break;
					case "unavailableDiamondStore":
						a_mainMenu.Add ("messageUnavailableDiamondStore", _lang_node.InnerText);
						break;
					case "unavailableWeaponStore":
						a_mainMenu.Add ("messageUnavailableWeaponStore", _lang_node.InnerText);
						break;
					case "noSpecialFeature":
						a_mainMenu.Add ("messageNoSpecialFeature", _lang_node.InnerText);
						break;
					case "piercingBullets":
						a_mainMenu.Add ("messagePiercingBullets", _lang_node.InnerText);
						break;
					case "automaticWeapon":
						a_mainMenu.Add ("messageAutomaticWeapon", _lang_node.InnerText);
						break;
					case "spreadShot":
						a_mainMenu.Add ("messageSpreadShot", _lang_node.InnerText);
						break;
					case "burstShot":
						a_mainMenu.Add ("messageBurstShot", _lang_node.InnerText);
						break;
					case "emptySelectionArea":
						a_mainMenu.Add ("messageEmptySelectionArea", _lang_node.InnerText);
						break;
					case "extraDiamondsPack03":
						a_mainMenu.Add ("messageExtraDiamondsPack03", _lang_node.InnerText);
						break;
					case "extraDiamondsPack04":
						a_mainMenu.Add ("messageExtraDiamondsPack04", _lang_node.InnerText);
						break;
					case "extraDiamondsPack05":
						a_mainMenu.Add ("messageExtraDiamondsPack05", _lang_node.InnerText);
						break;
					case "specialSaleCurrencyStore":
						a_mainMenu.Add ("messageSpecialSaleCurrencyStore", _lang_node.InnerText);
						break;
					case "connectingWithAppStore":

						a_mainMenu.Add ("messageConnectingWithAppStore", _lang_node.InnerText);

						break;

					case "connectingWithPlayStore":

						a_mainMenu.Add ("messageConnectingWithPlayStore", _lang_node.InnerText);

						break;

					case "somethingWentWrong":

						a_mainMenu.Add ("messageSomethingWentWrong", _lang_node.InnerText);

						break;
					}
					break;
					
				}
			}
		}
		// Becomes mainMenu[0] after a load, even when it is empty.
		mainMenu.Add(a_mainMenu);
	}

	//---

	//Load intro
	public void SetIntro()
	{
		// Intro keys mix two styles. loading becomes titleLoading and touchToPlay becomes
		// messageTouchToPlay, while login, loadingFromCloud, loadingFailed, aboutSaveGame and the
		// other intro messages keep their attribute name as the key.
		introNode = xmlDoc.GetElementsByTagName ("intro");
        Dictionary<string,string> a_intro = new Dictionary<string, string> ();

		foreach (XmlNode _introChildNode in introNode) {
			XmlNodeList _childNodes = _introChildNode.ChildNodes;

			foreach (XmlNode _lang_node in _childNodes) {
				
				if (useArabicFix) {
					_lang_node.InnerText = ArabicFixer.Fix (_lang_node.InnerText, false, false);
				}

				switch (_lang_node.Name) {

				case "title":
					switch (_lang_node.Attributes ["name"].Value) {

					case "loading":
						a_intro.Add ("titleLoading", _lang_node.InnerText);
						break;

					case "login":
						a_intro.Add ("login", _lang_node.InnerText);
						break;

					case "loadingFromCloud":
						a_intro.Add ("loadingFromCloud", _lang_node.InnerText);
						break;

					case "loadingFailed":
						a_intro.Add ("loadingFailed", _lang_node.InnerText);
						break;

					case "aboutSaveGame":
						a_intro.Add ("aboutSaveGame", _lang_node.InnerText);
						break;

					}

					break;


				// Button entries add nothing to the intro dictionary, but the name attribute is
				// still read, so a button element here without one throws NullReferenceException.
				case "button":
					string name = _lang_node.Attributes ["name"].Value;
					break;

				case "message":
					switch (_lang_node.Attributes ["name"].Value) {

					case "touchToPlay":
						a_intro.Add ("messageTouchToPlay", _lang_node.InnerText);
						break;

					case "loginBenefits":
						a_intro.Add ("loginBenefits", _lang_node.InnerText);
						break;

					case "pleaseWaitWhileLoadingFromCloud":
						a_intro.Add ("pleaseWaitWhileLoadingFromCloud", _lang_node.InnerText);
						break;

					case "maybeConnectionProblems":
						a_intro.Add ("maybeConnectionProblems", _lang_node.InnerText);
						break;

					case "saveWillBeDeleted":
						a_intro.Add ("saveWillBeDeleted", _lang_node.InnerText);
						break;
						
					}
					break;

				}
			}
		}
		// Becomes intro[0] after a load.
		intro.Add(a_intro);
	}

	//---

	//Load levels menu
	public void SetLevelsMenu()
	{
		// GetElementsByTagName matches the full element name, so levelsMenu sections are read only
		// here and never by SetLevels.
		levelsMenuNode = xmlDoc.GetElementsByTagName("levelsMenu");
        Dictionary<string,string> a_levelsMenu = new Dictionary<string, string> ();

		foreach (XmlNode _levelsMenuChildNode in levelsMenuNode) {
			
			XmlNodeList _childNodes = _levelsMenuChildNode.ChildNodes;

			foreach (XmlNode _lang_node in _childNodes) {
				
				if (useArabicFix) {
					_lang_node.InnerText = ArabicFixer.Fix (_lang_node.InnerText, false, false);
				}

				switch (_lang_node.Name) {
					
					//TITLES
				case "title":

					switch (_lang_node.Attributes ["name"].Value) {
						
					case "chapter1":
						
						a_levelsMenu.Add ("titleChapter1", _lang_node.InnerText);
						
						break;
						
					case "chapter2":
						
						a_levelsMenu.Add ("titleChapter2", _lang_node.InnerText);
						
						break;
						
					case "missionSelect":
						
						a_levelsMenu.Add ("titleMissionSelect", _lang_node.InnerText);
						
						break;
					// mainMission is stored under titleMainMenu, not under a key built from its
					// own name.
					case "mainMission":
						
						a_levelsMenu.Add ("titleMainMenu", _lang_node.InnerText);
						
						break;
					// Mission name keys prefix title and raise the first letter, so
					// nameC1_A1_M1_D1 becomes titleNameC1_A1_M1_D1. Only the names listed as cases
					// are read, so each added mission needs its own case.
					case "nameC1_A1_M1_D1":
						a_levelsMenu.Add ("titleNameC1_A1_M1_D1", _lang_node.InnerText);
						break;
						
					case "nameC1_A1_M2_D1":
						a_levelsMenu.Add ("titleNameC1_A1_M2_D1", _lang_node.InnerText);
						break;
						
					case "nameC1_A1_M3_D1":
						a_levelsMenu.Add ("titleNameC1_A1_M3_D1", _lang_node.InnerText);
						break;
						
					case "nameC1_A1_M4_D1":

						a_levelsMenu.Add ("titleNameC1_A1_M4_D1", _lang_node.InnerText);

						break;

					case "nameC1_A2_M1_D1":
						a_levelsMenu.Add ("titleNameC1_A2_M1_D1", _lang_node.InnerText);
						break;
						
					case "nameC1_A2_M2_D1":
						a_levelsMenu.Add ("titleNameC1_A2_M2_D1", _lang_node.InnerText);
						break;
						
					case "nameC1_A2_M3_D1":
						a_levelsMenu.Add ("titleNameC1_A2_M3_D1", _lang_node.InnerText);
						break;
						
					case "nameC1_A2_M4_D1":
						a_levelsMenu.Add ("titleNameC1_A2_M4_D1", _lang_node.InnerText);
						break;
						
					case "nameC1_A3_M1_D1":
						a_levelsMenu.Add ("titleNameC1_A3_M1_D1", _lang_node.InnerText);
						break;
						
					case "nameC1_A3_M2_D1":

						a_levelsMenu.Add ("titleNameC1_A3_M2_D1", _lang_node.InnerText);

						break;

					case "nameC1_A3_M3_D1":

						a_levelsMenu.Add ("titleNameC1_A3_M3_D1", _lang_node.InnerText);

						break;

					case "nameC1_A3_M4_D1":

						a_levelsMenu.Add ("titleNameC1_A3_M4_D1", _lang_node.InnerText);

						break;

					case "nameC1_A4_M1_D1":

						a_levelsMenu.Add ("titleNameC1_A4_M1_D1", _lang_node.InnerText);

						break;

					case "nameC1_A4_M2_D1":

						a_levelsMenu.Add ("titleNameC1_A4_M2_D1", _lang_node.InnerText);

						break;

					case "nameC1_A4_M3_D1":

						a_levelsMenu.Add ("titleNameC1_A4_M3_D1", _lang_node.InnerText);

						break;

					case "nameC1_A4_M4_D1":

						a_levelsMenu.Add ("titleNameC1_A4_M4_D1", _lang_node.InnerText);

						break;

					case "nameC1_A5_M1_D1":

						a_levelsMenu.Add ("titleNameC1_A5_M1_D1", _lang_node.InnerText);

						break;

					case "nameC1_A5_M2_D1":

						a_levelsMenu.Add ("titleNameC1_A5_M2_D1", _lang_node.InnerText);

						break;

					case "nameC1_A5_M3_D1":

						a_levelsMenu.Add ("titleNameC1_A5_M3_D1", _lang_node.InnerText);

						break;

					case "nameC1_A5_M4_D1":

						a_levelsMenu.Add ("titleNameC1_A5_M4_D1", _lang_node.InnerText);

						break;

					case "nameC1_A6_M1_D1":

						a_levelsMenu.Add ("titleNameC1_A6_M1_D1", _lang_node.InnerText);

						break;
						
					// level and requireLevel are stored as titleLevelMenuLevel and
					// titleLevelMenuRequireLevel, not titleLevel and titleRequireLevel.
					case "level":
						
						a_levelsMenu.Add ("titleLevelMenuLevel", _lang_node.InnerText);
						
						break;
						
					case "requireLevel":
						
						a_levelsMenu.Add ("titleLevelMenuRequireLevel", _lang_node.InnerText);
						
						break;
						
					case "tokensPopUpPanel":
						
						a_levelsMenu.Add ("titleTokensPopUpPanel", _lang_node.InnerText);
						
						break;

					case "isComingSoon":
						
						a_levelsMenu.Add ("titleIsComingSoon", _lang_node.InnerText);
						
						break;

					case "new":
						
						a_levelsMenu.Add ("titleNew", _lang_node.InnerText);
						
						break;

					case "nextToken":
						
						a_levelsMenu.Add ("titleNextToken", _lang_node.InnerText);
						
						break;

					case "notifyToken":
						
						a_levelsMenu.Add ("titleNotifyToken", _lang_node.InnerText);
						
						break;

					case "reward":
						
						a_levelsMenu.Add ("titleReward", _lang_node.InnerText);
						
						break;
						
					}
					break;
					
					//BUTTONS
				case "button":
					switch (_lang_node.Attributes ["name"].Value) {
						
					// Difficulty and time-unit buttons follow the usual pattern, for example hours
					// becomes buttonHours.
					case "start":
						
						a_levelsMenu.Add ("buttonStart", _lang_node.InnerText);
						
						break;
						
					case "easy":
						a_levelsMenu.Add ("buttonEasy", _lang_node.InnerText);
						break;
						
					case "medium":
						a_levelsMenu.Add ("buttonMedium", _lang_node.InnerText);
						break;
						
					case "hard":
						a_levelsMenu.Add ("buttonHard", _lang_node.InnerText);
						break;
						
					case "hour":
						a_levelsMenu.Add ("buttonHour", _lang_node.InnerText);
						break;
						
					case "hours":
						a_levelsMenu.Add ("buttonHours", _lang_node.InnerText);
						break;
						
					}
					break;
					
					//MESSAGES
				case "message":
					switch (_lang_node.Attributes ["name"].Value) {
						
					// Description keys are built as messageDescrition followed by the code,
					// spelled exactly so: descriptionC1_A2_M3_D1 becomes
					// messageDescritionC1_A2_M3_D1. Lookups must use that spelling.
					case "descriptionC1_A1_M1_D1":
						a_levelsMenu.Add ("messageDescritionC1_A1_M1_D1", _lang_node.InnerText);
						break;
						
					case "descriptionC1_A1_M2_D1":
						a_levelsMenu.Add ("messageDescritionC1_A1_M2_D1", _lang_node.InnerText);
						break;
						
					case "descriptionC1_A1_M3_D1":
						a_levelsMenu.Add ("messageDescritionC1_A1_M3_D1", _lang_node.InnerText);
						break;
						
					case "descriptionC1_A1_M4_D1":
						a_levelsMenu.Add ("messageDescritionC1_A1_M4_D1", _lang_node.InnerText);
						break;
						
					case "descriptionC1_A2_M1_D1":
						a_levelsMenu.Add ("messageDescritionC1_A2_M1_D1", _lang_node.InnerText);
						break;
						
					case "descriptionC1_A2_M2_D1":
						a_levelsMenu.Add ("messageDescritionC1_A2_M2_D1", _lang_node.InnerText);
						break;
						
					case "descriptionC1_A2_M3_D1":
						a_levelsMenu.Add ("messageDescritionC1_A2_M3_D1", _lang_node.InnerText);
						break;
						
					case "descriptionC1_A2_M4_D1":
						a_levelsMenu.Add ("messageDescritionC1_A2_M4_D1", _lang_node.InnerText);
						break;
						
					case "descriptionC1_A3_M1_D1":

						a_levelsMenu.Add ("messageDescritionC1_A3_M1_D1", _lang_node.InnerText);

						break;

					case "descriptionC1_A3_M2_D1":

						a_levelsMenu.Add ("messageDescritionC1_A3_M2_D1", _lang_node.InnerText);

						break;

					case "descriptionC1_A3_M3_D1":

						a_levelsMenu.Add ("messageDescritionC1_A3_M3_D1", _lang_node.InnerText);

						break;

					case "descriptionC1_A3_M4_D1":
						a_levelsMenu.Add ("messageDescritionC1_A3_M4_D1", _lang_node.InnerText);
						break;

					case "descriptionC1_A4_M1_D1":
						a_levelsMenu.Add ("messageDescritionC1_A4_M1_D1", _lang_node.InnerText);
						break;

					case "descriptionC1_A4_M2_D1":
						a_levelsMenu.Add ("messageDescritionC1_A4_M2_D1", _lang_node.InnerText);
						break;

					case "descriptionC1_A4_M3_D1":
						a_levelsMenu.Add ("messageDescritionC1_A4_M3_D1", _lang_node.InnerText);
						break;

					case "descriptionC1_A4_M4_D1":
						a_levelsMenu.Add ("messageDescritionC1_A4_M4_D1", _lang_node.InnerText);
						break;

					case "descriptionC1_A5_M1_D1":
						a_levelsMenu.Add ("messageDescritionC1_A5_M1_D1", _lang_node.InnerText);
						break;

					case "descriptionC1_A5_M2_D1":
						a_levelsMenu.Add ("messageDescritionC1_A5_M2_D1", _lang_node.InnerText);
						break;

					case "descriptionC1_A5_M3_D1":
						a_levelsMenu.Add ("messageDescritionC1_A5_M3_D1", _lang_node.InnerText);
						break;

					case "descriptionC1_A5_M4_D1":
						a_levelsMenu.Add ("messageDescritionC1_A5_M4_D1", _lang_node.InnerText);
						break;

					case "descriptionC1_A6_M1_D1":

						a_levelsMenu.Add ("messageDescritionC1_A6_M1_D1", _lang_node.InnerText);

						break;
						
					// These two names gain the message prefix with a raised first letter, giving
					// messageLockedByMainMission and messageNoSideMissionsAvailable.
					case "lockedByMainMission":
						a_levelsMenu.Add ("messageLockedByMainMission", _lang_node.InnerText);
						break;
						
					case "noSideMissionsAvailable":
						a_levelsMenu.Add ("messageNoSideMissionsAvailable", _lang_node.InnerText);
						break;
						
					// This name already begins with message and is stored unchanged.
					case "messageTokensPopUpPanel":
						a_levelsMenu.Add ("messageTokensPopUpPanel", _lang_node.InnerText);
						break;

					}
					break;
					
				}
			}
		}
		// Becomes levelsMenu[0] after a load.
		levelsMenu.Add(a_levelsMenu);
	}

	//---

	//Load levels
	public void SetLevels()
	{
		// Reads elements named levels only. Its entries go into their own dictionary, so
		// titleLevel-style keys elsewhere cannot collide with these.
		levelsNode = xmlDoc.GetElementsByTagName("levels");
		Dictionary<string,string> a_levels = new Dictionary<string, string> ();
		foreach (XmlNode _levelsChildNode in levelsNode) {
			
			XmlNodeList _childNodes = _levelsChildNode.ChildNodes;

			foreach (XmlNode _lang_node in _childNodes) {
				
				// As in the other setters, shaping runs before the name switch and changes the
				// document text in place.
				if (useArabicFix) {
					_lang_node.InnerText = ArabicFixer.Fix (_lang_node.InnerText, false, false);
				}

				switch (_lang_node.Name) {
					
					//TITLES
				case "title":
					
					switch (_lang_node.Attributes ["name"].Value) {
						
					case "touchAgain":
						a_levels.Add ("titleTouchAgain", _lang_node.InnerText);
						break;
						
					case "disarm":
						a_levels.Add ("titleDisarm", _lang_node.InnerText);
						break;
						
					case "disarmCombo":
						a_levels.Add ("titleDisarmCombo", _lang_node.InnerText);
						break;
						
					case "headshot":
						a_levels.Add ("titleHeadshot", _lang_node.InnerText);
						break;
						
					case "headshotCombo":
						a_levels.Add ("titleHeadshotCombo", _lang_node.InnerText);
						break;
						
					case "superCombo":

						a_levels.Add ("titleSuperCombo", _lang_node.InnerText);

						break;

					case "megaCombo":

						a_levels.Add ("titleMegaCombo", _lang_node.InnerText);

						break;

					case "ultraCombo":

						a_levels.Add ("titleUltraCombo", _lang_node.InnerText);

						break;

					case "monsterCombo":

						a_levels.Add ("titleMonsterCombo", _lang_node.InnerText);

						break;

					case "missLife":
						a_levels.Add ("titleMissLife", _lang_node.InnerText);
						break;
						
					case "life":
						a_levels.Add ("titleLife", _lang_node.InnerText);
						break;
						
					case "mission":
						a_levels.Add ("titleMission", _lang_node.InnerText);
						break;
						
					case "complete":
						a_levels.Add ("titleComplete", _lang_node.InnerText);
						break;
						
					case "missionFailed":
						a_levels.Add ("titleMissionFailed", _lang_node.InnerText);
						break;
						
					case "enemies":
						a_levels.Add ("titleEnemies", _lang_node.InnerText);
						break;
						
					// Both the name and the key use the spelling shown (civillians,
					// titleCivillians), so a file entry must match it exactly to be read.
					case "civillians":
						a_levels.Add ("titleCivillians", _lang_node.InnerText);
						break;
						
					case "objects":
						a_levels.Add ("titleObjects", _lang_node.InnerText);
						break;
						
					case "shots":
						a_levels.Add ("titleShots", _lang_node.InnerText);
						break;
						
					case "accuracy":
						a_levels.Add ("titleAccuracy", _lang_node.InnerText);
						break;
						
					case "disarmShots":
						a_levels.Add ("titleDisarmShots", _lang_node.InnerText);
						break;
						
					case "time":
						a_levels.Add ("titleTime", _lang_node.InnerText);
						break;
						
					case "score":
						a_levels.Add ("titleScore", _lang_node.InnerText);
						break;
						
					case "hits":
						a_levels.Add ("titleHits", _lang_node.InnerText);
						break;
						
					case "notEnoughDiamonds":
						a_levels.Add ("titleNotEnoughDiamonds", _lang_node.InnerText);
						break;
						
					case "reviveNow":
						a_levels.Add ("titleReviveNow", _lang_node.InnerText);
						break;
						
					case "giveUp":
						a_levels.Add ("titleGiveUp", _lang_node.InnerText);
						break;
						
					case "adrenalineShot":
						a_levels.Add ("titleAdrenalineShot", _lang_node.InnerText);
						break;
						
					case "reloading":
						a_levels.Add ("titleReloading", _lang_node.InnerText);
						break;
						
					case "beginning":
						a_levels.Add ("titleBeginning", _lang_node.InnerText);
						break;
						
					case "ending":
						a_levels.Add ("titleEnding", _lang_node.InnerText);
						break;

					case "you":
						a_levels.Add ("titleYou", _lang_node.InnerText);
						break;

					}
					break;
					
					//BUTTONS
				case "button":
					switch (_lang_node.Attributes ["name"].Value) {
						
					case "proceed":
						a_levels.Add ("buttonProceed", _lang_node.InnerText);
						break;
						
					case "playAgain":
						a_levels.Add ("buttonPlayAgain", _lang_node.InnerText);
						break;
						
					case "leaderboard":
						a_levels.Add ("buttonLeaderboard", _lang_node.InnerText);
						break;
						
					case "buyDiamonds":
						a_levels.Add ("buttonBuyDiamonds", _lang_node.InnerText);
						break;
						
					case "cancelBuying":
						a_levels.Add ("buttonCancelBuying", _lang_node.InnerText);
						break;

					case "sceneThanksButton":
						a_levels.Add ("buttonSceneThanksButton", _lang_node.InnerText);
						break;

					case "sceneThanksButtonRate":

						a_levels.Add ("buttonSceneThanksButtonRate", _lang_node.InnerText);

						break;

					case "retry":
						
						a_levels.Add ("buttonRetry", _lang_node.InnerText);
						break;
						
					}
					break;
					
					//MESSAGES
				case "message":
					switch (_lang_node.Attributes ["name"].Value) {
						
					// These three names already carry the message prefix and are used as keys
					// unchanged.
					case "messageFastForward":
						
						a_levels.Add ("messageFastForward", _lang_node.InnerText);
						break;
						
					case "messageSkip":
						
						a_levels.Add ("messageSkip", _lang_node.InnerText);
						break;
						
					case "messageNotEnoughDiamonds":
						
						a_levels.Add ("messageNotEnoughDiamonds", _lang_node.InnerText);
						break;
						
					// Subtitle keys add message and raise the first letter, so
					// subtitleC1_A2_M1_D1_07 becomes messageSubtitleC1_A2_M1_D1_07. Each numbered
					// line is its own case, so an extra subtitle in the file is ignored until a
					// matching case exists.
					case "subtitleC1_A1_M1_D1_01":

						a_levels.Add ("messageSubtitleC1_A1_M1_D1_01", _lang_node.InnerText);

						break;

					case "subtitleC1_A1_M1_D1_02":

						a_levels.Add ("messageSubtitleC1_A1_M1_D1_02", _lang_node.InnerText);

						break;
						
					case "subtitleC1_A2_M1_D1_01":

						a_levels.Add ("messageSubtitleC1_A2_M1_D1_01", _lang_node.InnerText);

						break;

					case "subtitleC1_A2_M1_D1_02":

						a_levels.Add ("messageSubtitleC1_A2_M1_D1_02", _lang_node.InnerText);

						break;

					case "subtitleC1_A2_M1_D1_03":

						a_levels.Add ("messageSubtitleC1_A2_M1_D1_03", _lang_node.InnerText);

						break;

					case "subtitleC1_A2_M1_D1_04":

						a_levels.Add ("messageSubtitleC1_A2_M1_D1_04", _lang_node.InnerText);

						break;

					case "subtitleC1_A2_M1_D1_05":

						a_levels.Add ("messageSubtitleC1_A2_M1_D1_05", _lang_node.InnerText);

						break;

					case "subtitleC1_A2_M1_D1_06":

						a_levels.Add ("messageSubtitleC1_A2_M1_D1_06", _lang_node.InnerText);

						break;

					case "subtitleC1_A2_M1_D1_07":

						a_levels.Add ("messageSubtitleC1_A2_M1_D1_07", _lang_node.InnerText);

						break;

					case "subtitleC1_A2_M1_D1_08":

						a_levels.Add ("messageSubtitleC1_A2_M1_D1_08", _lang_node.InnerText);

						break;

					case "subtitleC1_A2_M1_D1_09":

						a_levels.Add ("messageSubtitleC1_A2_M1_D1_09", _lang_node.InnerText);

						break;

					case "subtitleC1_A2_M1_D1_10":

						a_levels.Add ("messageSubtitleC1_A2_M1_D1_10", _lang_node.InnerText);

						break;

					case "subtitleC1_A2_M1_D1_11":

						a_levels.Add ("messageSubtitleC1_A2_M1_D1_11", _lang_node.InnerText);

						break;

					case "subtitleC1_A2_M1_D1_12":

						a_levels.Add ("messageSubtitleC1_A2_M1_D1_12", _lang_node.InnerText);

						break;

					case "subtitleC1_A2_M1_D1_13":

						a_levels.Add ("messageSubtitleC1_A2_M1_D1_13", _lang_node.InnerText);

						break;

					case "subtitleC1_A2_M1_D1_14":

						a_levels.Add ("messageSubtitleC1_A2_M1_D1_14", _lang_node.InnerText);

						break;

					case "subtitleC1_A3_M1_D1_01":

						a_levels.Add ("messageSubtitleC1_A3_M1_D1_01", _lang_node.InnerText);

						break;
						
					case "subtitleC1_A3_M1_D1_02":

						a_levels.Add ("messageSubtitleC1_A3_M1_D1_02", _lang_node.InnerText);

						break;
						
					case "subtitleC1_A4_M1_D1_01":

						a_levels.Add ("messageSubtitleC1_A4_M1_D1_01", _lang_node.InnerText);

						break;
						
					case "subtitleC1_A5_M1_D1_01":

						a_levels.Add ("messageSubtitleC1_A5_M1_D1_01", _lang_node.InnerText);

						break;
						
					case "subtitleC1_A6_M1_D1_01":

						a_levels.Add ("messageSubtitleC1_A6_M1_D1_01", _lang_node.InnerText);

						break;

					// The four thanks lines map from sceneThanks_00 through sceneThanks_03 to
					// messageSceneThanks_00 through messageSceneThanks_03.
					case "sceneThanks_00":

						a_levels.Add ("messageSceneThanks_00", _lang_node.InnerText);

						break;

					case "sceneThanks_01":

						a_levels.Add ("messageSceneThanks_01", _lang_node.InnerText);

						break;

					case "sceneThanks_02":

						a_levels.Add ("messageSceneThanks_02", _lang_node.InnerText);

						break;
						
					case "sceneThanks_03":

						a_levels.Add ("messageSceneThanks_03", _lang_node.InnerText);

						break;
						
					}
					break;
					
				}
			}
		}
		// Becomes levels[0] after a load.
		levels.Add (a_levels);
	}

	//---

	//Load tutorials
	public void SetTutorials()
	{
		// Reads elements named tutorials into one dictionary, which is added to the list even if
		// the file has no such section.
		tutorialsNode = xmlDoc.GetElementsByTagName ("tutorials");
		Dictionary<string,string> a_tutorials = new Dictionary<string, string> ();
		foreach (XmlNode _tutorialsChildNode in tutorialsNode) {
			
			XmlNodeList _childNodes = _tutorialsChildNode.ChildNodes;
			
			foreach (XmlNode _lang_node in _childNodes) {
				
				if (useArabicFix) {
					_lang_node.InnerText = ArabicFixer.Fix (_lang_node.InnerText, false, false);
				}
				
				switch (_lang_node.Name) {

				// Title elements are accepted but store nothing. They do not read the name
				// attribute, so they need none.
				case "title":
					
					break;
					
					//BUTTONS
				case "button":
					// tutorialGotIt becomes buttonTutorialGotIt, and tutorialSkip becomes
					// buttonTutorialSkip.
					switch (_lang_node.Attributes ["name"].Value) {
						
					case "tutorialGotIt":
						a_tutorials.Add ("buttonTutorialGotIt", _lang_node.InnerText);
						break;

					case "tutorialSkip":
						
						a_tutorials.Add ("buttonTutorialSkip", _lang_node.InnerText);
						break;

					}
					break;
					
					//MESSAGES
				case "message":
					// Each message name gains the message prefix with its first letter raised; for
					// example, tutorialBuyWeapon2 becomes messageTutorialBuyWeapon2. The weapon
					// and adrenaline series each run from 0 to 3, and any higher number is
					// ignored.
					switch (_lang_node.Attributes ["name"].Value) {

					case "tutorialBigHead":
						a_tutorials.Add ("messageTutorialBigHead", _lang_node.InnerText);
						break;
						
					case "tutorialMainMenu":
						a_tutorials.Add ("messageTutorialMainMenu", _lang_node.InnerText);
						break;

					case "tutorialLevelMenu":
						a_tutorials.Add ("messageTutorialLevelMenu", _lang_node.InnerText);
						break;
						
					case "tutorialGameCompleted":
						a_tutorials.Add ("messageTutorialGameCompleted", _lang_node.InnerText);
						break;
					
					case "tutorialShoot":
						a_tutorials.Add ("messageTutorialShoot", _lang_node.InnerText);
						break;

					case "tutorialReload":
						a_tutorials.Add ("messageTutorialReload", _lang_node.InnerText);
						break;

					case "tutorialHostage":
						a_tutorials.Add ("messageTutorialHostage", _lang_node.InnerText);
						break;

					case "tutorialBuyWeapon0":
						a_tutorials.Add ("messageTutorialBuyWeapon0", _lang_node.InnerText);
						break;

					case "tutorialBuyWeapon1":
						a_tutorials.Add ("messageTutorialBuyWeapon1", _lang_node.InnerText);
						break;

					case "tutorialBuyWeapon2":
						a_tutorials.Add ("messageTutorialBuyWeapon2", _lang_node.InnerText);
						break;

					case "tutorialBuyWeapon3":
						a_tutorials.Add ("messageTutorialBuyWeapon3", _lang_node.InnerText);
						break;

					case "tutorialBuyAdrenaline0":
						a_tutorials.Add ("messageTutorialBuyAdrenaline0", _lang_node.InnerText);
						break;

					case "tutorialBuyAdrenaline1":
						a_tutorials.Add ("messageTutorialBuyAdrenaline1", _lang_node.InnerText);
						break;

					case "tutorialBuyAdrenaline2":
						a_tutorials.Add ("messageTutorialBuyAdrenaline2", _lang_node.InnerText);
						break;

					case "tutorialBuyAdrenaline3":
						a_tutorials.Add ("messageTutorialBuyAdrenaline3", _lang_node.InnerText);
						break;

					}
					break;
					
				}
			}
		}
		// Becomes tutorials[0] after a load and is the last list filled by CheckLanguage.
		tutorials.Add (a_tutorials);
	}

	//---

}
