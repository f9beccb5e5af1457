/// <summary>
/// Gathers public string constants into runs marked by section comments: menu, store, loading,
/// mission-select, in-game and tutorial. Every value is exactly the text of its own identifier.
/// Code can name an identifier instead of typing a literal, so a misspelled name fails to compile
/// rather than yielding an unmatched string. As const fields, the values are copied into each
/// referencing assembly when it is built, so a changed value reaches other assemblies only after
/// they are recompiled. The class is static and holds no mutable state.
/// </summary>
public static class XmlStrings {

	//=================================================================================================================
	//MENUS
	//=================================================================================================================

	//TITLES
	public const string titleSettings						= "titleSettings";
	/// <summary>
	/// From titleSettings down to titleEndlessTokens the constants share the title prefix. Because
	/// each value repeats its identifier, searching for the identifier text finds both the
	/// declaration and any data spelling the same string.
	/// </summary>
	public const string titleResolution						= "titleResolution";
	public const string titleSaveBattery					= "titleSaveBattery";
	public const string titleVibrate						= "titleVibrate";
	public const string titleFrameRate						= "titleFrameRate";
	public const string titleVsync							= "titleVsync";
	public const string titleMusic							= "titleMusic";
	public const string titleSoundFx						= "titleSoundFx";
	public const string titleSavedData						= "titleSavedData";
	public const string titleLanguage						= "titleLanguage";
	public const string titleTutorials						= "titleTutorials";
	public const string titleRestart						= "titleRestart";
	public const string titleEndlessTokens					= "titleEndlessTokens";
	
	//BUTTONS
	public const string buttonVideo							= "buttonVideo";
	/// <summary>
	/// Within this button run, buttonOn/buttonOff, buttonNone/buttonHalf/buttonFull/buttonCustom
	/// and buttonHigh/buttonMid/buttonLow read as option sets. The constants carry no order or
	/// numeric value, so any ranking or cycling between them must live in the code that uses them.
	/// </summary>
	public const string buttonAudio							= "buttonAudio";
	public const string buttonCredits						= "buttonCredits";
	public const string buttonOptions						= "buttonOptions";
	public const string buttonBack							= "buttonBack";
	public const string buttonQuit							= "buttonQuit";
	public const string buttonMainMenu						= "buttonMainMenu";
	public const string buttonRestart						= "buttonRestart";
	public const string buttonResume						= "buttonResume";
	public const string buttonNone							= "buttonNone";
	public const string buttonHalf							= "buttonHalf";
	public const string buttonFull							= "buttonFull";
	public const string buttonCustom						= "buttonCustom";
	public const string buttonOn							= "buttonOn";
	public const string buttonOff							= "buttonOff";
	public const string buttonDelete						= "buttonDelete";
	public const string buttonLoadFromCloud					= "buttonLoadFromCloud";
	/// <summary>
	/// buttonEnglish and buttonPortuguese are the only language-named constants here. Nothing in
	/// this class enumerates its fields, so adding another choice means adding a new constant.
	/// </summary>
	public const string buttonEnglish						= "buttonEnglish";
	public const string buttonPortuguese					= "buttonPortuguese";
	public const string buttonYes							= "buttonYes";
	public const string buttonNo							= "buttonNo";
	public const string buttonCancel						= "buttonCancel";
	public const string buttonHigh							= "buttonHigh";
	public const string buttonMid							= "buttonMid";
	public const string buttonLow							= "buttonLow";
	
	//MESSAGES
	public const string messageBackMainMenu					= "messageBackMainMenu";
	/// <summary>
	/// messageRestart shares its suffix with titleRestart and buttonRestart above. The three are
	/// distinct constants with distinct values, so each must be referenced by its own prefix.
	/// </summary>
	public const string messageRestart 						= "messageRestart";
	public const string messageQuit							= "messageQuit";
	public const string messageDeleteData					= "messageDeleteData";
	
	/// <summary>
	/// The notification_ constants separate prefix and suffix with an underscore, unlike the
	/// camel-case names around them. The value keeps that underscore, so a string assembled from
	/// parts must include it to match.
	/// </summary>
	public const string notification_newPromotionAvailable 	= "notification_newPromotionAvailable";
	public const string notification_dailyReward 				= "notification_dailyReward";
	public const string notification_tokensRecovered			= "notification_tokensRecovered";
	/// <summary>
	/// With titleEndlessTokens in the titles run, these make three related constants. The compiler
	/// rejects a repeated identifier in one class, and since values equal names, no two constants
	/// here share a value either.
	/// </summary>
	public const string messageEndlessTokens					= "messageEndlessTokens";
	public const string descriptionEndlessTokens				= "descriptionEndlessTokens";
	
	
	//=================================================================================================================
	//INSIDE THE GAME
	//=================================================================================================================

	//WEAPON STORE
	public const string titleLevel							= "titleLevel";
	/// <summary>
	/// This section reuses the title and button prefixes from the menu section, so a prefix alone
	/// does not tell which section a constant belongs to. Only the section comments group them.
	/// </summary>
	public const string titleGetFreeDiamonds				= "titleGetFreeDiamonds";
	public const string titleDiamondPacks					= "titleDiamondPacks";
	
	public const string titleWeaponReload					= "titleWeaponReload";
	public const string titleWeaponDamage					= "titleWeaponDamage";
	public const string titleWeaponClipSize					= "titleWeaponClipSize";
	public const string titleWeaponYouHaveIt				= "titleWeaponYouHaveIt";
	
	public const string titleEmptySlot						= "titleEmptySlot";
	/// <summary>
	/// Each of titleEmptySlot, titleKevlarVest, titleFastLoader, titleBoxOfAmmo, titleBigBoxOfAmmo
	/// and titleAdrenaline has a counterpart in the message...Description run below with the same
	/// middle word. The class does not link the pairs, so each is referenced on its own.
	/// </summary>
	public const string titleKevlarVest						= "titleKevlarVest";
	public const string titleFastLoader						= "titleFastLoader";
	public const string titleBoxOfAmmo						= "titleBoxOfAmmo";
	public const string titleBigBoxOfAmmo					= "titleBigBoxOfAmmo";
	public const string titleAdrenaline						= "titleAdrenaline";
	
	/// <summary>
	/// From titleCurrentBalance through titleAcquired the run is in no sorted order, so finding a
	/// constant relies on searching by name rather than by position.
	/// </summary>
	public const string titleCurrentBalance					= "titleCurrentBalance";
	public const string titleNewBalance						= "titleNewBalance";
	public const string titleDiamonds						= "titleDiamonds";
	public const string titleLifeMainMenu					= "titleLifeMainMenu";
	public const string titleTokens							= "titleTokens";
	public const string titleCost							= "titleCost";
	public const string titleEquipment						= "titleEquipment";
	public const string titleBuyWith						= "titleBuyWith";
	public const string titleYouHave						= "titleYouHave";
	public const string titleItemForFree					= "titleItemForFree";
	public const string titleSpecialSale					= "titleSpecialSale";
	public const string titleDiscount						= "titleDiscount";
	public const string titlePriceOnStore					= "titlePriceOnStore";
	public const string titleNewLevelAchieved				= "titleNewLevelAchieved";
	/// <summary>
	/// titlePleaseWait is separate from pleaseWaitWhileLoadingFromCloud in the loading section,
	/// which drops the title prefix. Both exist with different values, and neither replaces the
	/// other.
	/// </summary>
	public const string titlePleaseWait						= "titlePleaseWait";
	public const string titleSorry 							= "titleSorry";
	public const string titleLoadingAd 						= "titleLoadingAd";
	public const string titleMainWeapon						= "titleMainWeapon";
	public const string titleSpecialWeapon					= "titleSpecialWeapon";
	public const string titleSlot							= "titleSlot";
	public const string titleDailyReward					= "titleDailyReward";
	public const string titleWeapons						= "titleWeapons";
	public const string titleItems							= "titleItems";
	public const string titleAcquired						= "titleAcquired";

	public const string buttonPlay							= "buttonPlay";	
	public const string buttonFreeTokens					= "buttonFreeTokens";	
	public const string buttonRequireLevel					= "buttonRequireLevel";	
	public const string buttonFree							= "buttonFree";
	public const string buttonBigHeadMode					= "buttonBigHeadMode";	
	public const string buttonMisc							= "buttonMisc";	
	public const string buttonWatchVideo					= "buttonWatchVideo";	
	/// <summary>
	/// buttonCancelMenu differs from buttonCancel in the menu section and from buttonCancelBuying
	/// in the in-game section. Three cancel constants with different values exist, so the right one
	/// must be chosen by name.
	/// </summary>
	public const string buttonCancelMenu					= "buttonCancelMenu";	
	public const string buttonSpend							= "buttonSpend";	
	/// <summary>
	/// buttonNotEnoughMoney differs from titleNotEnoughDiamonds and messageNotEnoughDiamonds in the
	/// in-game section. The currency word differs too, so these strings are not interchangeable.
	/// </summary>
	public const string buttonNotEnoughMoney				= "buttonNotEnoughMoney";	
	public const string buttonEquip							= "buttonEquip";
	public const string buttonBuy							= "buttonBuy";
	public const string buttonInUse							= "buttonInUse";
	public const string buttonGetYourItem					= "buttonGetYourItem";
	public const string buttonMainTab						= "buttonMainTab";
	public const string buttonStoreTab						= "buttonStoreTab";
	public const string buttonModsTab						= "buttonModsTab";
	public const string buttonGetItNow						= "buttonGetItNow";
	
	public const string messageEmptySlotDescription			= "messageEmptySlotDescription";
	public const string messageKevlarVestDescription		= "messageKevlarVestDescription";
	public const string messageFastLoaderDescription		= "messageFastLoaderDescription";
	public const string messageBoxOfAmmoDescription			= "messageBoxOfAmmoDescription";
	public const string messageBigBoxOfAmmoDescription		= "messageBigBoxOfAmmoDescription";
	public const string messageAdrenalineDescription		= "messageAdrenalineDescription";
	public const string messageUnavailableDiamondStore		= "messageUnavailableDiamondStore";
	public const string messageUnavailableWeaponStore		= "messageUnavailableWeaponStore";
	public const string messageNoSpecialFeature				= "messageNoSpecialFeature";
	/// <summary>
	/// messageNoSpecialFeature plus messagePiercingBullets, messageAutomaticWeapon,
	/// messageSpreadShot and messageBurstShot give five mutually distinct values. Which one applies
	/// is decided outside this class.
	/// </summary>
	public const string messagePiercingBullets				= "messagePiercingBullets";
	public const string messageAutomaticWeapon				= "messageAutomaticWeapon";
	public const string messageSpreadShot					= "messageSpreadShot";
	public const string messageBurstShot					= "messageBurstShot";
	public const string messageEmptySelectionArea 			= "messageEmptySelectionArea";
	/// <summary>
	/// Only the 03, 04 and 05 suffixes exist for messageExtraDiamondsPack. A name built with any
	/// other suffix, such as 01, matches no constant here.
	/// </summary>
	public const string messageExtraDiamondsPack03			= "messageExtraDiamondsPack03";
	public const string messageExtraDiamondsPack04			= "messageExtraDiamondsPack04";
	public const string messageExtraDiamondsPack05			= "messageExtraDiamondsPack05";
	public const string messageSpecialSaleCurrencyStore		= "messageSpecialSaleCurrencyStore";
	/// <summary>
	/// The two store-connection messages are separate constants, so choosing between them is left
	/// to the calling code.
	/// </summary>
	public const string messageConnectingWithAppStore		= "messageConnectingWithAppStore";
	public const string messageConnectingWithPlayStore		= "messageConnectingWithPlayStore";
	
	public const string messageSomethingWentWrong			= "messageSomethingWentWrong";
	
	
	
	//LOADING SCREEN
	public const string titleLoading						= "titleLoading";
	/// <summary>
	/// The loading-screen run mixes prefixed names, such as titleLoading and messageTouchToPlay,
	/// with unprefixed ones from login to saveWillBeDeleted. The values follow the same split, so
	/// no prefix can be assumed when matching.
	/// </summary>
	public const string messageTouchToPlay					= "messageTouchToPlay";
	public const string login								= "login";
	public const string loginBenefits						= "loginBenefits";
	public const string loadingFromCloud					= "loadingFromCloud";
	public const string pleaseWaitWhileLoadingFromCloud		= "pleaseWaitWhileLoadingFromCloud";
	public const string loadingFailed						= "loadingFailed";
	public const string maybeConnectionProblems				= "maybeConnectionProblems";
	public const string aboutSaveGame						= "aboutSaveGame";
	public const string saveWillBeDeleted					= "saveWillBeDeleted";
	
	
	
	
	//MISSION SELECT SCREEN
	public const string titleChapter1											= "titleChapter1";
	public const string titleChapter2											= "titleChapter2";
	public const string titleMissionSelect										= "titleMissionSelect";
	public const string titleMainMenu											= "titleMainMenu";
	
	/// <summary>
	/// The titleName constants follow one four-segment pattern. The A1 to A5 groups each hold M1 to
	/// M4 and A6 holds only M1, for 21 in all, and the messageDescrition run below carries the same
	/// 21 suffixes.
	/// </summary>
	public const string titleNameC1_A1_M1_D1									= "titleNameC1_A1_M1_D1";
	public const string titleNameC1_A1_M2_D1									= "titleNameC1_A1_M2_D1";
	public const string titleNameC1_A1_M3_D1									= "titleNameC1_A1_M3_D1";
	public const string titleNameC1_A1_M4_D1									= "titleNameC1_A1_M4_D1";
	
	public const string titleNameC1_A2_M1_D1									= "titleNameC1_A2_M1_D1";
	public const string titleNameC1_A2_M2_D1									= "titleNameC1_A2_M2_D1";
	public const string titleNameC1_A2_M3_D1									= "titleNameC1_A2_M3_D1";
	public const string titleNameC1_A2_M4_D1									= "titleNameC1_A2_M4_D1";
	
	public const string titleNameC1_A3_M1_D1									= "titleNameC1_A3_M1_D1";
	public const string titleNameC1_A3_M2_D1									= "titleNameC1_A3_M2_D1";
	public const string titleNameC1_A3_M3_D1									= "titleNameC1_A3_M3_D1";
	public const string titleNameC1_A3_M4_D1									= "titleNameC1_A3_M4_D1";
	
	public const string titleNameC1_A4_M1_D1									= "titleNameC1_A4_M1_D1";
	public const string titleNameC1_A4_M2_D1									= "titleNameC1_A4_M2_D1";
	public const string titleNameC1_A4_M3_D1									= "titleNameC1_A4_M3_D1";
	public const string titleNameC1_A4_M4_D1									= "titleNameC1_A4_M4_D1";
	
	public const string titleNameC1_A5_M1_D1									= "titleNameC1_A5_M1_D1";
	public const string titleNameC1_A5_M2_D1									= "titleNameC1_A5_M2_D1";
	public const string titleNameC1_A5_M3_D1									= "titleNameC1_A5_M3_D1";
	public const string titleNameC1_A5_M4_D1 									= "titleNameC1_A5_M4_D1";
	
	
	/// <summary>
	/// A6 has a single M1 entry, so code stepping through M1 to M4 for every group would find no
	/// constant for A6 M2 to M4.
	/// </summary>
	public const string titleNameC1_A6_M1_D1 									= "titleNameC1_A6_M1_D1";
	
	/// <summary>
	/// titleLevelMenuLevel and titleLevelMenuRequireLevel sit apart from titleLevel and
	/// buttonRequireLevel in the weapon store. Despite the similar names, they are four distinct
	/// values.
	/// </summary>
	public const string titleLevelMenuLevel 									= "titleLevelMenuLevel";
	public const string titleLevelMenuRequireLevel								= "titleLevelMenuRequireLevel";
	
	public const string titleTokensPopUpPanel									= "titleTokensPopUpPanel";
	public const string titleIsComingSoon 										= "titleIsComingSoon";
	public const string titleNew 												= "titleNew";
	public const string titleNextToken 											= "titleNextToken";
	public const string titleNotifyToken 										= "titleNotifyToken";
	public const string titleReward 											= "titleReward";
	
	//BUTTONS
	public const string buttonStart 										= "buttonStart";
	/// <summary>
	/// buttonEasy, buttonMedium and buttonHard are three separate strings with no ordering. Mapping
	/// them to a difficulty happens in the calling code.
	/// </summary>
	public const string buttonEasy 											= "buttonEasy";
	public const string buttonMedium 										= "buttonMedium";
	public const string buttonHard 											= "buttonHard";
	
	//token
	public const string buttonHour											= "buttonHour";
	/// <summary>
	/// buttonHour and buttonHours give singular and plural forms. Picking one for a count, for
	/// example 1 versus 2, is up to the caller.
	/// </summary>
	public const string buttonHours											= "buttonHours";
	
	
	//MESSAGES
	//Mission Select
	public const string messageDescritionC1_A1_M1_D1							= "messageDescritionC1_A1_M1_D1";
	/// <summary>
	/// A title pairs with its description by swapping the titleName prefix for messageDescrition
	/// and keeping the suffix. For example, titleNameC1_A2_M3_D1 pairs with
	/// messageDescritionC1_A2_M3_D1.
	/// </summary>
	public const string messageDescritionC1_A1_M2_D1							= "messageDescritionC1_A1_M2_D1";
	public const string messageDescritionC1_A1_M3_D1							= "messageDescritionC1_A1_M3_D1";
	public const string messageDescritionC1_A1_M4_D1							= "messageDescritionC1_A1_M4_D1";
	
	public const string messageDescritionC1_A2_M1_D1							= "messageDescritionC1_A2_M1_D1";
	public const string messageDescritionC1_A2_M2_D1							= "messageDescritionC1_A2_M2_D1";
	public const string messageDescritionC1_A2_M3_D1							= "messageDescritionC1_A2_M3_D1";
	public const string messageDescritionC1_A2_M4_D1							= "messageDescritionC1_A2_M4_D1";
	
	public const string messageDescritionC1_A3_M1_D1							= "messageDescritionC1_A3_M1_D1";
	public const string messageDescritionC1_A3_M2_D1							= "messageDescritionC1_A3_M2_D1";
	public const string messageDescritionC1_A3_M3_D1							= "messageDescritionC1_A3_M3_D1";
	public const string messageDescritionC1_A3_M4_D1							= "messageDescritionC1_A3_M4_D1";
	
	public const string messageDescritionC1_A4_M1_D1							= "messageDescritionC1_A4_M1_D1";
	public const string messageDescritionC1_A4_M2_D1							= "messageDescritionC1_A4_M2_D1";
	public const string messageDescritionC1_A4_M3_D1							= "messageDescritionC1_A4_M3_D1";
	public const string messageDescritionC1_A4_M4_D1							= "messageDescritionC1_A4_M4_D1";
	
	public const string messageDescritionC1_A5_M1_D1							= "messageDescritionC1_A5_M1_D1";
	public const string messageDescritionC1_A5_M2_D1							= "messageDescritionC1_A5_M2_D1";
	public const string messageDescritionC1_A5_M3_D1							= "messageDescritionC1_A5_M3_D1";
	public const string messageDescritionC1_A5_M4_D1							= "messageDescritionC1_A5_M4_D1";
	
	public const string messageDescritionC1_A6_M1_D1							= "messageDescritionC1_A6_M1_D1";
	
	public const string messageLockedByMainMission								= "messageLockedByMainMission";
	public const string messageNoSideMissionsAvailable							= "messageNoSideMissionsAvailable";
	public const string messageTokensPopUpPanel									= "messageTokensPopUpPanel";
	
	
	//IN GAME
	public const string titleTouchAgain										= "titleTouchAgain";
	/// <summary>
	/// The combo constants run titleDisarmCombo, titleHeadshotCombo, then titleSuperCombo,
	/// titleMegaCombo, titleUltraCombo and titleMonsterCombo. Declaration order has no effect, so
	/// any tiering among them is set by the code that picks one.
	/// </summary>
	public const string titleDisarm											= "titleDisarm";
	public const string titleHeadshot										= "titleHeadshot";
	public const string titleDisarmCombo									= "titleDisarmCombo";
	public const string titleHeadshotCombo									= "titleHeadshotCombo";
	public const string titleSuperCombo										= "titleSuperCombo";
	public const string titleMegaCombo										= "titleMegaCombo";
	public const string titleUltraCombo										= "titleUltraCombo";
	public const string titleMonsterCombo									= "titleMonsterCombo";
	public const string titleMissLife										= "titleMissLife";
	public const string titleLife											= "titleLife";
	public const string titleMission										= "titleMission";
	public const string titleComplete										= "titleComplete";
	public const string titleMissionFailed									= "titleMissionFailed";
	/// <summary>
	/// The constants from titleEnemies to titleHits are fixed strings only. Any counts, accuracy or
	/// times paired with them come from other code, since this class does no formatting.
	/// </summary>
	public const string titleEnemies										= "titleEnemies";
	public const string titleCivillians										= "titleCivillians";
	public const string titleObjects										= "titleObjects";
	public const string titleShots											= "titleShots";
	public const string titleAccuracy										= "titleAccuracy";
	public const string titleDisarmShots									= "titleDisarmShots";
	public const string titleTime											= "titleTime";
	public const string titleScore											= "titleScore";
	public const string titleHits											= "titleHits";
	public const string titleNotEnoughDiamonds								= "titleNotEnoughDiamonds";
	public const string titleReviveNow										= "titleReviveNow";
	public const string titleGiveUp											= "titleGiveUp";
	public const string titleAdrenalineShot									= "titleAdrenalineShot";
	public const string titleReloading										= "titleReloading";
	public const string titleBeginning										= "titleBeginning";
	public const string titleEnding											= "titleEnding";
	public const string titleYou											= "titleYou";
	

	/// <summary>
	/// buttonSceneThanksButton is a prefix of buttonSceneThanksButtonRate, so a prefix match on the
	/// first would also hit the second. Exact comparison keeps them apart.
	/// </summary>
	public const string buttonProceed										= "buttonProceed";
	public const string buttonPlayAgain										= "buttonPlayAgain";
	public const string buttonLeaderboard									= "buttonLeaderboard";
	public const string buttonBuyDiamonds									= "buttonBuyDiamonds";
	public const string buttonCancelBuying									= "buttonCancelBuying";
	public const string buttonSceneThanksButton								= "buttonSceneThanksButton";
	public const string buttonSceneThanksButtonRate							= "buttonSceneThanksButtonRate";
	public const string buttonRetry											= "buttonRetry";
	
	public const string messageFastForward									= "messageFastForward";
	public const string messageSkip											= "messageSkip";
	public const string messageNotEnoughDiamonds							= "messageNotEnoughDiamonds";
	
	/// <summary>
	/// Subtitle constants end in a two-digit sequence starting at 01, all under M1 D1. A1 has 01
	/// and 02, A2 runs 01 to 14, A3 has 01 and 02, and A4, A5 and A6 have only 01.
	/// </summary>
	public const string messageSubtitleC1_A1_M1_D1_01						= "messageSubtitleC1_A1_M1_D1_01";
	public const string messageSubtitleC1_A1_M1_D1_02						= "messageSubtitleC1_A1_M1_D1_02";
	
	public const string messageSubtitleC1_A2_M1_D1_01						= "messageSubtitleC1_A2_M1_D1_01";
	public const string messageSubtitleC1_A2_M1_D1_02						= "messageSubtitleC1_A2_M1_D1_02";
	public const string messageSubtitleC1_A2_M1_D1_03						= "messageSubtitleC1_A2_M1_D1_03";
	public const string messageSubtitleC1_A2_M1_D1_04						= "messageSubtitleC1_A2_M1_D1_04";
	public const string messageSubtitleC1_A2_M1_D1_05						= "messageSubtitleC1_A2_M1_D1_05";
	public const string messageSubtitleC1_A2_M1_D1_06						= "messageSubtitleC1_A2_M1_D1_06";
	public const string messageSubtitleC1_A2_M1_D1_07						= "messageSubtitleC1_A2_M1_D1_07";
	public const string messageSubtitleC1_A2_M1_D1_08						= "messageSubtitleC1_A2_M1_D1_08";
	public const string messageSubtitleC1_A2_M1_D1_09						= "messageSubtitleC1_A2_M1_D1_09";
	/// <summary>
	/// The padding keeps 10 to 14 sorting after 09 as text. A caller building names must format the
	/// index with a leading zero, e.g. 7 becomes 07.
	/// </summary>
	public const string messageSubtitleC1_A2_M1_D1_10						= "messageSubtitleC1_A2_M1_D1_10";
	public const string messageSubtitleC1_A2_M1_D1_11						= "messageSubtitleC1_A2_M1_D1_11";
	public const string messageSubtitleC1_A2_M1_D1_12						= "messageSubtitleC1_A2_M1_D1_12";
	public const string messageSubtitleC1_A2_M1_D1_13						= "messageSubtitleC1_A2_M1_D1_13";
	public const string messageSubtitleC1_A2_M1_D1_14						= "messageSubtitleC1_A2_M1_D1_14";
	
	public const string messageSubtitleC1_A3_M1_D1_01						= "messageSubtitleC1_A3_M1_D1_01";
	public const string messageSubtitleC1_A3_M1_D1_02						= "messageSubtitleC1_A3_M1_D1_02";
	
	public const string messageSubtitleC1_A4_M1_D1_01						= "messageSubtitleC1_A4_M1_D1_01";
	
	public const string messageSubtitleC1_A5_M1_D1_01						= "messageSubtitleC1_A5_M1_D1_01";
	
	public const string messageSubtitleC1_A6_M1_D1_01						= "messageSubtitleC1_A6_M1_D1_01";
	
	/// <summary>
	/// messageSceneThanks runs 00 to 03, starting at zero unlike the subtitle runs that start at
	/// 01. An index loop must begin at 0 here.
	/// </summary>
	public const string messageSceneThanks_00								= "messageSceneThanks_00";
	public const string messageSceneThanks_01								= "messageSceneThanks_01";
	public const string messageSceneThanks_02								= "messageSceneThanks_02";
	public const string messageSceneThanks_03								= "messageSceneThanks_03";
	
	
	//TUTORIALS
	public const string buttonTutorialGotIt										= "buttonTutorialGotIt";
	public const string buttonTutorialSkip										= "buttonTutorialSkip";
	
	
	//MESSAGES
	public const string messageTutorialBigHead									= "messageTutorialBigHead";
	/// <summary>
	/// The tutorial message run mixes single constants, such as messageTutorialShoot, with the
	/// numbered series below. The singles carry no index.
	/// </summary>
	public const string messageTutorialMainMenu									= "messageTutorialMainMenu";
	public const string messageTutorialLevelMenu 								= "messageTutorialLevelMenu";
	public const string messageTutorialGameCompleted 							= "messageTutorialGameCompleted";
	public const string messageTutorialShoot 									= "messageTutorialShoot";
	public const string messageTutorialReload 									= "messageTutorialReload";
	public const string messageTutorialHostage 									= "messageTutorialHostage";
	/// <summary>
	/// messageTutorialBuyWeapon uses unpadded single digits 0 to 3, unlike the padded subtitle
	/// numbers. A built name uses the plain index, e.g. 2 gives messageTutorialBuyWeapon2, and 4
	/// matches nothing.
	/// </summary>
	public const string messageTutorialBuyWeapon0 								= "messageTutorialBuyWeapon0";
	public const string messageTutorialBuyWeapon1								= "messageTutorialBuyWeapon1";
	public const string messageTutorialBuyWeapon2								= "messageTutorialBuyWeapon2";
	public const string messageTutorialBuyWeapon3								= "messageTutorialBuyWeapon3";
	
	/// <summary>
	/// messageTutorialBuyAdrenaline follows the same unpadded 0 to 3 scheme, giving four constants,
	/// the last in the class.
	/// </summary>
	public const string messageTutorialBuyAdrenaline0							= "messageTutorialBuyAdrenaline0";
	public const string messageTutorialBuyAdrenaline1							= "messageTutorialBuyAdrenaline1";
	public const string messageTutorialBuyAdrenaline2							= "messageTutorialBuyAdrenaline2";
	public const string messageTutorialBuyAdrenaline3							= "messageTutorialBuyAdrenaline3";
	
	
}
