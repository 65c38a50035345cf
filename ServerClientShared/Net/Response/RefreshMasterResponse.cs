/*
 * Tells the client about the master after a refresh: when it appears, when the last refresh
 * happened, which map number it appears on, and which template gives its look. Pack and Unpack
 * handle these four fields in the same order: two DateTimes, a byte, then a string.
 */
using System;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;
using Dalnolio.Daldedor.ServerClientShared.Entities;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    /// <summary>
    /// 刷新大师应答
    /// </summary>
    [ResponseBodyFor(CommandCodes.CRefreshMaster)]
    public class RefreshMasterResponse : ResponseBodyBase
    {
        /// <summary>
        /// 大师出现时间
        /// </summary>
        public DateTime MasterShowTime { get; set; }
        /// <summary>
        /// 上次刷新时间
        /// </summary>
        public DateTime RefreshTime { get; set; }

        /// <summary>
        /// 大师出现位置
        /// </summary>
        public byte MasterMapNumber { get; set; }

        /// <summary>
        /// 大师形象
        /// </summary>
        public string MasterTemplateId { get; set; }

        public RefreshMasterResponse()
        { }


        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            MasterShowTime = reader.ReadDateTime();
            RefreshTime=reader.ReadDateTime();
            // The map number is a single byte, so it ranges from 0 to 255.
            MasterMapNumber = reader.ReadByte();
            MasterTemplateId = reader.ReadString();
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            // This order must match Unpack exactly, since no field tags are written.
            writer.Write(MasterShowTime);
            writer.Write(RefreshTime);
            writer.Write(MasterMapNumber);
            writer.Write(MasterTemplateId);
        }
    }
}
