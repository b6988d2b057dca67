/*
 * Routes merchant-specific client behaviour through one singleton. Each virtual method checks
 * CONFIG.Merchant and picks a language setup, a web call, the login payload, an avatar id, a VIP
 * label, shop icons and texts, a name format, visibility flags, a fast-chat line or jackpot
 * sprites. TORDARIX has its own branch in most methods. FENSAREN, TIP and ZON mostly differ only
 * in which sprite or localization key they load. Since every method is virtual, a subclass can
 * override one decision and leave the others alone. In the icon, text and visibility methods, a
 * merchant that matches no branch gets null, an empty string or false.
 */
using UnityEngine;
using System.Collections.Generic;
using Lean;

namespace ObroTor
{
	public class GateGameTranslate : Singleton<GateGameTranslate>
	{
		// doi ngon ngu
		public virtual void SetLanguage(ELanguage language) 
		{
			// Other merchants leave the language untouched; only TORDARIX forwards it to
			// MyLocalization.
			if(CONFIG.Merchant == MERCHANT.TORDARIX)
			{
				MyLocalization.SetupLanguage(language);
			}
		}
		
		public virtual void SetUpLeanLocalization()
		{
			
		}
		
		/// <summary>
		/// Application.ExternalCall invokes a function by name on the hosting web page: "web_guide"
		/// for TORDARIX, "Guide" for everyone else.
		/// </summary>
		public virtual void CallToWeb()
		{
			if (CONFIG.Merchant != MERCHANT.TORDARIX) 
			{
				Application.ExternalCall ("Guide");
			} 
			else 
			{
				Application.ExternalCall ("web_guide");
			}
		}
		
		/// <summary>
		/// Returns the given sprite unchanged, so the caller's background stays as it is unless an
		/// override replaces it.
		/// </summary>
		public virtual Sprite GetBackground(Sprite currentSprite) 
		{
			return currentSprite;
		}
		
		public virtual void SendLoginMessage() 
		{
			// The login payload uses small byte keys: 1 is the user name, 2 is the authentication
			// cookie value, 3 is the platform id and 4 is the merchant enum cast to int.
			int merchant = (int)CONFIG.Merchant;
			int platformId = AppUtils.GetPlatformId ();
			Dictionary<byte, object> parameters = new Dictionary<byte, object>();
			parameters[(byte)1] = ObroTorMainPlayerInfo.Instance.UserName;
			parameters[(byte)2] = GameManager.Instance.Connector.AuthenCookie.Value;
			parameters[(byte)3] = platformId;
			parameters[(byte)4] = merchant;
			// Only TORDARIX sends key 5 with the language; the server sees keys 1..4 for every
			// other merchant.
			if(CONFIG.Merchant == MERCHANT.TORDARIX)
			{
				parameters[(byte)5] = Fishing2ApiConfig.Instance.gameData.Language;
			}
		
			SendRequest.MST_Client_Login(parameters);
		}
		
		/// <summary>
		/// For TORDARIX the incoming id is ignored. The current user gets the stored AvatarId, and
		/// others get userId % 7 + 7, which lands in 7..13 for non-negative ids; for example,
		/// userId 100 gives 2 + 7 = 9.
		/// </summary>
		public virtual int GetAvatar(int id,long userId = 0, bool isDisplayCurrentUser = true) 
		{
			if(CONFIG.Merchant != MERCHANT.TORDARIX)
			{
				// Other merchants keep the id unless it is at or past the avatar count. With 10
				// avatars, id 12 becomes 0 and id 9 stays 9.
				if (id >= ResourcesManager.Instance.LoadAllAvatar().Count)
				{
					id = 0;
				}
			}
			else
			{
				if(isDisplayCurrentUser)
				{
					id = ObroTorMainPlayerInfo.Instance.AvatarId;
				}
				else
				{
					id = (int)(userId % 7 + 7);
				}
			}

			return id;
		}
		
		public virtual string GetVipName(int vipLevel)
		{
			if (CONFIG.Merchant != MERCHANT.TORDARIX) 
			{
				return AppUtils.GetVipName(vipLevel);
			}
			// TORDARIX shows no VIP name.
			return string.Empty;
		}
		
		/// <summary>
		/// Returns null for any merchant not listed, so callers must handle a missing icon.
		/// </summary>
		public virtual Sprite GetIconBalance()
		{
			if(CONFIG.Merchant == MERCHANT.FENSAREN) 
			{
				return PrefabManager.LoadPopup2Sprite("icon_menubanca_1");
			}
			else if(CONFIG.Merchant == MERCHANT.TIP)
			{
				return PrefabManager.LoadPopup2Sprite("icon_menubanca_2");
			}
			else if(CONFIG.Merchant == MERCHANT.TORDARIX)
			{
				return PrefabManager.LoadPopup2Sprite("img_longnguw88");
			}
			else if(CONFIG.Merchant == MERCHANT.ZON)
			{
				return PrefabManager.LoadPopup2Sprite("img_huongduongzon_shop");
			}

			return null;
		}
		
		public virtual string GetTextTabCashOutInShop()
		{
			if(CONFIG.Merchant == MERCHANT.FENSAREN)
			{
				return MyLocalization.GetText("Offline.SHOP_TAB_FENSAREN_NAP_3");
			}
			else if(CONFIG.Merchant == MERCHANT.TIP)
			{
				return MyLocalization.GetText("Offline.SHOP_TAB_TIP_NAP_3");
			}
			else if(CONFIG.Merchant == MERCHANT.TORDARIX)
			{
				return MyLocalization.GetText("Offline.SHOPW88_TAB_NAP_3");
			}
			else if(CONFIG.Merchant == MERCHANT.ZON)
			{
				return MyLocalization.GetText("Offline.SHOP_TAB_ZON_NAP_3");
			}
			return string.Empty;
		}
		
		public virtual string GetTextChangeBalanceInShop()
		{
			if(CONFIG.Merchant == MERCHANT.FENSAREN)
			{
				return MyLocalization.GetText("Offline.SHOP_TAB_FENSAREN_QUA_3");
			}
			else if(CONFIG.Merchant == MERCHANT.TIP)
			{
				return MyLocalization.GetText("Offline.SHOP_TAB_TIP_QUA_3");
			}
			else if(CONFIG.Merchant == MERCHANT.TORDARIX)
			{
				return MyLocalization.GetText("Offline.SHOPW88_TAB_TURKEY_3");
			}
			else if(CONFIG.Merchant == MERCHANT.ZON)
			{
				return MyLocalization.GetText("Offline.SHOP_TAB_ZON_QUA_3");
			}
			return string.Empty;
		}
		
		/// <summary>
		/// All four branches format the same SHOP_TAB_TIP_THONBAO_3 template and differ only in the
		/// second argument: "$" for TIP, "USD" for FENSAREN, a sprite name for ZON, and none for
		/// TORDARIX. The TORDARIX text must therefore use only {0}, or string.Format throws.
		/// </summary>
		public virtual string GetTextNoticeInShop()
		{
			string currency;
			
			if(CONFIG.Merchant == MERCHANT.TIP)
			{
				currency = "$";
				return string.Format(MyLocalization.GetText("Offline.SHOP_TAB_TIP_THONBAO_3"), 
				                      AppUtils.formatMoney4(Fishing2ApiConfig.Instance.gameData.ClientGameConfig.GemMinToExchangeToRik), currency);
			}
			else if(CONFIG.Merchant == MERCHANT.FENSAREN)
			{
				currency = "USD";
				return string.Format(MyLocalization.GetText("Offline.SHOP_TAB_TIP_THONBAO_3"), 
				                      AppUtils.formatMoney4(Fishing2ApiConfig.Instance.gameData.ClientGameConfig.GemMinToExchangeToRik), currency);
			}
			else if(CONFIG.Merchant == MERCHANT.TORDARIX)
			{
				return string.Format(MyLocalization.GetText("Offline.SHOP_TAB_TIP_THONBAO_3"), 
				                      AppUtils.formatMoney4(Fishing2ApiConfig.Instance.gameData.ClientGameConfig.GemMinToExchangeToRik));
			}
			else if(CONFIG.Merchant == MERCHANT.ZON)
			{
				currency = "img_huongduongzon_shop";
				return string.Format(MyLocalization.GetText("Offline.SHOP_TAB_TIP_THONBAO_3"), 
				                      AppUtils.formatMoney4(Fishing2ApiConfig.Instance.gameData.ClientGameConfig.GemMinToExchangeToRik), currency);
			}
			return string.Empty;	
		}
		
		/// <summary>
		/// Both formatters cut to 12. For TORDARIX, formatUsername is applied only to the local
		/// player's own name and FormatName to everyone else.
		/// </summary>
		public virtual string FormatNamePlayer(string namePlayer)
		{
			if(CONFIG.Merchant != MERCHANT.TORDARIX)
			{
				return AppUtils.formatUsername (namePlayer, 12);
			}
			else
			{
				if(namePlayer.Equals(ObroTorMainPlayerInfo.Instance.UserName))
				{
					return AppUtils.formatUsername (namePlayer, 12);
				}
				else
				{
					return AppUtils.FormatName(namePlayer, 12);
				}
			}
		}
		
		/// <summary>
		/// VIP is shown for TIP, FENSAREN and ZON, and hidden for TORDARIX and any unlisted
		/// merchant.
		/// </summary>
		public virtual bool CheckIsShowVip()
		{
			if(CONFIG.Merchant == MERCHANT.TORDARIX)
			{
				return false;
			}
			else if(CONFIG.Merchant == MERCHANT.TIP)
			{
				return true;
			}
			else if(CONFIG.Merchant == MERCHANT.FENSAREN)
			{
				return true;
			}
			else if(CONFIG.Merchant == MERCHANT.ZON)
			{
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Only TORDARIX shows avatars.
		/// </summary>
		public virtual bool CheckIsShowAvata()
		{
			if(CONFIG.Merchant == MERCHANT.TORDARIX)
			{
				return true;
			}
			else if(CONFIG.Merchant == MERCHANT.TIP)
			{
				return false;
			}
			return false;
		}
		
		public virtual string FastChatText(int id)
		{
			string text = string.Empty;
			
			if(CONFIG.Merchant == MERCHANT.TORDARIX)
			{
				// Keys are numbered from 1, so id 0 reads FAST_CHAT_TORDARIX_1.
				text = LeanLocalization.GetTranslationText("Offline.FAST_CHAT_TORDARIX_" + (id+1));
			}
			else
			{
				// Other merchants have six fixed lines for ids 0 to 5; any other id returns the
				// empty string.
				if(id == 0)
				{
					text = "Anh em cháy túi rồi đừng bắn nữa";
				}
				else if(id == 1)
				{
					text = "30s bắn xem sao nhé!";
				}
				else if(id == 2)
				{
					text = "Chơi game làm giàu thôi...";
				}
				else if(id == 3)
				{
					text = "Anh em tính vét hết nhà à?";
				}
				else if(id == 4)
				{
					text = "hic! chắc bỏ đi uống nước thôi!";
				}
				else if(id == 5)
				{
					text = "chán quá! chơi cái gì vui vui đi";
				}
			}
			return text;
		}
		
		public virtual Sprite[] listSpriteImgJackpot()
		{
			Sprite[] sprites = new Sprite[16];
			// Both branches get their frames from EffectJackpotVieSprite. TORDARIX passes the
			// translated LOGO_BACKGROUND value as the sprite name, so its frames follow the active
			// language; other merchants use one fixed name.
			if(CONFIG.Merchant == MERCHANT.TORDARIX)
			{
				string text = LeanLocalization.GetTranslationText ("Offline.LOGO_BACKGROUND");
				sprites = PrefabManager.EffectJackpotVieSprite(text);
			}
			else
			{
				sprites = PrefabManager.EffectJackpotVieSprite("hieuung_dang_nhan");
			}
			return sprites;
		}
		
		public virtual Sprite SpriteImgJackpot()
		{
			Sprite sprite = new Sprite();
			// Uses the same name choice as listSpriteImgJackpot, but loads a single sprite through
			// JackpotPlayerSprite.
			if(CONFIG.Merchant == MERCHANT.TORDARIX)
			{
				string text = LeanLocalization.GetTranslationText ("Offline.LOGO_BACKGROUND");
				sprite = PrefabManager.JackpotPlayerSprite(text);
			}
			else
			{
				sprite = PrefabManager.JackpotPlayerSprite("hieuung_dang_nhan");
			}
			return sprite;
		}
	}
}
