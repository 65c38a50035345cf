// Namespaces the game scripts import that hold no type here. A namespace must be declared in the
// assembly for its using directive to compile; these stay empty.
namespace Assets.Scripts.Commands { }
namespace Assets.Scripts.Common { }
namespace Assets.Scripts.Common.AssetBundles { }
namespace Assets.Scripts.Common.ResourceManagement { }
namespace Assets.Scripts.Common.Utils { }
namespace Assets.Scripts.Config { }
namespace Assets.Scripts.Entities.Item { }
namespace Assets.Scripts.Helpers { }
namespace Assets.Scripts.Logic { }
namespace Assets.Scripts.RPCCore { }
namespace Assets.Scripts.Text { }
namespace Assets.Scripts.UI.BagUI { }
namespace Assets.Scripts.UI.Page { }
namespace Assets.Scripts.UI.Page.Common.Transition { }
namespace Assets.Scripts.UI.Page.Common.Transition.I { }
namespace Assets.Scripts.UI.UIBattle { }
namespace Assets.Scripts.Update { }
namespace UI.Commanders { }
