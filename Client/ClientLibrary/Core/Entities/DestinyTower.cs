/*
 * Client-side view of a tower record received from the server. Layer, sweep count, bought sweep
 * count and the last sweep and boss-fight times all read and write the wrapped shared entity
 * directly. The field holding that entity can be set only by FromServer. An instance made with the
 * public constructor therefore throws NullReferenceException on every property except
 * IsClientEntity.
 */
using System;
using Dalnolio.Daldedor.ServerClientShared.Entities;
using Entity = Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Entities
{
    /// <summary>
    /// 试炼之塔，客户端信息类
    /// </summary>
    public class DestinyTower : ServerClientShared.Entities.IDestinyTowerEntity
    {
        private Entity.DestinyTowerEntity _sharedDestinyTowerEntity;
        public DestinyTower() { }

        public static DestinyTower FromServer(Entity.DestinyTowerEntity serverEntity)
        {
            return new DestinyTower
            {
                _sharedDestinyTowerEntity = serverEntity
            };
        }

        public bool IsClientEntity { get { return true; } }
        /// <summary>
        /// Layer and the two counts are bytes, so each holds 0 to 255, and the setters pass the
        /// value to the shared entity unchanged.
        /// </summary>
        public byte Layer {
            get{
                return _sharedDestinyTowerEntity.Layer;
            }
            set{
                _sharedDestinyTowerEntity.Layer = value;
            }
        }
        public DateTime LastSweepTime {
            get{
                return _sharedDestinyTowerEntity.LastSweepTime;
            }
            set{
                _sharedDestinyTowerEntity.LastSweepTime = value;
            }
        }
        public byte SweepCount {
            get{
                return _sharedDestinyTowerEntity.SweepCount;
            }
            set{
                _sharedDestinyTowerEntity.SweepCount = value;
            }
        }
        public byte BuySweepCount {
            get{
                return _sharedDestinyTowerEntity.BuySweepCount;
            }
            set{
                _sharedDestinyTowerEntity.BuySweepCount = value;
            }
        }
        public DateTime LastFightWithBossTime {
            get{
                return _sharedDestinyTowerEntity.LastFightWithBossTime;
            }
            set{
                _sharedDestinyTowerEntity.LastFightWithBossTime = value;
            }
        }
    }
}
