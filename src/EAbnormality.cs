// The abnormalities that the checks record, by id (an index into the game's abnormality data).
public enum EAbnormality
{
	None,
	PreTechUnlocked,
	ProtoDataNotCachedByID,
	RecipeNotTurnToShow,
	RecipeNotTurnToShownAgain,
	RecipeNotTurnToShowAtFactory,
	RecipeNotChangedItemCount,
	RecipeUnlockedNotShow,
	RecipeOutputError,
	RecipeInputError,
	RecipeCountError,
	StarMassInvalid,
	StarMassTooBig,
	StarResourceInvalid,
	StarLuminoInvalid,
	GalaxyAreaNeedChange,
	PlanetMinerComponentError,
	UpgradeValueControverse,
	UpgradeValueIncreaseByTwo,
	UpgradeValueNotSave,
	TechMaxLevelCantUpgrade,
	ShowTimeMatterlackAndShowUpgradeTip,
	VeinUtilRatioControverse,
	DysonSpherePlacementError,
	// Followed by one id for each proto type.
	ProtoDataInvalid = 30
}
