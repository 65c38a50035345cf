/*
 * Describes one island area, mapped as "IslandArea": its level, money, invasion count, the kinds
 * of invasion it allows and several lists of unlock ids. Five per-kind counts fill one shared list
 * of kind codes, and several id lists are parsed from comma-separated strings of bytes. Each
 * string property writes to and reads from its companion list.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Templates
{
  [TemplateMappingOptions("IslandArea")]
  public class IslandAreaTemplate : ITemplate
  {
    public string Id { get; internal set; }
    public byte SerialNum { get; internal set; }
    public byte Level { get; internal set; }
    public uint GameMoney { get; internal set; }
    public int CanInvadedCount { get; internal set; }

    /// <summary>
    /// One entry per allowed invasion, holding kind code 1 to 5, in the order the TypeN setters
    /// ran.
    /// </summary>
    List<byte> _types = new List<byte>();
    
    public byte Type1 { 
      get {
        return (byte)_types.Count(t => t == 1);
      }
      // Appends value copies of code 1 instead of storing the number: setting Type1 = 2 and then
      // Type2 = 1 gives [1, 1, 2]. The getter counts entries equal to 1, so it reads back 2.
      internal set {
        for (int i = 0; i < value; i++) {
          _types.Add( 1 );
        }
      }
    }
    public byte Type2 { 
      get {
        return (byte)_types.Count(t => t == 2);
      }
      internal set {
        for (int i = 0; i < value; i++) {
          _types.Add( 2 );
        }
      }
    }
    public byte Type3 { 
      get {
        return (byte)_types.Count(t => t == 3);
      }
      internal set {
        for (int i = 0; i < value; i++) {
          _types.Add( 3 );
        }
      }
    }
    public byte Type4 { 
      get {
        return (byte)_types.Count(t => t == 4);
      }
      internal set {
        for (int i = 0; i < value; i++) {
          _types.Add( 4 );
        }
      }
    }
    public byte Type5 { 
      get {
        return (byte)_types.Count(t => t == 5);
      }
      internal set {
        for (int i = 0; i < value; i++) {
          _types.Add( 5 );
        }
      }
    }

    /// <summary>
    /// Returns a copy, so callers cannot change _types. Each kind code appears once per count, in
    /// setter order.
    /// </summary>
    public List<byte> GetInvadedType ()
    {
      return new List<byte>(_types);
    }

    /// <summary>
    /// The getter gives an empty string while the list is still null.
    /// </summary>
    public string AllUnlockTreasureIdsStr { 
      get {
        return AllUnlockTreasureIds == null ? string.Empty : string.Join(",", AllUnlockTreasureIds);
      }
      // Replaces the list, unlike the Type setters. Each non-empty piece goes through byte.Parse,
      // so "3,,5" gives [3, 5], and non-numeric text or a value above 255 throws.
      internal set {
        AllUnlockTreasureIds = value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(byte.Parse).ToList();
      }
    }

    [NoXmlMapping]
    public List<byte> AllUnlockTreasureIds { get; internal set; }
    
    public byte UnlockPrivateMaxId { get; internal set; }

    /// <summary>
    /// Parsed and joined the same way as AllUnlockTreasureIdsStr.
    /// </summary>
    public string AllUnlockGlobalIdsStr { 
      get {
        return AllUnlockGlobalIds == null ? string.Empty : string.Join(",", AllUnlockGlobalIds);
      }
      internal set {
        AllUnlockGlobalIds = value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(byte.Parse).ToList();
      }
    }

    [NoXmlMapping]
    public List<byte> AllUnlockGlobalIds { get; internal set; }

    public string UnlockPrivateIdsStr { 
      get {
        return UnlockPrivateIds == null ? string.Empty : string.Join(",", UnlockPrivateIds);
      }
      internal set {
        UnlockPrivateIds = value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(byte.Parse).ToList();
      }
    }
    [NoXmlMapping]
    public List<byte> UnlockPrivateIds { get; internal set; }

    public string UnlockGlobalIdsStr { 
      get {
        return UnlockGlobalIds == null ? string.Empty : string.Join(",", UnlockGlobalIds);
      }
      internal set {
        UnlockGlobalIds = value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(byte.Parse).ToList();
      }
    }
    [NoXmlMapping]
    public List<byte> UnlockGlobalIds { get; internal set; }
  }
}
