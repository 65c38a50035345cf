/*
 * Defines the signature for turning one NanoXMLNode into an ITemplate, usable only inside this
 * assembly.
 */
using Dalnolio.Daldedor.ClientLibrary.Core.Utilities;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Generated {
    internal delegate ITemplate ReadTemplateDelegate(NanoXMLNode node);
}
