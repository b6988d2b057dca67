// Namespaces that the files import for Utils, which stands in the global namespace.
namespace Utility { }
namespace Assets.Scripts.Common.Utilities { }
namespace Tortanix.Scripts.Services { }
// Namespaces that only MultiGameManager's using lines name.
namespace Assets.Scripts.UIControls { }
namespace Tortanix.Scripts.Extentions { }
namespace Tortanix.Scripts.Managers.Effects { }
namespace Tortanix.Scripts.Managers.Games.ZodiacCard { }
namespace Tortanix.Scripts.Managers.Popups { }
namespace Tortanix.Scripts.Managers.Sound.Effect { }
namespace Tortanix.Scripts.Managers.Sound.Music { }
// Namespace that only MinigameHub's using lines name.
namespace Tortanix.Scripts.ExtensionMethods { }
// Namespaces that only the captcha and price views' using lines name.
namespace Tortanix.Scripts.Logic { }
namespace Tortanix.Common { }
// Namespaces that only the profile and mail files' using lines name.
namespace Tortanix.Scripts.Communications { }
namespace Tortanix.Scripts.Environments { }
namespace Ext { }
namespace Assets.Scripts.Profile.Mail { }
// Namespace that only the Cowboy views' using lines name.
namespace Tortanix.Scripts.Manager.Bank { }
// Namespace that only the Farm models' using lines name.
namespace Tortanix.Scripts.Models.Slot { }
// Namespaces that only the VQZ files' using lines name.
namespace Tortanix.Scripts.Factory { }
namespace Tortanix.Scripts.Manager.Audio { }
namespace Tortanix.Scripts.Manager.Core { }
