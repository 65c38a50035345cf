/*
 * An empty attribute class that carries no data and serves only as a marker.
 */
using System;

namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    public class DoNotRenameMemberAttribute : Attribute
    {
    }
}
