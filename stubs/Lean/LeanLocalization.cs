// Stand-in for the Lean localization types. No language files are shipped, so a translation that
// is missing gives back its key.
using System.Collections.Generic;
using UnityEngine;

namespace Lean
{
    public class LeanTranslation
    {
        public string Text;
        public Object Object;
    }

    /// <summary>Translations by key; a missing key gives a translation whose text is the key.</summary>
    public class LeanTranslations
    {
        private readonly Dictionary<string, LeanTranslation> entries = new Dictionary<string, LeanTranslation>();
        public LeanTranslation this[string key]
        {
            get { return entries.TryGetValue(key ?? "", out LeanTranslation t) ? t : new LeanTranslation { Text = key }; }
            set { entries[key] = value; }
        }
        public bool ContainsKey(string key) { return entries.ContainsKey(key); }
    }

    public class LeanLocalization : MonoBehaviour
    {
        private static LeanLocalization instance;
        public static readonly LeanTranslations Translations = new LeanTranslations();

        public static LeanLocalization GetInstance()
        {
            if (instance == null) instance = new GameObject("LeanLocalization").AddComponent<LeanLocalization>();
            return instance;
        }
        public static string GetTranslationText(string key) { return Translations[key].Text; }
        public void SetLanguage(string newLanguage) { }
    }

    public class LeanLocalizedImage : MonoBehaviour
    {
        public string TranslationName;
        public bool AllowFallback;
        public Sprite FallbackSprite;
        public virtual void UpdateTranslation(LeanTranslation translation) { }
        protected virtual void OnEnable() { UpdateTranslation(LeanLocalization.Translations.ContainsKey(TranslationName ?? "") ? LeanLocalization.Translations[TranslationName] : null); }
    }
}
