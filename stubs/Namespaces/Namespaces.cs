// Stand-in (plain) for namespaces the scripts only import with `using`: empty declarations.
namespace ixnoVik_DB { }
namespace dtecdb { }
namespace iEServer { }
namespace EvdatixwebPack_iGUI { }
namespace Facebook.MiniJSON { }
namespace GoogleMobileAds.Api { }
namespace SmartIAPLib { }
namespace CnControls { }
namespace CodeStage.AntiCheat.Storage { }
namespace UnityEngine.UI { }
namespace UnityEngine.SocialPlatforms { }
