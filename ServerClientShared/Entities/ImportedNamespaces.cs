// The entity files import these namespaces, but the shared library declares nothing in them.
namespace Dalnolio.Daldedor.ServerClientShared.Protode.Enums { }
namespace Dalnolio.Daldedor.ServerClientShared.Protode.NetMessages { }
namespace Dalnolio.Daldedor.ServerClientShared.Utility { }
namespace Dalnolio.Shared.Utilities { }
