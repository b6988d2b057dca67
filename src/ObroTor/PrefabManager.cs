/*
 * Loads prefabs, sprites and audio clips through LoadResource.Instance on first use and caches
 * them, so callers can fetch them by property or key without knowing resource paths. Every member
 * is static. Each prefab property checks its backing field, calls one of several path-building
 * loaders on first access, and returns the same cached object after that. Sprite lookups go
 * through dictionaries that are each built once from a resource folder by LoadAll and keyed by
 * sprite name. The frame helpers build keys from a base name plus a numeric suffix to pull
 * animation sequences out of those dictionaries. No setup call is needed, because the first access
 * to any member triggers its load.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Hashtable = ExitGames.Client.Photon.Hashtable;
namespace ObroTor
{
    /// <summary>
    /// Derives from MonoBehaviour but declares no instance members. All state lives in static
    /// fields shared by every caller, so an asset loaded once is returned again later for as long
    /// as its field compares non-null.
    /// </summary>
    public class PrefabManager : MonoBehaviour
    {
        #region Prefab Design

        /// <summary>
        /// Backing cache for LobbyPanel; it stays null until the getter first runs.
        /// </summary>
        private static GameObject _LobbyPanel;
        public static GameObject LobbyPanel
        {
            get
            {
                // Unity's overloaded == treats a destroyed object as null, so if the cached panel
                // is destroyed elsewhere, the next access loads it again instead of returning a
                // dead reference.
                if (_LobbyPanel == null)
                {
                    // The name is passed without a folder prefix, so LoadResource resolves it as
                    // given, unlike the fish and popup loaders, which prepend a path.
                    _LobbyPanel = LoadPanel("LobbyPanel");
                }
                return _LobbyPanel;
            }
        }
        private static GameObject _LoginPanel;
        /// <summary>
        /// Same lazy pattern as LobbyPanel: the first access loads and caches, and later accesses
        /// return the cached object.
        /// </summary>
        public static GameObject LoginPanel
        {
            get
            {
                if (_LoginPanel == null)
                {
                    _LoginPanel = LoadPanel("LoginPanel");
                }
                return _LoginPanel;
            }
        }
        private static GameObject _InGamePanel;
        public static GameObject InGamePanel
        {
            get
            {
                if (_InGamePanel == null)
                {
                    _InGamePanel = LoadPanel("InGamePanel");
                }
                return _InGamePanel;
            }
        }
        private static GameObject _PopupPanel;
        /// <summary>
        /// Loaded by bare name through LoadPanel; it is separate from the popup prefabs that
        /// LoadPrefabPopup loads under Prefabs/OutGame/Popup.
        /// </summary>
        public static GameObject PopupPanel
        {
            get
            {
                if (_PopupPanel == null)
                {
                    _PopupPanel = LoadPanel("PopupPanel");
                }
                return _PopupPanel;
            }
        }
        /// <summary>
        /// Shared by the four panel properties. If Load returns null, reading obj.name throws
        /// NullReferenceException and the caller's backing field stays null, so the next property
        /// access tries again.
        /// </summary>
        private static GameObject LoadPanel(string name)
        {
            GameObject obj = LoadResource.Instance.Load<GameObject>(name);
            // String.Replace removes every occurrence of "(Clone)", the suffix Unity appends to
            // instantiated copies; for example, "LobbyPanel(Clone)" becomes "LobbyPanel", and a
            // name without the suffix is unchanged. The rename applies to the returned object,
            // which is also the object that gets cached.
            obj.name = obj.name.Replace("(Clone)", string.Empty);
            return obj;
        }

        #endregion

        #region Background Sprite
        /// <summary>
        /// Built once, on first use, from the assets under Sprites/InGame/Background/BG and keyed
        /// by sprite name.
        /// </summary>
        private static Dictionary<string, Sprite> _BackgroundInGameSprite;
        /// <summary>
        /// Parameterless overload that builds or returns the background map; the public int
        /// overload below is the entry point that reads from it.
        /// </summary>
        private static Dictionary<string, Sprite> BackgroundInGameSprite()
        {
            if (_BackgroundInGameSprite == null)
            {
                _BackgroundInGameSprite = new Dictionary<string, Sprite>();
                UnityEngine.Object[] objs = LoadResource.Instance.LoadAll("Sprites/InGame/Background/BG");
                foreach (var a in objs)
                {
                    // The cast throws InvalidCastException for an asset that is not a Sprite, and
                    // Add throws ArgumentException for a name already present. The empty catch
                    // swallows both, so non-sprites are skipped and the first sprite with a given
                    // name wins.
                    try
                    {
                        var sprite = (Sprite)a;

                        _BackgroundInGameSprite.Add(sprite.name, sprite);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            return _BackgroundInGameSprite;
        }
        public static Sprite BackgroundInGameSprite(int canon)
        {
            // Key example: canon 3 gives "bg_canon_ingame3". A negative value keeps its minus
            // sign, so -1 gives "bg_canon_ingame-1".
            string imageName = "bg_canon_ingame" + canon.ToString();
            // The indexer throws KeyNotFoundException when no sprite in the folder has that exact
            // name.
            return BackgroundInGameSprite()[imageName];
        }
        #endregion

        #region Background Prefab

        /// <summary>
        /// Backing cache for OutGameBackground.
        /// </summary>
        private static GameObject _OutGameBackground;
        public static GameObject OutGameBackground
        {
            get
            {
                // Logged on every access, before the cache check. The second message below is
                // written only when a load actually happens, so the log separates cached reads
                // from loads.
                AppUtils.DebugLog("OutGameBackground_");
                if (_OutGameBackground == null)
                {
                    AppUtils.DebugLog("_OutGameBackground_");
                    // Loaded by the bare name "LB", with no folder prefix.
                    _OutGameBackground = LoadBackgroundOutGamePrefab("LB");
                }
                return _OutGameBackground;
            }
        }

        /// <summary>
        /// Same steps as LoadPanel: load by name, then strip "(Clone)" from the loaded object's
        /// name.
        /// </summary>
        private static GameObject LoadBackgroundOutGamePrefab(string name)
        {
            GameObject obj = LoadResource.Instance.Load<GameObject>(name);
            obj.name = obj.name.Replace("(Clone)", string.Empty);
            return obj;
        }

        #endregion

        #region Fish Prefab

        private static GameObject _ApprehendActorPrefab;
        /// <summary>
        /// Loaded from Prefabs/InGame/Fish/ApprehendActor on first access and cached afterward.
        /// </summary>
        public static GameObject ApprehendActorPrefab
        {
            get
            {
                if (_ApprehendActorPrefab == null)
                {
                    _ApprehendActorPrefab = LoadFishPrefab("ApprehendActor");
                }
                return _ApprehendActorPrefab;
            }
        }
        private static GameObject _ActorInfoPrefab;
        public static GameObject ActorInfoPrefab
        {
            get
            {
                if (_ActorInfoPrefab == null)
                {
                    _ActorInfoPrefab = LoadFishPrefab("ActorInfo");
                }
                return _ActorInfoPrefab;
            }
        }
        private static GameObject _GunPrefab;
        /// <summary>
        /// The returned prefab is one shared object, so any change a caller makes to it is seen by
        /// every later caller of GunPrefab.
        /// </summary>
        public static GameObject GunPrefab
        {
            get
            {
                if (_GunPrefab == null)
                {
                    _GunPrefab = LoadFishPrefab("Gun");
                }
                return _GunPrefab;
            }
        }
        /// <summary>
        /// Builds the path under Prefabs/InGame/Fish/; for example, "Gun" becomes
        /// "Prefabs/InGame/Fish/Gun". The actor, actor-info, gun and bullet properties use it,
        /// while the skins use LoadFishSkinPrefab one folder deeper.
        /// </summary>
        private static GameObject LoadFishPrefab(string name)
        {
            string path = "Prefabs/InGame/Fish/" + name;
            GameObject obj = LoadResource.Instance.Load<GameObject>(path);
            obj.name = obj.name.Replace("(Clone)", string.Empty);
            return obj;
        }
        /// <summary>
        /// Declared after LoadFishPrefab but loaded through it, like the other non-skin fish
        /// prefabs, from "Prefabs/InGame/Fish/Bullet".
        /// </summary>
        private static GameObject _BulletObject;
        public static GameObject BulletObject
        {
            get
            {
                if (_BulletObject == null)
                {
                    _BulletObject = LoadFishPrefab("Bullet");
                }
                return _BulletObject;
            }
        }
        /// <summary>
        /// The number in FishPrefab0 to FishPrefab19 is only part of the property name. Each
        /// property maps to one fixed skin prefab, here "Bevis_skin", and nothing in this class
        /// selects them by index.
        /// </summary>
        private static GameObject _FishPrefab0;
        public static GameObject FishPrefab0
        {
            get
            {
                if (_FishPrefab0 == null)
                {
                    _FishPrefab0 = LoadFishSkinPrefab("Bevis_skin");
                }
                return _FishPrefab0;
            }
        }

        private static GameObject _FishPrefab1;
        /// <summary>
        /// Same pattern as FishPrefab0; the skin name string must match the resource name exactly,
        /// including case and underscores.
        /// </summary>
        public static GameObject FishPrefab1
        {
            get
            {
                if (_FishPrefab1 == null)
                {
                    _FishPrefab1 = LoadFishSkinPrefab("BomNo_skin");
                }
                return _FishPrefab1;
            }
        }
        private static GameObject _FishPrefab2;
        public static GameObject FishPrefab2
        {
            get
            {
                if (_FishPrefab2 == null)
                {
                    _FishPrefab2 = LoadFishSkinPrefab("Brahma_skin");
                }
                return _FishPrefab2;
            }
        }
        private static GameObject _FishPrefab3;
        public static GameObject FishPrefab3
        {
            get
            {
                if (_FishPrefab3 == null)
                {
                    _FishPrefab3 = LoadFishSkinPrefab("Butterfly_skin");
                }
                return _FishPrefab3;
            }
        }
        private static GameObject _FishPrefab4;
        public static GameObject FishPrefab4
        {
            get
            {
                if (_FishPrefab4 == null)
                {
                    _FishPrefab4 = LoadFishSkinPrefab("Chicken_skin");
                }
                return _FishPrefab4;
            }
        }
        private static GameObject _FishPrefab5;
        public static GameObject FishPrefab5
        {
            get
            {
                if (_FishPrefab5 == null)
                {
                    _FishPrefab5 = LoadFishSkinPrefab("Crab_skin");
                }
                return _FishPrefab5;
            }
        }
        private static GameObject _FishPrefab6;
        public static GameObject FishPrefab6
        {
            get
            {
                if (_FishPrefab6 == null)
                {
                    _FishPrefab6 = LoadFishSkinPrefab("Donkey_skin");
                }
                return _FishPrefab6;
            }
        }
        private static GameObject _FishPrefab7;
        public static GameObject FishPrefab7
        {
            get
            {
                if (_FishPrefab7 == null)
                {
                    _FishPrefab7 = LoadFishSkinPrefab("Dragon_skin");
                }
                return _FishPrefab7;
            }
        }
        private static GameObject _FishPrefab8;
        public static GameObject FishPrefab8
        {
            get
            {
                if (_FishPrefab8 == null)
                {
                    _FishPrefab8 = LoadFishSkinPrefab("EpEp_skin");
                }
                return _FishPrefab8;
            }
        }
        private static GameObject _FishPrefab9;
        public static GameObject FishPrefab9
        {
            get
            {
                if (_FishPrefab9 == null)
                {
                    _FishPrefab9 = LoadFishSkinPrefab("Flightfish_skin");
                }
                return _FishPrefab9;
            }
        }
        private static GameObject _FishPrefab10;
        public static GameObject FishPrefab10
        {
            get
            {
                if (_FishPrefab10 == null)
                {
                    _FishPrefab10 = LoadFishSkinPrefab("Girl_skin");
                }
                return _FishPrefab10;
            }
        }

        private static GameObject _FishPrefab11;
        public static GameObject FishPrefab11
        {
            get
            {
                if (_FishPrefab11 == null)
                {
                    _FishPrefab11 = LoadFishSkinPrefab("Golden_dragon_skin");
                }
                return _FishPrefab11;
            }
        }
        private static GameObject _FishPrefab12;
        public static GameObject FishPrefab12
        {
            get
            {
                if (_FishPrefab12 == null)
                {
                    _FishPrefab12 = LoadFishSkinPrefab("Gorila_skin");
                }
                return _FishPrefab12;
            }
        }
        private static GameObject _FishPrefab13;
        public static GameObject FishPrefab13
        {
            get
            {
                if (_FishPrefab13 == null)
                {
                    _FishPrefab13 = LoadFishSkinPrefab("Grub_skin");
                }
                return _FishPrefab13;
            }
        }
        private static GameObject _FishPrefab14;
        public static GameObject FishPrefab14
        {
            get
            {
                if (_FishPrefab14 == null)
                {
                    _FishPrefab14 = LoadFishSkinPrefab("Holy_frog_skin");
                }
                return _FishPrefab14;
            }
        }
        private static GameObject _FishPrefab15;
        public static GameObject FishPrefab15
        {
            get
            {
                if (_FishPrefab15 == null)
                {
                    _FishPrefab15 = LoadFishSkinPrefab("Jelly_fish_skin");
                }
                return _FishPrefab15;
            }
        }
        private static GameObject _FishPrefab16;
        public static GameObject FishPrefab16
        {
            get
            {
                if (_FishPrefab16 == null)
                {
                    _FishPrefab16 = LoadFishSkinPrefab("Old_man_skin");
                }
                return _FishPrefab16;
            }
        }
        private static GameObject _FishPrefab17;
        public static GameObject FishPrefab17
        {
            get
            {
                if (_FishPrefab17 == null)
                {
                    _FishPrefab17 = LoadFishSkinPrefab("Panther_skin");
                }
                return _FishPrefab17;
            }
        }
        private static GameObject _FishPrefab18;
        public static GameObject FishPrefab18
        {
            get
            {
                if (_FishPrefab18 == null)
                {
                    _FishPrefab18 = LoadFishSkinPrefab("Pteordon_skin");
                }
                return _FishPrefab18;
            }
        }
        private static GameObject _FishPrefab19;
        public static GameObject FishPrefab19
        {
            get
            {
                if (_FishPrefab19 == null)
                {
                    _FishPrefab19 = LoadFishSkinPrefab("Rabit_skin");
                }
                return _FishPrefab19;
            }
        }
        /// <summary>
        /// Same pattern as LoadFishPrefab but under Prefabs/InGame/Fish/Skin/; for example,
        /// "Crab_skin" becomes "Prefabs/InGame/Fish/Skin/Crab_skin".
        /// </summary>
        private static GameObject LoadFishSkinPrefab(string name)
        {
            string path = "Prefabs/InGame/Fish/Skin/" + name;
            GameObject obj = LoadResource.Instance.Load<GameObject>(path);
            obj.name = obj.name.Replace("(Clone)", string.Empty);
            return obj;
        }
        #endregion
        #region Popup
        /// <summary>
        /// Looks the name up in the map built from Sprites/OutGame/Layout and throws
        /// KeyNotFoundException for an unknown name.
        /// </summary>
        public static Sprite LoadPopupSprite(string name)
        {
            return LoadPopupSprite()[name];
        }
        /// <summary>
        /// Same kind of lookup, but against the separate map built from Sprites/Popup, so one name
        /// can resolve to different sprites in the two methods.
        /// </summary>
        public static Sprite LoadPopup2Sprite(string name)
        {
            return LoadPopup2Sprite()[name];
        }


        #endregion
        #region Gun Skin
        /// <summary>
        /// Reads from GunSpriteDictionary, which is built from Sprites/InGame/B.
        /// </summary>
        public static Sprite GunSprite(string name)
        {
            return GunSpriteDictionary()[name];
        }
        /// <summary>
        /// Returns a four-frame sequence keyed name_1 to name_4; for example, "Gun3" reads "Gun3_1"
        /// through "Gun3_4". The frames come from the fish-piece map rather than the gun map, and a
        /// missing frame throws before any array is returned.
        /// </summary>
        public static Sprite[] EffectGunSprite(string name)
        {
            // The array length fixes the frame count at four, and the loop turns indices 0 to 3
            // into suffixes 1 to 4.
            Sprite[] sprites = new Sprite[4];
            for (int i = 0; i < sprites.Length; i++)
            {
                sprites[i] = SpriteInGameFIshPieceDictionary()[name + "_" + (i + 1).ToString()];
            }
            return sprites;
        }
        #endregion
        #region Effect Snare FX
        /// <summary>
        /// Backing cache for SnarePrefab; like every prefab in this region, it is loaded through
        /// LoadFishItem.
        /// </summary>
        private static GameObject _SnarePrefab;
        public static GameObject SnarePrefab
        {
            get
            {
                if (_SnarePrefab == null)
                {
                    _SnarePrefab = LoadFishItem("SnarePrefab");
                }
                return _SnarePrefab;
            }
        }
        private static GameObject _CoinPrefab;
        /// <summary>
        /// Loaded from Prefabs/InGame/B/CoinPrefab on first access.
        /// </summary>
        public static GameObject CoinPrefab
        {
            get
            {
                if (_CoinPrefab == null)
                {
                    _CoinPrefab = LoadFishItem("CoinPrefab");
                }
                return _CoinPrefab;
            }
        }
        private static GameObject _StartJackpotPrefab;
        public static GameObject StartJackpotPrefab
        {
            get
            {
                if (_StartJackpotPrefab == null)
                {
                    _StartJackpotPrefab = LoadFishItem("StartJackpotPrefab");
                }
                return _StartJackpotPrefab;
            }
        }
        private static GameObject _KillJackpotPrefab;
        public static GameObject KillJackpotPrefab
        {
            get
            {
                if (_KillJackpotPrefab == null)
                {
                    _KillJackpotPrefab = LoadFishItem("KillJackpotPrefab");
                }
                return _KillJackpotPrefab;
            }
        }
        private static GameObject _LightingBallPrefab;
        public static GameObject LightingBallPrefab
        {
            get
            {
                if (_LightingBallPrefab == null)
                {
                    _LightingBallPrefab = LoadFishItem("LightingBallPrefab");
                }
                return _LightingBallPrefab;
            }
        }
        private static GameObject _LightingLinePrefab;
        public static GameObject LightingLinePrefab
        {
            get
            {
                if (_LightingLinePrefab == null)
                {
                    _LightingLinePrefab = LoadFishItem("LightingLinePrefab");
                }
                return _LightingLinePrefab;
            }
        }
        private static GameObject _ItemLockFishPrefab;
        public static GameObject ItemLockFishPrefab
        {
            get
            {
                if (_ItemLockFishPrefab == null)
                {
                    _ItemLockFishPrefab = LoadFishItem("ItemLockFishPrefab");
                }
                return _ItemLockFishPrefab;
            }
        }
        private static GameObject _BoomNormalEffectPrefab;
        public static GameObject BoomNormalEffectPrefab
        {
            get
            {
                if (_BoomNormalEffectPrefab == null)
                {
                    _BoomNormalEffectPrefab = LoadFishItem("BoomNormalEffectPrefab");
                }
                return _BoomNormalEffectPrefab;
            }
        }
        private static GameObject _BoomEffect15Prefab;
        public static GameObject BoomEffect15Prefab
        {
            get
            {
                if (_BoomEffect15Prefab == null)
                {
                    _BoomEffect15Prefab = LoadFishItem("BoomEffect15Prefab");
                }
                return _BoomEffect15Prefab;
            }
        }
        private static GameObject _BoomEffect17Prefab;
        public static GameObject BoomEffect17Prefab
        {
            get
            {
                if (_BoomEffect17Prefab == null)
                {
                    _BoomEffect17Prefab = LoadFishItem("BoomEffect17Prefab");
                }
                return _BoomEffect17Prefab;
            }
        }
        private static GameObject _ItemLuckyEnergyPrefab;
        public static GameObject ItemLuckyEnergyPrefab
        {
            get
            {
                if (_ItemLuckyEnergyPrefab == null)
                {
                    _ItemLuckyEnergyPrefab = LoadFishItem("ItemLuckyEnergyPrefab");
                }
                return _ItemLuckyEnergyPrefab;
            }
        }
        private static GameObject _ScorePrefab;
        /// <summary>
        /// Loaded from Prefabs/InGame/B/ScorePrefab; once loaded, it is the same cached object for
        /// every caller.
        /// </summary>
        public static GameObject ScorePrefab
        {
            get
            {
                if (_ScorePrefab == null)
                {
                    _ScorePrefab = LoadFishItem("ScorePrefab");
                }
                return _ScorePrefab;
            }
        }

        /// <summary>
        /// Loads from Prefabs/InGame/B/; for example, "CoinPrefab" becomes
        /// "Prefabs/InGame/B/CoinPrefab". Each property in the Effect Snare FX region goes through
        /// here.
        /// </summary>
        private static GameObject LoadFishItem(string name)
        {
            string path = "Prefabs/InGame/B/" + name;
            GameObject obj = LoadResource.Instance.Load<GameObject>(path);
            obj.name = obj.name.Replace("(Clone)", string.Empty);
            return obj;
        }
        #endregion

        #region Effect  Sprite
        /// <summary>
        /// Builds 13 frames keyed "WinMoney0" plus the index 0 to 12, so the keys run "WinMoney00"
        /// to "WinMoney09" and then "WinMoney010", "WinMoney011" and "WinMoney012". The zero is a
        /// fixed prefix, not padding.
        /// </summary>
        public static Sprite[] CoinSprite()
        {
            Sprite[] sprites = new Sprite[13];
            for (int i = 0; i < sprites.Length; i++)
            {
                // CoinSpriteDictionary() is called on each pass, but after its first call it only
                // returns the cached map.
                sprites[i] = CoinSpriteDictionary()["WinMoney0" + i.ToString()];
            }
            return sprites;
        }
        /// <summary>
        /// Also 13 frames from the coin map, but keyed "WinMoney1" to "WinMoney13" with no leading
        /// zero, so it reads none of the keys CoinSprite uses.
        /// </summary>
        public static Sprite[] SilverSprite()
        {
            Sprite[] sprites = new Sprite[13];
            for (int i = 0; i < sprites.Length; i++)
            {
                sprites[i] = CoinSpriteDictionary()["WinMoney" + (i + 1).ToString()];
            }
            return sprites;
        }
        /// <summary>
        /// Same key scheme as EffectGunSprite: four frames, name_1 to name_4, from the fish-piece
        /// map.
        /// </summary>
        public static Sprite[] EffectSnareSprite(string name)
        {
            Sprite[] sprites = new Sprite[4];
            for (int i = 0; i < sprites.Length; i++)
            {
                sprites[i] = SpriteInGameFIshPieceDictionary()[name + "_" + (i + 1).ToString()];
            }
            return sprites;
        }
        /// <summary>
        /// Single sprite keyed name plus "_Net"; for example, "Snare" gives "Snare_Net".
        /// </summary>
        public static Sprite EffectSnareNetSprite(string name)
        {
            return SpriteInGameFIshPieceDictionary()[name + "_" + "Net"];
        }
        #endregion



        #region Sprite

        /// <summary>
        /// Five maps in this class (item, coin, fish piece, effect fish and gun) are filled from
        /// the same Sprites/InGame/B folder. Each one calls LoadAll on its own first use and keeps
        /// its own dictionary, so they are separate maps over the same sprites.
        /// </summary>
        private static Dictionary<string, Sprite> _ItemInGameSprite;
        private static Dictionary<string, Sprite> ItemInGameSpriteDictionary()
        {
            if (_ItemInGameSprite == null)
            {
                _ItemInGameSprite = new Dictionary<string, Sprite>();
                UnityEngine.Object[] objs = LoadResource.Instance.LoadAll("Sprites/InGame/B");
                foreach (var a in objs)
                {
                    // As in the background map, the empty catch skips assets that are not sprites
                    // and repeated names.
                    try
                    {
                        var sprite = (Sprite)a;

                        _ItemInGameSprite.Add(sprite.name, sprite);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            return _ItemInGameSprite;
        }
        /// <summary>
        /// Public entry point for item sprites; it throws KeyNotFoundException on an unknown name.
        /// </summary>
        public static Sprite ItemInGameSprite(string name)
        {
            return ItemInGameSpriteDictionary()[name];
        }
        #endregion Sprite
        #region CoinSprite
        /// <summary>
        /// Read by CoinSprite and SilverSprite.
        /// </summary>
        private static Dictionary<string, Sprite> _CoinSpriteDictionary;
        private static Dictionary<string, Sprite> CoinSpriteDictionary()
        {
            if (_CoinSpriteDictionary == null)
            {
                _CoinSpriteDictionary = new Dictionary<string, Sprite>();
                UnityEngine.Object[] objs = LoadResource.Instance.LoadAll("Sprites/InGame/B");
                foreach (var a in objs)
                {
                    try
                    {
                        var sprite = (Sprite)a;

                        _CoinSpriteDictionary.Add(sprite.name, sprite);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            return _CoinSpriteDictionary;
        }
        #endregion
        #region FishEffectPiece
        /// <summary>
        /// Read by EffectGunSprite, EffectSnareSprite and EffectSnareNetSprite.
        /// </summary>
        private static Dictionary<string, Sprite> _SpriteInGameFIshPieceDictionary;
        private static Dictionary<string, Sprite> SpriteInGameFIshPieceDictionary()
        {
            if (_SpriteInGameFIshPieceDictionary == null)
            {
                _SpriteInGameFIshPieceDictionary = new Dictionary<string, Sprite>();
                UnityEngine.Object[] objs = LoadResource.Instance.LoadAll("Sprites/InGame/B");
                foreach (var a in objs)
                {
                    try
                    {
                        var sprite = (Sprite)a;

                        _SpriteInGameFIshPieceDictionary.Add(sprite.name, sprite);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            return _SpriteInGameFIshPieceDictionary;
        }

        #endregion
        #region EffectFIshSprite
        /// <summary>
        /// Built with the same per-asset try/catch as the other maps over Sprites/InGame/B.
        /// </summary>
        private static Dictionary<string, Sprite> _EffectFishSprite;
        private static Dictionary<string, Sprite> EffectFishSpriteDictionary()
        {
            if (_EffectFishSprite == null)
            {
                _EffectFishSprite = new Dictionary<string, Sprite>();
                UnityEngine.Object[] objs = LoadResource.Instance.LoadAll("Sprites/InGame/B");
                foreach (var a in objs)
                {
                    try
                    {
                        var sprite = (Sprite)a;

                        _EffectFishSprite.Add(sprite.name, sprite);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            return _EffectFishSprite;
        }
        #endregion
        #region InGameSprite
        /// <summary>
        /// Backs GunSprite(string).
        /// </summary>
        private static Dictionary<string, Sprite> _GunSpriteDictionary;
        private static Dictionary<string, Sprite> GunSpriteDictionary()
        {
            if (_GunSpriteDictionary == null)
            {
                _GunSpriteDictionary = new Dictionary<string, Sprite>();
                UnityEngine.Object[] objs = LoadResource.Instance.LoadAll("Sprites/InGame/B");
                foreach (var a in objs)
                {
                    try
                    {
                        var sprite = (Sprite)a;

                        _GunSpriteDictionary.Add(sprite.name, sprite);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            return _GunSpriteDictionary;
        }

        #endregion
        #region Popup
        /// <summary>
        /// Backs the public LoadPopupSprite(string). Its folder, Sprites/OutGame/Layout, differs
        /// from the Sprites/Popup folder behind LoadPopup2Sprite.
        /// </summary>
        private static Dictionary<string, Sprite> _LoadPopupSprite;
        /// <summary>
        /// The parameterless overload builds the map, and the string overload in the Popup region
        /// above indexes into it.
        /// </summary>
        private static Dictionary<string, Sprite> LoadPopupSprite()
        {
            if (_LoadPopupSprite == null)
            {
                _LoadPopupSprite = new Dictionary<string, Sprite>();
                UnityEngine.Object[] objs = LoadResource.Instance.LoadAll("Sprites/OutGame/Layout");
                foreach (var a in objs)
                {
                    try
                    {
                        var sprite = (Sprite)a;

                        _LoadPopupSprite.Add(sprite.name, sprite);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            return _LoadPopupSprite;
        }

        private static Dictionary<string, Sprite> _LoadPopup2Sprite;
        /// <summary>
        /// Builds its map from Sprites/Popup on first call and returns the cached map on later
        /// calls.
        /// </summary>
        private static Dictionary<string, Sprite> LoadPopup2Sprite()
        {
            if (_LoadPopup2Sprite == null)
            {
                _LoadPopup2Sprite = new Dictionary<string, Sprite>();
                UnityEngine.Object[] objs = LoadResource.Instance.LoadAll("Sprites/Popup");
                foreach (var a in objs)
                {
                    try
                    {
                        var sprite = (Sprite)a;

                        _LoadPopup2Sprite.Add(sprite.name, sprite);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            return _LoadPopup2Sprite;
        }

        #endregion
        #region EffectSprite
        /// <summary>
        /// Map over Sprites/Card, read by both jackpot methods below.
        /// </summary>
        private static Dictionary<string, Sprite> _CardSpriteDictionary;
        private static Dictionary<string, Sprite> CardSpriteDictionary()
        {
            if (_CardSpriteDictionary == null)
            {
                _CardSpriteDictionary = new Dictionary<string, Sprite>();
                UnityEngine.Object[] objs = LoadResource.Instance.LoadAll("Sprites/Card");
                foreach (var a in objs)
                {
                    try
                    {
                        var sprite = (Sprite)a;

                        _CardSpriteDictionary.Add(sprite.name, sprite);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            return _CardSpriteDictionary;
        }
        /// <summary>
        /// Builds 16 frames keyed name plus 1 to 16 with no separator; with the default "Vie", the
        /// keys are "Vie1" to "Vie16". The number is appended by string concatenation, so there is
        /// no zero padding.
        /// </summary>
        public static Sprite[] EffectJackpotVieSprite(string name = "Vie")
        {
            Sprite[] sprites = new Sprite[16];
            for (int i = 0; i < sprites.Length; i++)
            {
                sprites[i] = CardSpriteDictionary()[name + (i + 1)];
            }
            return sprites;
        }
        /// <summary>
        /// Returns the card sprite whose name is exactly the given name, for example "Vie", as
        /// opposed to the numbered frames "Vie1" onward.
        /// </summary>
        public static Sprite JackpotPlayerSprite(string name = "Vie")
        {
            Sprite sprite = new Sprite();
            sprite = CardSpriteDictionary()[name];
            return sprite;
        }

        #endregion
        #region Prefabs Popup

        /// <summary>
        /// Loads from Prefabs/OutGame/Popup/; for example, "ShopPopup" becomes
        /// "Prefabs/OutGame/Popup/ShopPopup". Every popup prefab property below uses it.
        /// </summary>
        private static GameObject LoadPrefabPopup(string name)
        {
            string path = "Prefabs/OutGame/Popup/" + name;
            GameObject obj = LoadResource.Instance.Load<GameObject>(path);
            obj.name = obj.name.Replace("(Clone)", string.Empty);
            return obj;
        }
        #region NewPopup
        private static GameObject _LoadingPopupPrefab;
        /// <summary>
        /// First access loads LoadingPopup and caches it; later accesses return the same object.
        /// </summary>
        public static GameObject LoadingPopupPrefab
        {
            get
            {
                if (_LoadingPopupPrefab == null)
                {
                    _LoadingPopupPrefab = LoadPrefabPopup("LoadingPopup");
                }
                return _LoadingPopupPrefab;
            }
        }
        private static GameObject _CommandPopupPrefab;
        /// <summary>
        /// The cached prefab is shared, so changes a caller makes to it directly are seen by every
        /// later caller of CommandPopupPrefab.
        /// </summary>
        public static GameObject CommandPopupPrefab
        {
            get
            {
                if (_CommandPopupPrefab == null)
                {
                    _CommandPopupPrefab = LoadPrefabPopup("CommandPopup");
                }
                return _CommandPopupPrefab;
            }
        }
        private static GameObject _ConfirmPopupPrefab;
        public static GameObject ConfirmPopupPrefab
        {
            get
            {
                if (_ConfirmPopupPrefab == null)
                {
                    _ConfirmPopupPrefab = LoadPrefabPopup("ConfirmPopup");
                }
                return _ConfirmPopupPrefab;
            }
        }
        private static GameObject _CountDownPopupPrefab;
        /// <summary>
        /// Same lazy pattern; the resource must be named "CountDownPopup" under
        /// Prefabs/OutGame/Popup.
        /// </summary>
        public static GameObject CountDownPopupPrefab
        {
            get
            {
                if (_CountDownPopupPrefab == null)
                {
                    _CountDownPopupPrefab = LoadPrefabPopup("CountDownPopup");
                }
                return _CountDownPopupPrefab;
            }
        }
        private static GameObject _ShopPopupPrefab;
        public static GameObject ShopPopupPrefab
        {
            get
            {
                if (_ShopPopupPrefab == null)
                {

                    _ShopPopupPrefab = LoadPrefabPopup("ShopPopup");
                }
                return _ShopPopupPrefab;
            }
        }
        private static GameObject _ProfilePopupPrefab;
        public static GameObject ProfilePopupPrefab
        {
            get
            {
                if (_ProfilePopupPrefab == null)
                {

                    _ProfilePopupPrefab = LoadPrefabPopup("ProfilePopup");
                }
                return _ProfilePopupPrefab;
            }
        }
        private static GameObject _HelpPopupPrefab;
        public static GameObject HelpPopupPrefab
        {
            get
            {
                if (_HelpPopupPrefab == null)
                {
                    _HelpPopupPrefab = LoadPrefabPopup("HelpPopup");
                }
                return _HelpPopupPrefab;
            }
        }
        private static GameObject _DoubleRewardPopupPrefab;
        public static GameObject DoubleRewardPopupPrefab
        {
            get
            {
                if (_DoubleRewardPopupPrefab == null)
                {
                    _DoubleRewardPopupPrefab = LoadPrefabPopup("DoubleRewardPopup");
                }
                return _DoubleRewardPopupPrefab;
            }
        }
        private static GameObject _HistoryPopupPrefab;
        public static GameObject HistoryPopupPrefab
        {
            get
            {
                if (_HistoryPopupPrefab == null)
                {
                    _HistoryPopupPrefab = LoadPrefabPopup("HistoryPopup");
                }
                return _HistoryPopupPrefab;
            }
        }
        private static GameObject _RankPopupPrefab;
        public static GameObject RankPopupPrefab
        {
            get
            {
                if (_RankPopupPrefab == null)
                {
                    _RankPopupPrefab = LoadPrefabPopup("RankPopup");
                }
                return _RankPopupPrefab;
            }
        }
        private static GameObject _SettingPopupPrefab;
        public static GameObject SettingPopupPrefab
        {
            get
            {
                if (_SettingPopupPrefab == null)
                {
                    _SettingPopupPrefab = LoadPrefabPopup("SettingPopup");
                }
                return _SettingPopupPrefab;
            }
        }
        private static GameObject _CaptchaPopupPrefab;
        /// <summary>
        /// Last of the popup properties; like the others, it loads once and returns the cached
        /// object until Unity reports it destroyed.
        /// </summary>
        public static GameObject CaptchaPopupPrefab
        {
            get
            {
                if (_CaptchaPopupPrefab == null)
                {
                    _CaptchaPopupPrefab = LoadPrefabPopup("CaptchaPopup");
                }
                return _CaptchaPopupPrefab;
            }
        }
        #endregion
        #endregion
        #region Audio
        /// <summary>
        /// Audio clips keyed by clip name, built from everything LoadAllAssetsAtPath returns for
        /// "Sound".
        /// </summary>
        private static Dictionary<string, AudioClip> _AudioClips;
        private static Dictionary<string, AudioClip> Sound()
        {
            if (_AudioClips == null)
            {
                _AudioClips = new Dictionary<string, AudioClip>();
                // Unlike LoadAll in the sprite maps, this call already returns AudioClip[], so no
                // cast or per-item try/catch is needed.
                AudioClip[] objs = LoadResource.Instance.LoadAllAssetsAtPath("Sound");
                foreach (var a in objs)
                {
                    // Clip names must be unique: a duplicate makes Add throw ArgumentException,
                    // which reaches the caller of LoadSound.
                    _AudioClips.Add(a.name, a);
                }
            }
            return _AudioClips;
        }
        /// <summary>
        /// Returns the cached clip for the name and throws KeyNotFoundException when no loaded clip
        /// has that name.
        /// </summary>
        public static AudioClip LoadSound(string name)
        {
            return Sound()[name];
        }
        #endregion
    }
}
