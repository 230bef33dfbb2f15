/*
 * Holds game-wide state and constants as static members that any script can read or change without
 * an instance. Static fields keep their values across scene loads. These include the troops chosen
 * for two armies, player data, the aim target, cached settings and flags such as sandbox, boss
 * level or kill shot. Nested enums and string classes give fixed identifiers for scenes, unit
 * types, weapons and tags. Nothing here assigns the troop lists or PLAYER_DATA, so they stay null
 * until other code sets them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameConstants
{
    public const string INAPP_CURRENCY = "USD";

    public static List<TroopInfo> PlayerSelectedTroops;
    public static List<TroopInfo> PlayerSelectedTroopsArmy2;
    public static PlayerGameData PLAYER_DATA;

    public static Vector3 TargetPoint;
    public static bool directlyAimingOnEnemy;
    public static int CachedSoundStatus;
    public static int CachedMusicStatus;
    public static bool CachedHasBeenThroughGameplayTutorial;

    public static bool IsLogsEnabled = false;
    /// <summary>
    /// These are static fields rather than const, so other code can change them at run time.
    /// </summary>
    public static int COINS_PER_VIDEO_AD = 1000;

    public static bool isSandBoxMode = false;

    public static bool IsGoPressed = false;
    public static bool IsFromNextButton = false;

    public static float PLAYER_EXTRA_DAMAGE_VALUE = 2.0f;
    public static float PLAYER_EXTRA_HEALTH_VALUE = 20.0f;
    public static float PLAYER_EXTRA_ACCURACY_VALUE = 1.0f;


    public static bool IsPointerOverGameObject = false;

    public static bool IsBossLevel = false;

    public static String PACKAGE_NAME = "com.norrelia.real.copter.battle3d";
    /// <summary>
    /// Built once from PACKAGE_NAME during static initialization, so later changes to PACKAGE_NAME
    /// do not update it.
    /// </summary>
    public static String APP_URL = "market://details?id=" + PACKAGE_NAME;
    public static int LEVELS_IN_BUILD = 20;

    public enum Android_Scene
    {
        SPLASH,
        MENU,
        LOADING,
        STORE,
        GAMEPLAY,
        LEVELFAILCOMPLETE
    }

    /// <summary>
    /// Starts empty and is filled by other code; indexing a key that is not present throws
    /// KeyNotFoundException.
    /// </summary>
    public static Dictionary<String, String> InApp_PriceList = new Dictionary<string, string>();

    public enum SoldierType
    {
        TYPE1 =  1,
        TYPE2 = 2,
        TYPE3 = 3,
        TYPE4 = 4,
        TYPE5 = 5,
    /// <summary>
    /// Unnumbered members continue from TYPE5, so TYPE6 is 6 and so on up to TYPE10 at 10.
    /// </summary>
    TYPE6,
    TYPE7,
    TYPE8,
    TYPE9,
    TYPE10,
    }

    public enum TroopType
    {
        /// <summary>
        /// Numbering starts at 1, so this enum's default value 0 matches no member.
        /// </summary>
        Soldier = 1,
        Tank = 2,
        BossSoldier = 3,
        BossTank = 4,
        Helicopter = 5
    }
    public enum TankType
    {
        TYPE1 = 1,
        TYPE2 = 2,
        TYPE3 = 3,
        TYPE4 = 4,
        TYPE5 = 5,
    TYPE6,
    TYPE7,
    TYPE8,
    TYPE9,
    TYPE10,
    }

    public static class TAGS
    {
        public const string MAIN_CAMERA = "MainCamera";
        public const string CAMERA_HOLDER = "cameraholder";
        public const string TargetCamera = "TargetCamera";
        /// <summary>
        /// HUD and T_HUD hold the same tag, as do Menus and Menu below, so either name matches.
        /// </summary>
        public const string HUD = "Hud";
        public const string BULLET_FACTORY = "BULLET_FACTORY";
        public const string ENEMY_SPAWNER = "EnemySpawner";
        public const string PLAYER = "Player";
        public const string ENEMY = "Enemy";
        public const string tutorialHandler = "Tutorial";
        public const string TAG_GROUND = "Land";
        public const string TAG_SEA = "sea";
        public const string TAG_CARRIER = "carrier";
        public const string TAG_TOWER = "tower";
        public const string TAG_BGMUSIC = "BGMusic";

        public const string TAG_SOUNDMANAGER = "SoundManager";
        public const string TANK3D_TAG_AIRATTACK = "AirAttack";
        public const string TANK3D_TAG_SAM = "Submarine";
        public const string TANK3D_TAG_COURRIER = "CourrierShip";
        public const string T_ENEMY_DEAD = "dead";
        public const string T_SPAWNMANAGER = "SpawnManager";
        public const string T_STORE = "Store";
        public const string T_HUD = "Hud";
        public const string N_A_EXPLOSION = "A_Explosion";
        public const string N_MINE = "Mine";
        public const string T_ENV_LOCATOR = "EnvPreload";
        public const string T_CANON = "Canon";

        public const string TANK3D_TAG_BUILDING = "Building";

        public const string AimAir = "AimAir";

        public const string CenterOfBattle = "BattleCenter";

        public const string DeathSound = "DieSound";
    }

    public static class SceneName
    {
        public const string Gameplay = "ShipLevel";
        public const string Loading = "LoadingScene";
        public const string ServerHandShake = "ServerLogin";
        public const string Menus = "Menu";
        public const string Menu = "Menu";
    }

    public static bool IsBeginPressed = false;

    public static bool IsKillShot = false;
    public static bool KillShotActive = false;

    public enum WeaponType
    {
        /// <summary>
        /// NONE is 0 and TYPE1 is explicitly 1, so TYPE2 through TYPE8 take 2 to 8.
        /// </summary>
        NONE,
        TYPE1 = 1,
        TYPE2,
        TYPE3,
        TYPE4,
        TYPE5,
        TYPE6,
        TYPE7,
        TYPE8
    }

    public static Android_Scene Current_Scene = Android_Scene.SPLASH;

    /// <summary>
    /// Holds 17 titles at indexes 0 to 16; any higher index throws IndexOutOfRangeException.
    /// </summary>
    public static string[] RankTitles = { "PV0", "PV1", "PV2", "PFC", "SPC1", "CPL", "SGT", "SSG", "SFC", "MSG", "1SG", "SGM", "CSM", "SMA", "SMA1", "SMA2", "SMA3" };
    /// <summary>
    /// Holds 40 capacities, rising by 2 up to 21, which appears twice, then by 1 up to 51.
    /// </summary>
    public static int[] Troopcapacity = { 5, 7, 9,11, 13, 15, 17, 19, 21, 21, 22, 23, 24, 25, 26, 27, 28, 29, 30, 31, 32, 33, 34, 35, 36, 37, 38, 39, 40, 41, 42, 43, 44, 45, 46, 47, 48, 49, 50, 51 };
    public static bool IsShowingPause = false;

    public static bool playWithOneTimeChopperOffer = false;
}
