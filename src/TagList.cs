/*
 * Holds GameObject tag names as string constants, so tag lookups share a single spelling that must
 * match a tag defined in the project. CAMERA_HERO_OTHER is the same string that SoundManager looks
 * up in InitializeLocalSpeedrace.
 */
using UnityEngine;

public class TagList {

	public const string HERO = "Hero";
    public const string HERO_OTHER = "HeroOther";
    public const string CAMERA_HERO_OTHER = "CameraHeroOther";
	public const string CAMERA_BACKGROUND = "CameraBackground";
	public const string CAMERA_BACKGROUND_OTHER = "CameraBackgroundOther";
	public const string CAMERA_INTERFACE = "CameraInterface";
	public const string STAGE_DECORATION = "StageDecoration";
	public const string WORLD_SHATTER_CONTROLLER = "WorldShatterController";
	public const string GLOBAL_LIGHT = "GlobalLight";
	public const string METAL_BLOCK = "MetalBlock";
	public const string WOOD_BLOCK = "WoodBlock";
	public const string GARLIC_BLOCK = "GarlicBlock";
	public const string ALMIGHTREE = "Almightree";
	public const string ALMIGHTREE_SEEDLING = "AlmightreeSeedling";
	public const string SUNROSE = "Sunrose";
	public const string COCONACANNON = "Coconacannon";
	public const string VAMPIRETHORN = "Vampirethorn";
}
